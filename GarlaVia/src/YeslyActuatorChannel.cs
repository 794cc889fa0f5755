// The Yesly actuators' own GATT jobs: configuration, slave keys, scenarios and buttons.
using System;
using System.Linq;
using System.Threading.Tasks;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    /// <summary>
    /// Slave-key, scenario and button writes pass null as the key store. Only WriteConfiguration
    /// hands one on to WriteFrame.
    /// </summary>
    public abstract class YeslyActuatorChannel : YeslyDeviceChannel, IDeviceChannelBase
    {
        /// <summary>
        /// Signed [index, secret].
        /// </summary>
        public static readonly Guid SlaveKeyCharacteristic = new Guid("9d4e0005-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// Signed [index] to clear, [index, channel 1 value, channel 2 value, secret] to set (0xFF: channel left out).
        /// </summary>
        public static readonly Guid ScenarioCharacteristic = new Guid("9d4e0006-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// Signed [channel, index] to clear, [channel, index, button, flags (1 virtual, 2 scenario), scenario index, secret] to set.
        /// </summary>
        public static readonly Guid ButtonCharacteristic = new Guid("9d4e0007-6c2b-4e0f-9a51-7b3f2c8e1d00");

        protected YeslyActuatorChannel(IBluetoothService bluetoothService, ILogger logger)
            : base(bluetoothService, logger)
        {
        }

        /// <summary>
        /// Reads the configuration frame without a master key. A null payload yields an empty
        /// YeslyDeviceData with both functions 0.
        /// </summary>
        public async Task<YeslyDeviceData> ReadConfiguration(IBluetoothDevice device)
        {
            var payload = await this.ReadFrame(device, ConfigurationCharacteristic);
            if (payload == null)
                return new YeslyDeviceData();

            // Throws InvalidDataException when the payload is not exactly three bytes or its type
            // code does not match the scanned tag.
            var (ch1Function, ch2Function) = YeslyDeviceData.FromBytes(device.ScanDevice.Tag, payload);
            return new YeslyDeviceData { Ch1Function = ch1Function, Ch2Function = ch2Function };
        }

        public Task<bool> WriteConfiguration(IBluetoothDevice device, YeslyDeviceData configuration, IKey masterKey, IKeyStore keyStore)
        {
            // The bytes are [type code of the scanned tag, channel 1 function, channel 2
            // function].
            return this.WriteConfiguration(device,
                YeslyDeviceData.ToBytes(device.ScanDevice.Tag, configuration.Ch1Function, configuration.Ch2Function), masterKey, keyStore);
        }

        public Task<bool> SendSlaveKey(IBluetoothDevice device, IKey masterKey, IKey slaveKey, int index)
        {
            // The index is cast to one byte, so index 256 would be sent as 0. The slave key's
            // secret follows the index.
            return this.WriteFrame(device, SlaveKeyCharacteristic, masterKey, null, new[] { (byte)index }.Concat(slaveKey.Secret).ToArray());
        }

        public Task<bool> ClearScenario(IBluetoothDevice device, IKey masterKey, int index)
        {
            return this.WriteFrame(device, ScenarioCharacteristic, masterKey, null, new[] { (byte)index });
        }

        public Task<bool> AssociateScenario(IBluetoothDevice device, IKey masterKey, byte[] secret, int index, int channel1, int channel2)
        {
            // Channel values pass as given; 255 (PlantScenario.NoChannel) marks a channel the
            // scenario leaves out.
            return this.WriteFrame(device, ScenarioCharacteristic, masterKey, null,
                new[] { (byte)index, (byte)channel1, (byte)channel2 }.Concat(secret).ToArray());
        }

        public Task<bool> ClearEnocean(IBluetoothDevice device, IKey masterKey, int channel, int index)
        {
            // Clearing sends only [channel, index], the short form that the button characteristic
            // takes as a clear.
            return this.WriteFrame(device, ButtonCharacteristic, masterKey, null, new[] { (byte)channel, (byte)index });
        }

        public Task<bool> AssociateEnoceanButton(IBluetoothDevice device, IKey masterKey, byte[] secret, int channel, int button, int index,
            bool isVirtual, bool isScenario, int scenarioIndex)
        {
            // Bit 1 marks a virtual button and bit 2 a scenario button; with both set, the flags
            // byte is 3.
            var flags = (isVirtual ? 1 : 0) | (isScenario ? 2 : 0);
            // For example, channel 1, index 4, button 2, scenario only and scenario index 7 give
            // [1, 4, 2, 2, 7] followed by the secret.
            return this.WriteFrame(device, ButtonCharacteristic, masterKey, null,
                new[] { (byte)channel, (byte)index, (byte)button, (byte)flags, (byte)scenarioIndex }.Concat(secret).ToArray());
        }
    }
}
