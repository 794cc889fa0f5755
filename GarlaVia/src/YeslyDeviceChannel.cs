// What all Yesly devices share over GATT: the master key, the configuration frame and the firmware.
// Characteristics (in each kind's own service): see the constants.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    public abstract class YeslyDeviceChannel : DeviceChannel, IYeslyChannelBase
    {
        /// <summary>
        /// Signed configuration frame; read back as written.
        /// </summary>
        public static readonly Guid ConfigurationCharacteristic = new Guid("9d4e0001-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// The plain master key while the device's button is held; a signed empty frame clears it.
        /// </summary>
        public static readonly Guid MasterKeyCharacteristic = new Guid("9d4e0002-6c2b-4e0f-9a51-7b3f2c8e1d00");

        /// <summary>
        /// A signed challenge; the device answers it signed under its master key.
        /// </summary>
        public static readonly Guid AuthenticationCharacteristic = new Guid("9d4e0003-6c2b-4e0f-9a51-7b3f2c8e1d00");

        public static readonly Guid FirmwareCharacteristic = new Guid("9d4e0004-6c2b-4e0f-9a51-7b3f2c8e1d00");

        protected YeslyDeviceChannel(IBluetoothService bluetoothService, ILogger logger)
            : base(bluetoothService, logger)
        {
        }

        public event EventHandler<MasterKeyWrittenEventArgs> MasterKeyWritten;

        public event EventHandler<FirmwareUpdateProgressEventArgs> FirmwareUpdateProgress;

        public async Task<bool> CheckMasterKey(IBluetoothDevice device, IKey masterKey, IKeyStore keyStore)
        {
            var challenge = RandomNumberGenerator.GetBytes(8);
            if (!await this.WriteFrame(device, AuthenticationCharacteristic, masterKey, keyStore, challenge))
                return false;

            var answer = await this.ReadFrame(device, AuthenticationCharacteristic, masterKey);
            return answer != null && answer.SequenceEqual(challenge);
        }

        /// <summary>
        /// Writes the master key (completing masterKeyWritten with whether the device took it), then checks it.
        /// </summary>
        public async Task<bool> SendMasterKey(IBluetoothDevice device, IKey masterKey, TaskCompletionSource<bool> masterKeyWritten)
        {
            var written = await this.Write(device, MasterKeyCharacteristic, masterKey.Secret);
            masterKeyWritten.TrySetResult(written);
            if (!written)
                return false;

            this.MasterKeyWritten?.Invoke(this, new MasterKeyWrittenEventArgs());
            return await this.CheckMasterKey(device, masterKey, null);
        }

        public Task<bool> ClearMasterKey(IBluetoothDevice device, IKey masterKey)
        {
            return this.WriteFrame(device, MasterKeyCharacteristic, masterKey, null, Array.Empty<byte>());
        }

        public Task<bool> UpdateFirmware(IBluetoothDevice device, IKey masterKey, byte[] firmware)
        {
            return this.SendFirmware(device, FirmwareCharacteristic, masterKey, Array.Empty<byte>(), firmware,
                x => this.FirmwareUpdateProgress?.Invoke(this, new FirmwareUpdateProgressEventArgs { Progress = x }));
        }

        protected Task<bool> WriteConfiguration(IBluetoothDevice device, byte[] configuration, IKey masterKey, IKeyStore keyStore)
        {
            return this.WriteFrame(device, ConfigurationCharacteristic, masterKey, keyStore, configuration);
        }
    }
}
