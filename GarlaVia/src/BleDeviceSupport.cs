// Reads the manufacturer data of the devices' adverts.
//   Talvetor status advert: [0] type code (bit 7 repeater, bit 6 command) [1..6] address [7] firmware
//   version [8] flags [9] status (bit 0/1 channel 1/2 on, bit 2/3 button 1/2 pressed) [10] channel 1 value.
//   EnOcean switch telegram: [0..3] sequence counter [4] switch status [optional data] [last 4] signature.
using System;

namespace GarlaVia
{
    public static class BleDeviceSupport
    {
        /// <summary>
        /// The Bluetooth SIG's id for tests, standing for the maker's own.
        /// </summary>
        public const int TalvetorBluetoothManufacturerId = 0xFFFF;

        public const int EnoceanBluetoothManufacturerId = 0x03DA;

        public const string EnoceanTag = "ENOCEAN";

        public const int StatusAdvLength = 11;

        public const int EnoceanCommissioningLength = 26;

        /// <summary>
        /// The tags by the type code of the advert's first byte.
        /// </summary>
        private static readonly string[] tags = { null, "1321", "1322", "13S2", "1372", "1521", "1521LED", "1571", "1YP2", "GATEWAY", "12B2" };

        public static byte GetTypeCode(string tag)
        {
            var code = Array.IndexOf(tags, tag);
            return code > 0 ? (byte)code : throw new ArgumentException("No Bluetooth type code for tag " + tag);
        }

        public static string GetDeviceTag(int manufacturerId, byte[] data, out bool isRepeater, out bool isCommand)
        {
            isRepeater = false;
            isCommand = false;
            if (data == null)
                return null;

            if (manufacturerId == EnoceanBluetoothManufacturerId)
                return IsEnoceanTelegram(data) ? EnoceanTag : null;

            if (manufacturerId != TalvetorBluetoothManufacturerId || data.Length < 8)
                return null;

            isRepeater = (data[0] & 0x80) != 0;
            isCommand = (data[0] & 0x40) != 0;
            var code = data[0] & 0x3F;
            return code < tags.Length ? tags[code] : null;
        }

        public static string GetDeviceTag(Guid service)
        {
            if (service == DeviceGatewayChannel.ServiceId)
                return "GATEWAY";

            return service == Device1YxxChannel.ServiceId ? "1YP2" : null;
        }

        /// <summary>
        /// A data telegram (counter, status, 0/1/2/4 optional bytes, signature) or a commissioning telegram.
        /// </summary>
        public static bool IsEnoceanTelegram(byte[] data)
        {
            return data.Length == 9 || data.Length == 10 || data.Length == 11 || data.Length == 13 || data.Length == EnoceanCommissioningLength;
        }

        public static bool IsCommand(string tag, byte[] data)
        {
            if (tag == EnoceanTag)
                return data.Length != EnoceanCommissioningLength;

            return data.Length > 0 && (data[0] & 0x40) != 0;
        }

        public static string GetDeviceAddress(string tag, byte[] data)
        {
            return IsStatusAdv(tag, data, 7) ? BitUtils.EncodeHexString(data.AsSpan(1, 6).ToArray(), ":") : null;
        }

        public static string GetDeviceDefaultName(PlantDevice device)
        {
            return device?.Tag;
        }

        public static int GetDeviceFirmwareVersion(string tag, byte[] data)
        {
            return IsStatusAdv(tag, data, 8) ? data[7] : 0;
        }

        public static int GetFlags(string tag, byte[] data)
        {
            return IsStatusAdv(tag, data, 9) ? data[8] : 0;
        }

        public static ButtonStatus GetDeviceButtonStatus(string tag, byte[] data, int button)
        {
            return IsStatusAdv(tag, data, 10) && (data[9] & (1 << (button + 1))) != 0 ? ButtonStatus.Pressed : ButtonStatus.Released;
        }

        public static DeviceStatus GetDeviceChannelStatus(string tag, byte[] data, int channel)
        {
            if (!IsStatusAdv(tag, data, 10))
                return DeviceStatus.Unknown;

            return (data[9] & (1 << (channel - 1))) != 0 ? DeviceStatus.On : DeviceStatus.Off;
        }

        public static int GetDeviceChannelValue(string tag, byte[] data, int channel)
        {
            return IsStatusAdv(tag, data, 10 + channel) ? data[9 + channel] : 0;
        }

        private static bool IsStatusAdv(string tag, byte[] data, int length)
        {
            return tag != null && tag != EnoceanTag && data != null && data.Length >= length && (data[0] & 0x40) == 0;
        }
    }

    public enum ButtonStatus
    {
        Released,
        Pressed,
    }

    public enum DeviceStatus
    {
        Unknown,
        Unavailable,
        Off,
        On,
    }

    [Flags]
    public enum TalvetorGatewayFlags
    {
        ContinuousMode = 0x01,
    }

    public static class Devices
    {
        /// <summary>
        /// The device a tag names, or null for no tag.
        /// </summary>
        public static PlantDevice GetDevice(string tag, string address)
        {
            return tag == null ? null : new PlantDevice { Tag = tag, Address = address };
        }
    }
}
