/*
 * Describes an output that alternates between a pulse and a pause inside a start and stop time of
 * day. GetParams writes function Cyclic, both durations and both times into the parameter record,
 * and IsValid checks the window order and the 120-minute limit on each duration.
 */
namespace GarlaVia
{
    using System;

    using Microsoft.Extensions.Logging;

    using Newtonsoft.Json;

    /// <summary>
    /// 12b2 cyclic event class
    /// </summary>
    public class Device12B2CyclicEvent : Device12B2EventBase
    {
        public override Device12B2EventType EventType => Device12B2EventType.Cyclic;

        /// <summary>
        /// The on duration
        /// </summary>
        [JsonConverter(typeof(MinSecTimespanConverter))]
        public TimeSpan PulseDuration { get; set; }

        /// <summary>
        /// The off duration
        /// </summary>
        [JsonConverter(typeof(MinSecTimespanConverter))]
        public TimeSpan PauseDuration { get; set; }

        /// <summary>
        /// cyclic event start
        /// </summary>
        [JsonConverter(typeof(TimespanConverter))]
        public TimeSpan Start { get; set; }

        /// <summary>
        /// cyclic event stop
        /// </summary>
        [JsonConverter(typeof(TimespanConverter))]
        public TimeSpan Stop { get; set; }

        public override Device12B2EventParams GetParams()
        {
            var result = base.GetParams();

            result.Function = (byte)Device12B2Function.Cyclic;
            // Each duration is split into whole TotalMinutes and the Seconds component; a 2-minute
            // 59-second pulse is stored as 2 and 59.
            result.PulseDurationMin = (byte)this.PulseDuration.TotalMinutes;
            result.PulseDurationSec = (byte)this.PulseDuration.Seconds;
            result.PauseDurationMin = (byte)this.PauseDuration.TotalMinutes;
            result.PauseDurationSec =(byte) this.PauseDuration.Seconds;
            // Only hours and minutes of the window are stored.
            result.HourStart = (byte)this.Start.Hours;
            result.MinuteStart = (byte)this.Start.Minutes;
            result.HourStop = (byte)this.Stop.Hours;
            result.MinuteStop = (byte)this.Stop.Minutes;

            return result;
        }

        public override bool IsValid(ILogger logger = null)
        {
            // Start equal to Stop passes; a window that crosses midnight, such as 22:00 to 02:00,
            // is rejected.
            if (this.Start > this.Stop)
            {
                logger?.LogWarning("12B2 invalid cyclic event: start ({Start}) > stop ({Stop})", this.Start, this.Stop);
                return false;
            }

            // Durations under one minute are not limited; longer ones follow CheckDuration with a
            // 120-minute ceiling.
            if (!CheckDuration(PulseDuration, 120))
            {
                logger?.LogWarning("12B2 invalid cyclic event: invalid pulse duration {Duration}", this.PulseDuration);
                return false;
            }

            if (!CheckDuration(PauseDuration, 120))
            {
                logger?.LogWarning("12B2 invalid cyclic event: invalid pause duration {Duration}", this.PauseDuration);
                return false;
            }

            return true;
        }
    }
}
