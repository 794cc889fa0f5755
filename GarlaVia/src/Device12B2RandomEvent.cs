/*
 * Describes random switching within a start and stop time of day; GetParams stores function Random
 * with the hours and minutes of both times, and IsValid only requires the window not to run
 * backwards.
 */
namespace GarlaVia
{
    using System;

    using Microsoft.Extensions.Logging;

    using Newtonsoft.Json;

    /// <summary>
    /// 12b2 random event class
    /// </summary>
    public class Device12B2RandomEvent : Device12B2EventBase
    {
        public override Device12B2EventType EventType => Device12B2EventType.Random;

        /// <summary>
        /// random event start
        /// </summary>
        [JsonConverter(typeof(TimespanConverter))]
        public TimeSpan Start { get; set; }

        /// <summary>
        /// random event stop
        /// </summary>
        [JsonConverter(typeof(TimespanConverter))]
        public TimeSpan Stop { get; set; }

        public override Device12B2EventParams GetParams()
        {
            var result = base.GetParams();

            result.Function = (byte)Device12B2Function.Random;
            // Seconds of Start and Stop are not stored.
            result.HourStart = (byte)this.Start.Hours;
            result.MinuteStart = (byte)this.Start.Minutes;
            result.HourStop = (byte)this.Stop.Hours;
            result.MinuteStop = (byte)this.Stop.Minutes;

            return result;
        }

        public override bool IsValid(ILogger logger = null)
        {
            // Equal times pass, while a window over midnight such as 23:00 to 01:00 fails.
            if (this.Start > this.Stop)
            {
                logger?.LogWarning("12B2 invalid cyclic event: start ({Start}) > stop ({Stop})", this.Start, this.Stop);
                return false;
            }

            return true;
        }
    }
}
