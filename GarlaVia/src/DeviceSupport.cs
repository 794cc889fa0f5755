// Device lookups by tag, shared JSON settings, the device clock and time-zone helpers.
using System;
using System.Linq;
using Newtonsoft.Json;

namespace GarlaVia
{
    public static class DeviceSupport
    {
        public static readonly JsonSerializerSettings JsonSerializerSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        /// <summary>
        /// The security key of an EnOcean button QR code: the 32 hex digits of its "Z" field.
        /// </summary>
        public static byte[] GetDeviceButtonSecret(string qrCode)
        {
            var field = qrCode?.Split('+').FirstOrDefault(x => x.Length == 33 && x[0] == 'Z');
            if (field == null)
                throw new ArgumentException("QR code holds no button key", nameof(qrCode));

            return Convert.FromHexString(field.Substring(1));
        }

        public static int GetChannelCount(IDevice device)
        {
            return device.Tag == "1322" || device.Tag == "1372" ? 2 : 1;
        }
    }

    public static class DeviceInfo
    {
        public static bool Is12B2FamilyTag(string tag) => tag != null && tag.StartsWith("12B", StringComparison.Ordinal);

        public static bool Is13xxFamilyTag(string tag) => tag != null && tag.StartsWith("13", StringComparison.Ordinal);

        public static bool Is15xxFamilyTag(string tag) => tag != null && tag.StartsWith("15", StringComparison.Ordinal);

        public static bool IsTalvetorButtonTag(string tag) => tag != null && tag.StartsWith("1Y", StringComparison.Ordinal);

        public static bool IsTalvetorGatewayTag(string tag) => tag == "GATEWAY";

        public static bool IsYeslyFamilyTag(string tag) => Is13xxFamilyTag(tag) || Is15xxFamilyTag(tag) || IsTalvetorButtonTag(tag);
    }

    public static class DeviceUtilities
    {
        /// <summary>
        /// Local time, corrected by the sync offset in seconds.
        /// </summary>
        public static DateTime Now(double? syncOffset)
        {
            return DateTime.Now.AddSeconds(syncOffset ?? 0);
        }
    }

    public static class DateTimeExtensions
    {
        /// <summary>
        /// The time in the given IANA/Windows zone; no zone leaves it as it is.
        /// </summary>
        public static DateTime GetTzDateTime(this DateTime dateTime, string timezone)
        {
            if (string.IsNullOrEmpty(timezone))
                return dateTime;

            var local = TimeZoneInfo.ConvertTime(dateTime, TimeZoneInfo.FindSystemTimeZoneById(timezone));
            return DateTime.SpecifyKind(local, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Drops seconds and smaller parts.
        /// </summary>
        public static DateTime Truncate(this DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0, dateTime.Kind);
        }
    }
}
