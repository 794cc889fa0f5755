/*
 * Holds the logical-function configuration block of a 70-51 smart timer with default values, and
 * checks it against the limits each function group allows. IsValid folds every check into one flag
 * with &=, so all checks run, any failure makes the result false, and nothing is logged.
 */
using System;

using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    /// <summary>
    /// 70-51 Smart Timer - Logical Function - configuration block
    /// </summary>
    public class Device7051Data : DeviceNfc
    {
        /// <summary>
        /// Logical function type variable with options OC, CO, BO, BC, H, W, Wm
        /// </summary>
        public Device7051Function Function { get; set; }
        
        /// <summary>
        /// Anti-bouncing time. Prevents the managed variable from being changed for the duration set 
        /// </summary>
        public SmartTimerTime InibitionTime { get; set; }

        /// <summary>
        /// Post-logic-evaluation response time
        /// </summary>
        public SmartTimerTime DelayTime { get; set; }

        /// <summary>
        /// Upper value of the set point
        /// </summary>
        public int SuperiorThreshold { get; set; }

        /// <summary>
        /// Lower value of the set point
        /// </summary>
        public double? InferiorThreshold { get; set; }

        /// <summary>
        /// Value of the hysteresis to be used for some functions
        /// </summary>
        public int? Hysteresis { get; set; }

        public Device7051Data()
        {
            this.Function = Device7051Function.OC;
            this.InibitionTime = new SmartTimerTime(5, SmartTimerScale.Decisecond); // 0.5
            this.DelayTime = new SmartTimerTime(3, SmartTimerScale.Decisecond);
            this.InferiorThreshold = 20;
            this.SuperiorThreshold = 160;
            this.Hysteresis = 1;
        }

        public override bool IsValid(ILogger logger = null)
        {
            var result = Enum.IsDefined(typeof(Device7051Function), this.Function);
            // W and Wm use both thresholds: the lower one must lie from 0.5 to 160 and below the
            // upper one, and the upper must be at least 3.
            if (this.Function == Device7051Function.W || this.Function == Device7051Function.Wm)
            {
                result &= this.InferiorThreshold >= 0.5 && this.InferiorThreshold <= 160 &&
                          this.InferiorThreshold < this.SuperiorThreshold &&
                          this.SuperiorThreshold >= 3;

                // The lower threshold must also leave room for twice the hysteresis: with upper 10
                // and hysteresis 2, maxOffset is 10 - 4 - 1 = 5, so a lower threshold of 6 fails.
                // Hysteresis must be set here, or Value throws.
                var maxOffset = Math.Max((this.SuperiorThreshold - (2 * this.Hysteresis) - 1).Value, 0.5);
                result &= this.InferiorThreshold <= maxOffset;
            }
            else
            {
                // Other functions use only the upper threshold, limited to 2 to 160.
                result &= this.SuperiorThreshold >= 2 && this.SuperiorThreshold <= 160;
            }

            // Functions from OC to CC in enum order also need the hysteresis below the upper
            // threshold; a null hysteresis fails this test.
            if (this.Function >= Device7051Function.OC && this.Function <= Device7051Function.CC)
            {
                result &= this.Hysteresis <= this.SuperiorThreshold - 1;
            }
            result &= InibitionTime.Validate(1, 400);
            result &= DelayTime.Validate(1, 300);

            return result;
        }
    }
}
