/*
 * Describes an event that switches the output on or off at a fixed time of day; GetParams encodes
 * the state as the Off or On function with the hour and minute of Time, and IsValid accepts every
 * value.
 */
namespace GarlaVia
{
    using System;

    using Microsoft.Extensions.Logging;

    using Newtonsoft.Json;

    /// <summary>
    /// 12b2 clock event class
    /// </summary>
    public class Device12B2ClockEvent : Device12B2EventBase
    {
        public override Device12B2EventType EventType => Device12B2EventType.Clock;

        /// <summary>
        /// State after the event is executed
        /// </summary>
        public EventType Type { get; set; }

        /// <summary>
        /// Time of the event
        /// </summary>
        [JsonConverter(typeof(TimespanConverter))]
        public TimeSpan Time { get; set; }

        public override Device12B2EventParams GetParams()
        {
            var result = base.GetParams();

            result.Function = (byte)(Type == GarlaVia.EventType.Off ? Device12B2Function.Off : Device12B2Function.On);
            // Only the Hours and Minutes components are kept, so seconds and whole days in Time
            // are dropped.
            result.HourStart = (byte)this.Time.Hours;
            result.MinuteStart = (byte)this.Time.Minutes;

            return result;
        }

        public override bool IsValid(ILogger logger = null)
        {
            return true;
        }
    }
}
