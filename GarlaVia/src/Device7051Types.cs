// The 70-51 smart timer function and time types that Device7051Data validates.
namespace GarlaVia
{
    public enum Device7051Function
    {
        OC,
        CO,
        BO,
        BC,
        CC,
        H,
        W,
        Wm
    }

    public enum SmartTimerScale
    {
        Decisecond
    }

    public class SmartTimerTime
    {
        public SmartTimerTime(int value, SmartTimerScale scale)
        {
            this.Value = value;
            this.Scale = scale;
        }

        public int Value { get; set; }

        public SmartTimerScale Scale { get; set; }

        /// <summary>
        /// Whether the value lies within min and max, both in deciseconds.
        /// </summary>
        public bool Validate(int min, int max) => this.Value >= min && this.Value <= max;
    }
}
