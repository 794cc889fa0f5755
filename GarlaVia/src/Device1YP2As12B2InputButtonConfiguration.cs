/*
 * Describes one button's channel, function code and function time, and Validate enforces which
 * combinations are accepted, throwing ApplicationException on the first broken rule.
 */
namespace GarlaVia
{
    using System;

    public class Device1YP2As12B2InputButtonConfiguration
    {
        public int Channel { get; set; }

        public int Function { get; set; }

        public int FunctionTime { get; set; }

        public override string ToString()
        {
            return String.Format("Channel={0}, Function={1}, FunctionTime={2}.", this.Channel, this.Function, this.FunctionTime);
        }

        public void Validate()
        {
            // Channel 0 skips every other check, so Function and FunctionTime are ignored for such
            // a button.
            if (this.Channel == 0)
            {
                return;
            }

            if (this.Channel < 1 || this.Channel > 6)
            {
                throw new ApplicationException(String.Format("Channel has to be between 1 and 6. Channel={0}.", this.Channel));
            }

            // Only the function codes 1, 2, 5 and 12 pass.
            if (this.Function != 1 && this.Function != 2 && this.Function != 12 && this.Function != 5)
            {
                throw new ApplicationException(String.Format("Function {0} is not valid.", this.Function));
            }

            // FunctionTime is range-checked only for function 5; with the other codes any value is
            // accepted.
            if (this.Function == 5)
            {
                if (this.FunctionTime < 1 || this.FunctionTime > 60)
                {
                    throw new ApplicationException(String.Format("FunctionTime has to be between 1 and 60. FunctionTime={0}.", this.FunctionTime));
                }
            }
        }
    }
}
