// Device, key and plant data shared by the device serializers and the app's store.
using System;

namespace GarlaVia
{
    public interface IDevice
    {
        string Tag { get; }

        int FirmwareVersion { get; }

        string Configuration { get; }
    }

    public interface IDeviceData
    {
    }

    /// <summary>
    /// When no key store is given, DeviceChannel.WriteFrame pre-increments Counter for every signed
    /// frame, so a key with counter 5 sends 6.
    /// </summary>
    public interface IKey
    {
        string Handle { get; }

        string Type { get; }

        int Index { get; }

        int Counter { get; set; }

        byte[] Secret { get; }
    }

    /// <summary>
    /// These are plain strings rather than an enum and are held in IKey.Type, and the gateway
    /// channel builds its keys as Master.
    /// </summary>
    public static class KeyType
    {
        public const string Master = "MASTER";
        public const string Slave = "SLAVE";
        public const string Scenario = "SCENARIO";
        public const string Enocean = "ENOCEAN";
        public const string TalvetorButton = "TALVETOR_BUTTON";
    }

    /// <summary>
    /// It carries the same Tag, FirmwareVersion and Configuration as IDevice but doesn't implement
    /// that interface.
    /// </summary>
    public class PlantDevice
    {
        public string Tag { get; set; }

        public string Handle { get; set; }

        public string Address { get; set; }

        public int FirmwareVersion { get; set; }

        public string Configuration { get; set; }
    }

    public class PlantKey : IKey
    {
        public string Type { get; set; }

        public string Handle { get; set; }

        public string DeviceHandle { get; set; }

        public string DeviceButtonHandle { get; set; }

        /// <summary>
        /// Base64 of the key bytes.
        /// </summary>
        public string Secret { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// It is implemented explicitly, so the counter is reached only through an IKey reference,
        /// as the channels use it.
        /// </summary>
        int IKey.Counter { get; set; }

        /// <summary>
        /// Decodes the Base64 on each read and returns null for a null Secret; malformed Base64
        /// throws FormatException.
        /// </summary>
        byte[] IKey.Secret => this.Secret == null ? null : Convert.FromBase64String(this.Secret);
    }

    public class YouPlantAccessData
    {
        public string[] Devices { get; set; }

        public string[] VirtualButtons { get; set; }

        public string[] BlissDevices { get; set; }
    }
}
