/*
 * Describes a single pulse on the output starting at a fixed time of day; GetParams writes
 * function Pulse, the start hour and minute and the duration split into minutes and seconds, and
 * IsValid only checks the duration.
 */
namespace GarlaVia
{
    using System;

    using Microsoft.Extensions.Logging;

    using Newtonsoft.Json;

    /// <summary>
    /// 12b2 pulse event class
    /// </summary>
    public class Device12B2PulseEvent : Device12B2EventBase
    {
        public override Device12B2EventType EventType => Device12B2EventType.Pulse;

        /// <summary>
        /// The duration of the pulse
        /// </summary>
        [JsonConverter(typeof(MinSecTimespanConverter))]
        public TimeSpan PulseDuration { get; set; }
        
        /// <summary>
        /// Pulse start time
        /// </summary>
        [JsonConverter(typeof(TimespanConverter))]
        public TimeSpan Time { get; set; }

        public override Device12B2EventParams GetParams()
        {
            var result = base.GetParams();

            result.Function = (byte)Device12B2Function.Pulse;
            result.HourStart = (byte)this.Time.Hours;
            result.MinuteStart = (byte)this.Time.Minutes;
            // The cast truncates TotalMinutes, so 2:59 becomes 2 minutes plus 59 seconds.
            result.PulseDurationMin = (byte)this.PulseDuration.TotalMinutes;
            result.PulseDurationSec = (byte)this.PulseDuration.Seconds;

            return result;
        }

        public override bool IsValid(ILogger logger = null)
        {
            // Sub-minute pulses always pass; longer ones may last at most 90 minutes with 0 or 59
            // seconds.
            if (!CheckDuration(PulseDuration, 90))
            {
                logger?.LogWarning("12B2 invalid pulse event: invalid pulse duration {Duration}", this.PulseDuration);
                return false;
            }

            return true;
        }
    }
}
