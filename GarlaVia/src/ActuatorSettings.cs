// Bliss2 actuators: their modes and the address their QR code carries.
using System.Text.RegularExpressions;

namespace GarlaVia
{
    public enum ActuatorMode
    {
        Mirror,
        Heating,
        Cooling,
        GeneralHeating,
        GeneralCooling,
        Dehumidifier,
        Humidifier,
    }

    public static class ActuatorSettings
    {
        private static readonly Regex addressPattern = new Regex("(?<![0-9A-Fa-f:])([0-9A-Fa-f]{2}:?){5}[0-9A-Fa-f]{2}(?![0-9A-Fa-f:])");

        /// <summary>
        /// The 6-byte address (12 hex digits, colons optional) in the code's text as "AA:BB:CC:DD:EE:FF", or null.
        /// </summary>
        public static string ExtractActuatorAddressFromQrCode(string qrCode)
        {
            var match = qrCode == null ? null : addressPattern.Match(qrCode);
            if (match == null || !match.Success)
                return null;

            return BitUtils.EncodeHexString(BitUtils.DecodeHexString(match.Value, ":"), ":");
        }
    }
}
