using System;
using System.Linq;
using PelraRio.Grpc.Common.Model.V1;
using Google.Protobuf.WellKnownTypes;

namespace GarlaVia
{
    /// <summary>
    /// Static class containing the validations functions of each model fields.
    /// Note that these functions are defined while some model property are not, so reference to this class
    /// would be encouraged to be located in each model extension function associated to a
    /// given service.
    /// </summary>
    public static class FieldValidator
    {
        /// <summary>
        /// Valid device tags.
        /// If a new device is released, its tag should be added to this list...
        /// </summary>
        public static readonly string[] validTags = new[] {
            "1321", "1322", "1372", "13S2", "1521", "1521LED", "1571", "BLISS1", "BLISS2"
        };

        /// <summary>
        /// Valid device functions.
        /// </summary>
        public static readonly int[] validFunctions = new[] { 171, 2, 3, 4, 5, 6, 7, 8, 161, 162, 163, 164, 165, 166, 167, 168, 169, 160, 170, 177, 178, 179 };

        /// <summary>
        /// Checks if a Preset Name is valid.
        /// </summary>
        /// <param name="presetName">Preset name value.</param>
        /// <returns>
        /// True if <code>presetName</code> valid, else, false.
        /// </returns>
        public static bool IsValidPresetName(string presetName)
        {
            return !string.IsNullOrWhiteSpace(presetName);
        }

        /// <summary>
        /// Checks if a Preset ID is valid.
        /// </summary>
        /// <param name="presetId">Preset ID value.</param>
        /// <returns>
        /// True if <code>presetId</code> valid, else, false.
        /// </returns>
        public static bool IsValidPresetId(string presetId)
        {
            return int.TryParse(presetId, out _) || Guid.TryParse(presetId, out _);
        }

        /// <summary>
        /// Checks if a Time range is valid.
        /// </summary>
        /// <param name="from">From date value.</param>
        /// <param name="to">To date value.</param>
        /// <returns>
        /// True if <code>from</code> earlier than <code>to</code>, else, false.
        /// </returns>
        public static bool IsValidTimestampRange(Timestamp from, Timestamp to)
        {
            return from < to;
        }

        /// <summary>
        /// Checks if a TimeStamp is valid.
        /// </summary>
        /// <param name="from">Timestamp value.</param>
        /// <returns>
        /// True if <code>from</code> later than <code>now</code>, else, false.
        /// </returns>
        public static bool IsValidTimestamp(Timestamp from)
        {
            return Timestamp.FromDateTime(DateTime.UtcNow) < from;
        }

        /// <summary>
        /// Checks if a Monitored Temperature is valid. Any value is accepted.
        /// </summary>
        /// <param name="temperature">Monitored temperature value.</param>
        /// <returns>
        /// Always true.
        /// </returns>
        public static bool IsValidTemperature(int temperature)
        {
            return true;
        }

        /// <summary>
        /// Checks if a Monitored Temperature Inertia is valid.
        /// </summary>
        /// <param name="inertia">Monitored temperature inertia value.</param>
        /// <returns>
        /// True if <code>inertia</code> is in [10;60], else, false.
        /// </returns>
        public static bool IsValidInertia(int inertia)
        {
            return inertia >= 10 && inertia <= 60;
        }

        /// <summary>
        /// Checks if a Monitored Temperature Offset is valid. Any value is accepted.
        /// </summary>
        /// <param name="temperatureOffset">Monitored temperature offset value.</param>
        /// <returns>
        /// Always true.
        /// </returns>
        public static bool IsValidTemperatureOffset(int temperatureOffset)
        {
            return true;
        }

        /// <summary>
        /// Checks if the device's max temperature is valid.
        /// </summary>
        /// <param name="maxTemperature">The maximum temperature value.</param>
        /// <returns>
        /// True if <code>maxTemperature</code> valid, else, false.
        /// </returns>
        public static bool IsValidMaxTemperature(int? maxTemperature)
        {
            return maxTemperature.HasValue;
        }

        /// <summary>
        /// Checks if the device's min temperature is valid.
        /// </summary>
        /// <param name="minTemperature">The minimum temperature value.</param>
        /// <returns>
        /// True if <code>minTemperature</code> valid, else, false.
        /// </returns>
        public static bool IsValidMinTemperature(int? minTemperature)
        {
            return minTemperature.HasValue;
        }

