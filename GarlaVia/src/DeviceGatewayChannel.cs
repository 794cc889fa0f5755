// GATT channel of the Talvetor gateway; its frames are signed under the plant's secret for the gateway.
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    public class DeviceGatewayChannel : DeviceChannel
    {
        public static readonly Guid ServiceId = new Guid("9d4e0a00-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// The SSIDs the gateway sees, UTF-8, one a line.
        /// </summary>
        public static readonly Guid WifiNetworksCharacteristic = new Guid("9d4e0011-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// Signed [secret length, secret (only when the gateway gets it), SSID length, SSID, password length, password].
        /// </summary>
        public static readonly Guid WifiConfigurationCharacteristic = new Guid("9d4e0012-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// Signed JSON {mqttAddress, timezone, settings}.
        /// </summary>
        public static readonly Guid ConfigurationCharacteristic = new Guid("9d4e0013-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// Signed [1 continuous, 0 automatic].
        /// </summary>
        public static readonly Guid FunctioningModeCharacteristic = new Guid("9d4e0014-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// Signed [command]: 1 reboot.
        /// </summary>
        public static readonly Guid CommandCharacteristic = new Guid("9d4e0015-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// Bliss2 firmware, the start frame's target being the Bliss2's type and address.
        /// </summary>
        public static readonly Guid FirmwareCharacteristic = new Guid("9d4e0016-6c2b-4e0f-9a51-7b3f2c8e1d00");

        private const byte RebootCommand = 0x01;

        public DeviceGatewayChannel(IBluetoothService bluetoothService, ILogger logger)
            : base(bluetoothService, logger)
        {
        }

        protected override Guid Service => ServiceId;

        public async Task<string[]> ReadWifiNetworks(IBluetoothDevice device)
        {
            var data = await this.Read(device, WifiNetworksCharacteristic);
            return Encoding.UTF8.GetString(data).Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }

        public Task<bool> SendWifiConfiguration(IBluetoothDevice device, byte[] secret, string ssid, string password, bool sendSecret)
        {
            var payload = LengthPrefixed(sendSecret ? secret : Array.Empty<byte>())
                .Concat(LengthPrefixed(Encoding.UTF8.GetBytes(ssid ?? "")))
                .Concat(LengthPrefixed(Encoding.UTF8.GetBytes(password ?? "")))
                .ToArray();
            return this.WriteFrame(device, WifiConfigurationCharacteristic, CreateKey(secret), null, payload);
        }

        public Task<bool> SendGatewayConfiguration(IBluetoothDevice device, byte[] secret, string mqttAddress, string timezone, GatewaySettings settings)
        {
            var payload = Encoding.UTF8.GetBytes(JsonSupport.Serialize(new { mqttAddress, timezone, settings }));
            return this.WriteFrame(device, ConfigurationCharacteristic, CreateKey(secret), null, payload, true);
        }

        public Task<bool> SendGatewayFunctioningMode(IBluetoothDevice device, byte[] secret, bool continuous)
        {
            return this.WriteFrame(device, FunctioningModeCharacteristic, CreateKey(secret), null, new[] { (byte)(continuous ? 1 : 0) });
        }

        public Task<bool> SendRebootCommand(IBluetoothDevice device, byte[] secret)
        {
            return this.WriteFrame(device, CommandCharacteristic, CreateKey(secret), null, new[] { RebootCommand });
        }

        public Task<bool> SendBliss2Firmware(IBluetoothDevice device, byte[] secret, Bliss2Address address, byte[] firmware, IProgress<ProgressState> progress)
        {
            var target = new[] { (byte)address.DeviceType }.Concat(address.Address).ToArray();
            return this.SendFirmware(device, FirmwareCharacteristic, CreateKey(secret), target, firmware,
                x => progress?.Report(new ProgressState { Key = address.ToString(), Percentage = (int)(x * 100), State = x < 1 ? "sending" : "sent" }));
        }

        private static byte[] LengthPrefixed(byte[] value)
        {
            return new[] { (byte)value.Length }.Concat(value).ToArray();
        }

        /// <summary>
        /// The secret as a key whose counter is the time in seconds, so that frames never repeat one.
        /// </summary>
        private static IKey CreateKey(byte[] secret)
        {
            IKey key = new PlantKey { Type = KeyType.Master, Secret = Convert.ToBase64String(secret) };
            key.Counter = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return key;
        }
    }
}
