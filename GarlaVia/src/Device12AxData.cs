// The 12A1/12A2 timer relay configuration and its 4-byte timer steps, as Device12AxSerializer reads and writes them.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace GarlaVia
{
    public class Device12AxData : DeviceNfc
    {
        public const int MAX_STEPS = 50;

        public CoordinateType LocationType { get; set; }
        public int? Latitude { get; set; }
        public int? Longitude { get; set; }
        public float? TimezoneOffset { get; set; } // hours
        public CountryType? Country { get; set; }
        public string ZipCode { get; set; }
        public string CityState { get; set; }
        public string City { get; set; }
        public bool IsPinEnabled { get; set; }
        public HolidayProgram Holiday { get; set; }
        public AstroEvent[] AstroEvents { get; set; } = new AstroEvent[0];
        public ClockEvent[] ClockEvents { get; set; } = new ClockEvent[0];
        public PulseEvent[] PulseEvents { get; set; } = new PulseEvent[0];

        public void FromNfcFlags(NfcCommonFlags flags)
        {
            this.IsPinEnabled = (flags & NfcCommonFlags.PinEnabled) != 0;
        }

        /// <summary>
        /// At most 50 steps; a coordinate location needs both coordinates, a zip-code location a country, and a
        /// city known to DeviceGeoUtilities for North America or a zip code of two characters elsewhere.
        /// </summary>
        public override bool IsValid(ILogger logger = null)
        {
            if (this.AstroEvents.Length + this.ClockEvents.Length + this.PulseEvents.Length > MAX_STEPS)
            {
                logger?.LogWarning("12Ax too many events");
                return false;
            }

            if (this.LocationType == CoordinateType.LatLng)
                return this.Latitude != null && this.Longitude != null;

            if (this.Country == null)
                return false;

            if (this.Country == CountryType.Usa || this.Country == CountryType.Canada || this.Country == CountryType.Mexico)
                return DeviceGeoUtilities.GetCityByName(this.Country.Value, this.CityState, this.City) != null;

            return this.Country == CountryType.UnitedKingdom || (this.ZipCode != null && this.ZipCode.Length >= 2);
        }
    }

    public class HolidayProgram
    {
        public int MonthOff { get; set; }
        public int DayOff { get; set; }
        public int MonthOn { get; set; }
        public int DayOn { get; set; }
    }

    /// <summary>
    /// Switches on sunrise or off at sunset, shifted by Offset minutes.
    /// </summary>
    public class AstroEvent
    {
        public int Channel { get; set; } = 1;
        public EventType Type { get; set; }
        public WeekDay[] Days { get; set; }
        public int Offset { get; set; }
    }

    public class ClockEvent
    {
        public int Channel { get; set; } = 1;
        public EventType Type { get; set; }
        public WeekDay[] Days { get; set; }
        [JsonConverter(typeof(TimespanConverter))]
        public TimeSpan Time { get; set; }
    }

    /// <summary>
    /// A pulse of Duration seconds (1 to 15) at Time.
    /// </summary>
    public class PulseEvent
    {
        public int Channel { get; set; } = 1;
        public WeekDay[] Days { get; set; }
        [JsonConverter(typeof(TimespanConverter))]
        public TimeSpan Time { get; set; }
        public int Duration { get; set; }
    }

    /// <summary>
    /// One step of the block: byte 0 holds the kind (bits 7-6: 0 clock, 1 astro, 2 pulse), the second channel
    /// (bit 5), the on state (bit 4) and the pulse seconds (bits 3-0); byte 1 the weekday bits; bytes 2 and 3
    /// the hour and minute, or the signed astro offset in byte 2.
    /// </summary>
    public class TimerStep
    {
        private const int Clock = 0, Astro = 1, Pulse = 2;

        private readonly byte[] data;

        private TimerStep(byte[] data)
        {
            this.data = data;
        }

        public TimerStep(AstroEvent e) : this(Head(Astro, e.Channel, e.Type, 0, e.Days, (byte)(sbyte)e.Offset, 0))
        {
        }

        public TimerStep(ClockEvent e) : this(Head(Clock, e.Channel, e.Type, 0, e.Days, (byte)e.Time.Hours, (byte)e.Time.Minutes))
        {
        }

        public TimerStep(PulseEvent e) : this(Head(Pulse, e.Channel, EventType.On, e.Duration, e.Days, (byte)e.Time.Hours, (byte)e.Time.Minutes))
        {
        }

        public byte[] GetData() => (byte[])this.data.Clone();

        public static TimerStep FromConfig(byte[] config, int offset) => new TimerStep(config.Skip(offset).Take(4).ToArray());

        public static IEnumerable<AstroEvent> GetAstroEvents(IEnumerable<TimerStep> steps, bool is12A1) =>
            steps.Where(s => s.Kind == Astro).Select(s => new AstroEvent { Channel = s.GetChannel(is12A1), Type = s.Type, Days = s.Days, Offset = (sbyte)s.data[2] });

        public static IEnumerable<ClockEvent> GetClockEvents(IEnumerable<TimerStep> steps, bool is12A1) =>
            steps.Where(s => s.Kind == Clock).Select(s => new ClockEvent { Channel = s.GetChannel(is12A1), Type = s.Type, Days = s.Days, Time = s.Time });

        public static IEnumerable<PulseEvent> GetPulseEvents(IEnumerable<TimerStep> steps, bool is12A1) =>
            steps.Where(s => s.Kind == Pulse).Select(s => new PulseEvent { Channel = s.GetChannel(is12A1), Days = s.Days, Time = s.Time, Duration = s.data[0] & 0x0F });

        private int Kind => this.data[0] >> 6;

        private EventType Type => (this.data[0] & 0x10) != 0 ? EventType.On : EventType.Off;

        private WeekDay[] Days => Enum.GetValues<WeekDay>().Where(d => (this.data[1] & (int)d) != 0).ToArray();

        private TimeSpan Time => new TimeSpan(this.data[2], this.data[3], 0);

        /// <summary>
        /// The 12A1 has a single channel.
        /// </summary>
        private int GetChannel(bool is12A1) => !is12A1 && (this.data[0] & 0x20) != 0 ? 2 : 1;

        private static byte[] Head(int kind, int channel, EventType type, int seconds, WeekDay[] days, byte b2, byte b3)
        {
            var b0 = (kind << 6) | (channel == 2 ? 0x20 : 0) | (type == EventType.On ? 0x10 : 0) | (seconds & 0x0F);
            var b1 = (days ?? new WeekDay[0]).Aggregate(0, (m, d) => m | (int)d);
            return new[] { (byte)b0, (byte)b1, b2, b3 };
        }
    }
}