        /// <summary>
        /// Checks if the device's unit of measure is valid.
        /// </summary>
        /// <param name="unitOfMeasure">The unit of measure.</param>
        /// <returns>
        /// True if <code>unitOfMeasure</code> valid, else, false.
        /// </returns>
        public static bool IsValidUnitOfMeasure(UnitOfMeasure unitOfMeasure)
        {
            return unitOfMeasure == UnitOfMeasure.Celsius;
        }

        /// <summary>
        /// Checks if a device serial number is valid.
        /// </summary>
        /// <param name="deviceSerialNumber">Device serial number value.</param>
        /// <returns>
        /// True if <code>deviceSerialNumber</code> valid, else, false.
        /// </returns>
        public static bool IsValidSerialNumber(string deviceSerialNumber)
        {
            return !string.IsNullOrWhiteSpace(deviceSerialNumber);
        }

        /// <summary>
        /// Checks if a scenario ID is valid.
        /// </summary>
        /// <param name="scenarioId">Scenario ID value.</param>
        /// <returns>
        /// True if <code>scenarioId</code> valid, else, false.
        /// </returns>
        public static bool IsValidScenario(string scenarioId)
        {
            return Guid.TryParse(scenarioId, out _);
        }

        /// <summary>
        /// Checks if a Open percentage is valid.
        /// </summary>
        /// <param name="openPercent">Open percentage value.</param>
        /// <returns>
        /// True if <code>openPercent</code> is in [0;100], else, false.
        /// </returns>
        public static bool IsValidOpenPercent(int openPercent)
        {
            return openPercent >= 0 && openPercent <= 100;
        }

        /// <summary>
        /// Checks if a Brightness is valid.
        /// </summary>
        /// <param name="brightness">Brightness value.</param>
        /// <returns>
        /// True if <code>brightness</code> is in [0;100], else, false.
        /// </returns>
        public static bool IsValidBrightness(int brightness)
        {
            return brightness >= 0 && brightness <= 100;
        }

        /// <summary>
        /// Checks the plant identifier given in the header
        /// </summary>
        /// <param name="plantId">Header's plant ID</param>
        /// <returns>
        /// True if <code>plantId</code> is a valid GUID, else, false.
        /// </returns>
        public static bool IsValidPlant(string plantId)
        {
            return Guid.TryParse(plantId, out _);
        }

        /// <summary>
        /// Checks if a device's tag is valid.
        /// </summary>
        /// <param name="deviceTag">Device tag value.</param>
        /// <returns>
        /// True if <code>deviceTag</code> among <code>validTags</code>, else, false.
        /// </returns>
        public static bool IsValidTag(string deviceTag)
        {
            return validTags.Contains(deviceTag);
        }

        /// <summary>
        /// Checks if a device identifier is valid.
        /// </summary>
        /// <param name="deviceId">Device ID value.</param>
        /// <returns>
        /// True if <code>deviceId</code> valid, else, false.
        /// </returns>
        public static bool IsValidDeviceId(string deviceId)
        {
            return Guid.TryParse(deviceId, out _);
        }

        /// <summary>
        /// Checks if a remote identifier is valid.
        /// </summary>
        /// <param name="remoteId">Remote ID value.</param>
        /// <returns>
        /// True if <code>remoteId</code> valid, else, false.
        /// </returns>
        public static bool IsValidRemoteId(string remoteId)
        {
            return Guid.TryParse(remoteId, out _);
        }

        /// <summary>
        /// Checks if a room identifier is valid.
        /// </summary>
        /// <param name="roomId">Room ID value.</param>
        /// <returns>
        /// True if <code>roomId</code> valid, else, false.
        /// </returns>
        public static bool IsValidRoomId(string roomId)
        {
            return Guid.TryParse(roomId, out _);
        }

