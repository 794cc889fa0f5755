// The Bliss2 thermostat model that Bliss2DataBuilder fills from device messages.
using System;
using System.Linq;

namespace GarlaVia
{
    public enum Bliss2DeviceType : byte
    {
    }

    public enum Bliss2Mode
    {
        Off,
        Auto,
        Manual,
        LocalManual,
        ManualTimer,
        FutureProgram,
        Away,
        Automatic = Auto
    }

    public enum Bliss2PowerSupply
    {
        Unavailable,
        Battery,
        Cable,
        Auto
    }

    public enum Bliss2Season
    {
        Winter,
        Summer
    }

    public enum Bliss2TemperatureUnitOfMeasure
    {
        Celsius,
        Fahrenheit
    }

    /// <summary>
    /// A temperature as the device sends it: a signed 16-bit big-endian value, optionally followed by a preset byte.
    /// </summary>
    public struct Bliss2Temperature
    {
        public static readonly Bliss2Temperature None = default;

        public Bliss2Temperature(int temperature, Bliss2TemperatureUnitOfMeasure unitOfMeasure, byte preset)
        {
            this.Temperature = temperature;
            this.UnitOfMeasure = unitOfMeasure;
            this.Preset = preset;
        }

        public int Temperature { get; set; }

        public byte Preset { get; set; }

        public Bliss2TemperatureUnitOfMeasure UnitOfMeasure { get; set; }

        public static Bliss2Temperature Parse(Span<byte> buffer)
        {
            if (buffer.Length != 2 && buffer.Length != 3)
                throw new ArgumentException("Buffer size should be 2 or 3 bytes", "buffer");

            return new Bliss2Temperature((short)((buffer[0] << 8) | buffer[1]), Bliss2TemperatureUnitOfMeasure.Celsius, buffer.Length == 3 ? buffer[2] : (byte)0);
        }

        public static Bliss2Temperature ParseDifferential(byte value)
        {
            return new Bliss2Temperature(value, Bliss2TemperatureUnitOfMeasure.Celsius, 0);
        }

        public override string ToString() => $"{Temperature} {UnitOfMeasure} preset {Preset}";
    }

    public class Bliss2Address
    {
        public Bliss2Address(Bliss2DeviceType deviceType, Span<byte> address)
        {
            this.DeviceType = deviceType;
            this.Address = address.ToArray();
        }

        public Bliss2DeviceType DeviceType { get; }

        public byte[] Address { get; }

        /// <summary>
        /// Reads the form ToString writes: the type byte and the three address bytes in hex.
        /// </summary>
        public static Bliss2Address Parse(string value)
        {
            var bytes = BitUtils.DecodeHexString(value, null);
            if (bytes.Length != 4)
                throw new FormatException("Bliss2 address must be 4 bytes: " + value);

            return new Bliss2Address((Bliss2DeviceType)bytes[0], bytes.AsSpan(1));
        }

        public override string ToString() => ((byte)DeviceType).ToString("X2") + BitUtils.EncodeHexString(Address, "");
    }

    /// <summary>
    /// The builder's measures: Bliss2Measures plus the device identity and the detected power supply.
    /// </summary>
    public class Bliss2Values : Bliss2Measures
    {
        public Bliss2DeviceType DeviceType { get; set; }

        public int FirmwareVersion { get; set; }

        public Bliss2PowerSupply? PowerSupplyDetected { get; set; }
    }

    public class Bliss2Data
    {
        public Bliss2Address Address { get; set; }

        public Bliss2Settings Settings { get; set; }

        public Bliss2Values Measures { get; set; }

        public int Nonce { get; set; }

        public DateTime Timestamp { get; set; }
    }

    public class Bliss2Settings
    {
        public Bliss2TemperatureUnitOfMeasure UnitOfMeasure { get; set; }

        public Bliss2Temperature ThermalDifferential { get; set; }

        public Bliss2Temperature AntiFreezeTemperature { get; set; }

        public Bliss2PrimaryModeParameters Primary { get; set; }

        public Bliss2ManualTimerParameters ManualTimer { get; set; }

        public Bliss2FutureProgramParameters FutureProgram { get; set; }

        public Bliss2AwayParameters Away { get; set; }

        public Bliss2AutomaticSchedule AutomaticSchedule { get; set; }

        public string Name { get; set; }

        public Bliss2Season Season { get; set; }

        public int TemperatureOffset { get; set; }

        public Bliss2BlockParameters Block { get; set; }

        public Bliss2PowerSupply PowerSupplySet { get; set; }

        public Bliss2Brightness Brightness { get; set; }

        public ushort ThermalInertia { get; set; }
    }

    public class Bliss2PrimaryModeParameters
    {
        public Bliss2Mode Mode { get; set; }

        public Bliss2Temperature ManualSetPoint { get; set; }
    }

    public class Bliss2ManualTimerParameters
    {
        public Bliss2Temperature SetPoint { get; set; }

        /// <summary>
        /// Device local time.
        /// </summary>
        public DateTime Stop { get; set; }

        public Bliss2PrimaryModeParameters Fallback { get; set; }

        public bool IsExpired(string timezone) => DateTime.UtcNow.GetTzDateTime(timezone) > this.Stop;
    }

    public class Bliss2FutureProgramParameters
    {
        public Bliss2PrimaryModeParameters Mode { get; set; }

        public DateTime Start { get; set; }

        public DateTime Stop { get; set; }

        public Bliss2PrimaryModeParameters Fallback { get; set; }

        public bool IsExpired(string timezone) => DateTime.UtcNow.GetTzDateTime(timezone) > this.Stop;
    }

    public class Bliss2AwayParameters
    {
        public bool Enabled { get; set; }

        public Bliss2Temperature SetPoint { get; set; }

        public Bliss2PrimaryModeParameters Fallback { get; set; }
    }

    public class Bliss2BlockParameters
    {
        public Bliss2Temperature Max { get; set; }

        public Bliss2Temperature Min { get; set; }
    }

    public class Bliss2Brightness
    {
        public bool IsAuto { get; set; }

        public ushort ManualLevel { get; set; }
    }

    public class Bliss2AutomaticSchedule
    {
        public string Name { get; set; }

        public Bliss2AutomaticScheduleDay[] Days { get; set; }

        /// <summary>
        /// Days 1 to 7 at most once each, set points at valid times of day.
        /// </summary>
        public bool IsValid()
        {
            return this.Days != null
                && this.Days.All(d => d.Day >= 1 && d.Day <= 7 && d.SetPoints != null
                    && d.SetPoints.All(s => s.Hour >= 0 && s.Hour <= 23 && s.Minute >= 0 && s.Minute <= 59))
                && this.Days.Select(d => d.Day).Distinct().Count() == this.Days.Length;
        }
    }

    public class Bliss2AutomaticScheduleDay
    {
        public int Day { get; set; }

        public Bliss2AutomaticScheduleSetPoint[] SetPoints { get; set; }
    }

    public class Bliss2AutomaticScheduleSetPoint
    {
        public Bliss2Temperature SetPoint { get; set; }

        public int Hour { get; set; }

        public int Minute { get; set; }
    }

    public class BlissAutomaticSchedule
    {
        public string Name { get; set; }

        public BlissAutomaticScheduleDay[] Days { get; set; }
    }

    public class BlissAutomaticScheduleDay
    {
        public int Day { get; set; }

        public BlissAutomaticScheduleSetPoint[] SetPoints { get; set; }
    }

    public class BlissAutomaticScheduleSetPoint
    {
        public int SetPoint { get; set; }

        public int Hour { get; set; }

        public int Minute { get; set; }
    }
}
