// Enums and interfaces of the 12B2 timer protocol; byte values follow Device12B2Serializer's layout.
using System;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    /// <summary>
    /// GetParams turns an event into the flat record form; Device12B2EventParams.ToDevice12B2Event
    /// goes the other way and sets Channel by casting the raw channel byte.
    /// </summary>
    public interface IDevice12B2Event
    {
        Device12B2EventType EventType { get; }

        Channel12B2 Channel { get; set; }

        Device12B2EventParams GetParams();

        bool IsValid(ILogger logger = null);
    }

    /// <summary>
    /// Serialize has the same buffer-and-offset shape as Device12B2EventParams.Serialize, and the
    /// interface itself sets no length rule.
    /// </summary>
    public interface IDevice12B2PeriodEvent
    {
        void Serialize(byte[] buffer, int offset);

        bool IsValid(ILogger logger = null);
    }

    public enum Device12B2EventType
    {
        Clock,
        Pulse,
        Astro,
        Random,
        Cyclic
    }

    public enum EventType
    {
        Off,
        On
    }

    /// <summary>
    /// Values run from 0 to 10 in declaration order. ToDevice12B2Event maps Off and On to clock
    /// events and Pulse, Random and Cyclic to their own classes. Any other byte, even one past 10,
    /// becomes an astro event, and AstroOff, AstroOffPulse and SunsetCorrection give it an Off
    /// type.
    /// </summary>
    public enum Device12B2Function : byte
    {
        Off,
        On,
        Pulse,
        Random,
        Cyclic,
        AstroOff,
        AstroOn,
        AstroOffPulse,
        AstroOnPulse,
        SunsetCorrection,
        SunriseCorrection
    }

    public enum Device12B2Field : byte
    {
        AstroSettings = 0x01,
        DateAndTime = 0x02,
        LegalTime = 0x03,
        Pin = 0x04,
        WeeklyProg = 0x05,
        YearlyProg = 0x06,
        DailyProg = 0x07,
        Inputs = 0x10,
        Actuators = 0x11,
        InternalInputs = 0xFB,
        InternalActuators = 0xFC,
        InternalDeviceHandle = 0xFD,
        InternalHwAddress = 0xFE,
        InternalKeys = 0xFF
    }

    /// <summary>
    /// PinEnabled is bit 0, so test it with a mask rather than with equality when other bits may be
    /// set.
    /// </summary>
    [Flags]
    public enum Device12B2Flags : byte
    {
        PinEnabled = 1
    }

    public enum Device12B2Source : byte
    {
    }

    public enum Device12B2ModelType : byte
    {
        Clock
    }

    /// <summary>
    /// There are no named members, so a channel value comes only from casting the record's raw
    /// channel byte.
    /// </summary>
    public enum Channel12B2 : byte
    {
    }

    /// <summary>
    /// Bit values, as the weekday byte of the timers holds them.
    /// </summary>
    public enum WeekDay
    {
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64
    }

    public enum TimezoneType
    {
        None,
        Europe,
        Brazil,
        Australia,
        Us
    }

    public enum CoordinateType
    {
        LatLng,
        ZipCode
    }

    /// <summary>
    /// Values are the 12A1/12A2 NFC country codes; 16 is DeviceGeoUtilities.CountryManualValue.
    /// </summary>
    public enum CountryType
    {
        Italy = 0,
        Netherlands = 1,
        Poland = 2,
        Portugal = 3,
        Romania = 4,
        Sweden = 5,
        UnitedKingdom = 6,
        Austria = 7,
        Belgium = 8,
        Switzerland = 9,
        CzechRepublic = 10,
        Germany = 11,
        Denmark = 12,
        Spain = 13,
        France = 14,
        Hungary = 15,
        Usa = 17,
        Canada = 18,
        Mexico = 19
    }
}