        /// <summary>
        /// Checks if a device's firmware version is valid.
        /// </summary>
        /// <param name="deviceFirmwareVersion">Device firmware version value.</param>
        /// <returns>
        /// True if <code>deviceFirmwareVersion</code> is missing or not negative, else, false.
        /// </returns>
        public static bool IsValidFirmwareVersion(int? deviceFirmwareVersion)
        {
            if (deviceFirmwareVersion.HasValue && deviceFirmwareVersion < 0) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if a device's channel is valid.
        /// </summary>
        /// <param name="channel">Device channel value.</param>
        /// <returns>
        /// True if <code>channel</code> valid, else, false.
        /// </returns>
        public static bool IsValidChannel(int? channel)
        {
            if (channel.HasValue && channel != 1 && channel != 2) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if a device's function is valid.
        /// </summary>
        /// <param name="function">Device function value.</param>
        /// <returns>
        /// True if <code>function</code> among <code>validFunctions</code>, else, false.
        /// </returns>
        public static bool IsValidFunction(int? function)
        {
            return !function.HasValue || validFunctions.Contains(function.Value);
        }

        /// <summary>
        /// Checks if a gateway identifier is valid.
        /// </summary>
        /// <param name="gatewayId">Gateway ID value.</param>
        /// <returns>
        /// True if <code>gatewayId</code> valid, else, false.
        /// </returns>
        public static bool IsValidGateway(string gatewayId)
        {
            return Guid.TryParse(gatewayId, out _);
        }

        /// <summary>
        /// Checks if a gateway's address is valid.
        /// </summary>
        /// <param name="address">Gateway address value.</param>
        /// <returns>
        /// True if <code>address</code> valid, else, false.
        /// </returns>
        public static bool IsValidAddress(string address)
        {
            return !string.IsNullOrWhiteSpace(address);
        }

        /// <summary>
        /// Checks if a gateway's client index is valid.
        /// </summary>
        /// <param name="clientKeyIndex">Gateway's client index value.</param>
        /// <returns>
        /// True if <code>clientKeyIndex</code> in [1;10], else, false.
        /// </returns>
        public static bool IsValidClientIndex(int clientKeyIndex)
        {
            return clientKeyIndex >= 1 && clientKeyIndex <= 10;
        }

        /// <summary>
        /// Checks if a gateway's certificate is valid.
        /// </summary>
        /// <param name="gatewayCertificate">Gateway certificate value.</param>
        /// <returns>
        /// True if <code>gatewayCertificate</code> valid, else, false.
        /// </returns>
        public static bool IsValidCertificate(string gatewayCertificate)
        {
            return !string.IsNullOrWhiteSpace(gatewayCertificate);
        }

        /// <summary>
        /// Checks if a gateway's key is valid.
        /// </summary>
        /// <param name="gatewayKey">Gateway's key value.</param>
        /// <returns>
        /// True if <code>gatewayKey</code> valid, else, false.
        /// </returns>
        public static bool IsValidKey(string gatewayKey)
        {
            return !string.IsNullOrWhiteSpace(gatewayKey);
        }

        /// <summary>
        /// Checks if a secret is valid, i.e. if it is a Base64 string encoding exactly 16 bytes.
        /// </summary>
        /// <param name="secret">Secret that should be checked for validity.</param>
        /// <returns>
        /// True if <code>secret</code> valid, else, false.
        /// </returns>
        public static bool IsValidKeySecret(string secret)
        {
            return !string.IsNullOrWhiteSpace(secret)
                && Convert.TryFromBase64String(secret, new byte[secret.Length], out var length)
                && length == 16;
        }

        /// <summary>
        /// Checks if a given name is valid.
        /// </summary>
        /// <param name="name">Name that should be checked for validity.</param>
        /// <returns>
        /// True if <code>name</code> valid, else, false.
        /// </returns>
        public static bool IsValidName(string name)
        {
            return !string.IsNullOrWhiteSpace(name);
        }

        /// <summary>
        /// Validates a Bliss 2 actuator mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="gatewayId">The gateway identifier.</param>
        /// <param name="blissId">The bliss identifier.</param>
        /// <returns></returns>
        public static bool ValidateBliss2ActuatorMode(Bliss2ActuatorMode mode, string gatewayId, string blissId)
        {
            switch (mode) {
                case Bliss2ActuatorMode.Mirror:
                case Bliss2ActuatorMode.Heating:
                case Bliss2ActuatorMode.Cooling:
                case Bliss2ActuatorMode.Dehumidifier:
                case Bliss2ActuatorMode.Humidifier:
                    return gatewayId == null && blissId != null;
                case Bliss2ActuatorMode.GeneralHeating:
                case Bliss2ActuatorMode.GeneralCooling:
                    return gatewayId != null && blissId == null;
                default:
                    return false;
            }
        }
    }
}
