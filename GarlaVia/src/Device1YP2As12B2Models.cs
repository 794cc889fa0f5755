/*
 * Wraps a 12B2 event with a period (a single day, a set of weekdays or a date range) and reads or
 * writes the combined record. Serialize on the base writes the event's parameter record first and
 * lets each subclass append its period bytes right after it; each FromBuffer reads the same layout
 * back. A period event is valid only when both the event's own IsValid and the subclass's period
 * check pass.
 */
namespace GarlaVia
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Extensions.Logging;

    using Newtonsoft.Json;

    /// <summary>
    /// One-off event on a given day and month; no year is stored.
    /// </summary>
    public class Device12B2DailyEvent : Device12B2PeriodEventBase
    {
        /// <summary>
        /// Record length: 13 parameter bytes plus day and month, 15 in all.
        /// </summary>
        [JsonIgnore]
        public new static int Size => Device12B2EventParams.Size + 2;

        /// <summary>
        /// The date of the event
        /// </summary>
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime Date { get; set; }
        
        public static Device12B2DailyEvent FromBuffer(byte[] config, int offset)
        {
            // Day is read at Size and month at Size + 1 after offset, with the year fixed to 1970
            // (1972 for 29 February), so an impossible pair such as day 31 of month 2, or a zero
            // byte, makes DateTime throw ArgumentOutOfRangeException.
            return new Device12B2DailyEvent { Event = Device12B2EventParams.FromBuffer(config, offset).ToDevice12B2Event(), Date = ReadDate(config, offset + Device12B2EventParams.Size) };
        }

        protected override void SerializePeriod(byte[] buffer, int offset)
        {
            // Only day and month are written; the year of Date is not stored.
            buffer[offset] = (byte)this.Date.Day;
            buffer[offset + 1] = (byte)this.Date.Month;
        }

        protected override bool IsPeriodValid(IDevice12B2Event ev, ILogger logger = null)
        {
            return true;
        }
    }

    /// <summary>
    /// Event must be set before Serialize or IsValid is called.
    /// </summary>
    public abstract class Device12B2PeriodEventBase : IDevice12B2PeriodEvent
    {
        [JsonConverter(typeof(IDevice12B2EventJsonSerializer))]
        public IDevice12B2Event Event { get; set; }

        protected abstract void SerializePeriod(byte[] buffer, int offset);

        /// <summary>
        /// The day at offset and the month after it, in 1970, or in 1972 for 29 February.
        /// </summary>
        protected static DateTime ReadDate(byte[] buffer, int offset)
        {
            int day = buffer[offset], month = buffer[offset + 1];
            return new DateTime(month == 2 && day == 29 ? 1972 : 1970, month, day);
        }

        public void Serialize(byte[] buffer, int offset)
        {
            // Parameters go at offset and the period at offset + 13, so the buffer must hold the
            // subclass's full Size from offset.
            Event.GetParams().Serialize(buffer, offset);
            this.SerializePeriod(buffer, offset + Device12B2EventParams.Size);
        }

        protected abstract bool IsPeriodValid(IDevice12B2Event ev, ILogger logger = null);
        
        public virtual bool IsValid(ILogger logger = null)
        {
            // The period check runs only if the event itself is valid, because && short-circuits.
            return this.Event.IsValid(logger) && this.IsPeriodValid(this.Event, logger);
        }
    }

    public class Device12B2WeeklyEvent : Device12B2PeriodEventBase
    {
        [JsonIgnore]
        public new static int Size => Device12B2EventParams.Size  + 2;

        /// <summary>
        /// The 7 possible weekdays
        /// </summary>
        public IEnumerable<WeekDay> WeekDays { get; set; }

        /// <summary>
        /// The 12B2 model type
        /// </summary>
        public Device12B2ModelType Model { get; set; }

        /// <summary>
        /// Each weekday owns one bit of the weekday byte, Monday the lowest; Monday plus Friday
        /// encodes as 1 | 16 = 17.
        /// </summary>
        private static readonly Tuple<WeekDay, byte>[] weekdays = {
            new Tuple<WeekDay, byte>(WeekDay.Monday, 1),
            new Tuple<WeekDay, byte>(WeekDay.Tuesday, 2),
            new Tuple<WeekDay, byte>(WeekDay.Wednesday, 4),
            new Tuple<WeekDay, byte>(WeekDay.Thursday, 8),
            new Tuple<WeekDay, byte>(WeekDay.Friday, 16),
            new Tuple<WeekDay, byte>(WeekDay.Saturday, 32),
            new Tuple<WeekDay, byte>(WeekDay.Sunday, 64)
        };

        /// <summary>
        /// Model sits at Size and the weekday bits at Size + 1, as SerializePeriod writes them.
        /// </summary>
        public static Device12B2WeeklyEvent FromBuffer(byte[] config, int offset)
        {
            return new Device12B2WeeklyEvent {
                Event = Device12B2EventParams.FromBuffer(config, offset).ToDevice12B2Event(),
                Model = (Device12B2ModelType)config[offset + Device12B2EventParams.Size ],
                WeekDays = DeserializeWeekDays(config[offset + Device12B2EventParams.Size + 1])
            };
        }

        protected override void SerializePeriod(byte[] buffer, int offset)
        {
            buffer[offset] = (byte)this.Model;
            buffer[offset + 1] = SerializeWeekDays(this.WeekDays);
        }

        protected override bool IsPeriodValid(IDevice12B2Event ev, ILogger logger = null)
        {
            // Any event type is allowed when Model is Clock; with other models only clock events
            // pass.
            if (this.Model != Device12B2ModelType.Clock && ev.EventType != Device12B2EventType.Clock)
            {
                logger?.LogWarning("12B2 invalid weekly event: got model {Model} with event type {EventType}", this.Model, ev.EventType);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Repeated days set the same bit, so duplicates are harmless; WeekDays must not be null.
        /// </summary>
        private static byte SerializeWeekDays(IEnumerable<WeekDay> days)
        {
            byte result = 0;
            foreach (var day in days)
            {
                result |= weekdays.Single(x => x.Item1 == day).Item2;
            }

            return result;
        }

        private static WeekDay[] DeserializeWeekDays(byte flags)
        {
            // Bits outside the table are ignored and the result follows table order, so 17 gives
            // Monday and Friday.
            return weekdays.Where(x => (x.Item2 & flags) != 0).Select(x => x.Item1).ToArray();
        }
    }

    public class Device12B2YearlyEvent : Device12B2PeriodEventBase
    {
        /// <summary>
        /// 13 parameter bytes plus 10 period bytes: model, start day and month, end day and month,
        /// then five zero bytes.
        /// </summary>
        [JsonIgnore]
        public new static int Size => Device12B2EventParams.Size + 10;

        /// <summary>
        /// First date of the yearly event
        /// </summary>
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Last date of the yearly event
        /// </summary>
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// The 12B2 model type
        /// </summary>
        public Device12B2ModelType Model { get; set; }

        public static Device12B2YearlyEvent FromBuffer(byte[] config, int offset)
        {
            // Both dates get the year 1970 (1972 for 29 February), and the five padding bytes are not read.
            return new Device12B2YearlyEvent {
                Event = Device12B2EventParams.FromBuffer(config, offset).ToDevice12B2Event(),
                Model = (Device12B2ModelType)config[offset + Device12B2EventParams.Size],
                StartDate = ReadDate(config, offset + Device12B2EventParams.Size + 1),
                EndDate = ReadDate(config, offset + Device12B2EventParams.Size + 3)
            };
        }

        protected override void SerializePeriod(byte[] buffer, int offset)
        {
            buffer[offset] = (byte)this.Model;
            buffer[offset + 1] = (byte)this.StartDate.Day;
            buffer[offset + 2] = (byte)this.StartDate.Month;
            buffer[offset + 3] = (byte)this.EndDate.Day;
            buffer[offset + 4] = (byte)this.EndDate.Month;
            buffer[offset + 5] = 0;
            buffer[offset + 6] = 0;
            buffer[offset + 7] = 0;
            buffer[offset + 8] = 0;
            buffer[offset + 9] = 0;
        }

        protected override bool IsPeriodValid(IDevice12B2Event ev, ILogger logger = null)
        {
            // Same rule as the weekly event: a model other than Clock accepts only clock events.
            if (this.Model != Device12B2ModelType.Clock && ev.EventType != Device12B2EventType.Clock)
            {
                logger?.LogWarning("12B2 invalid yearly event: got model {Model} with event type {EventType}", this.Model, ev.EventType);
                return false;
            }
            return true;
        }
    }
}
