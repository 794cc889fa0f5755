// What the app does with Yesly devices over GATT.
using System;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia.Mobile;

namespace GarlaVia
{
    /// <summary>
    /// Implemented by YeslyDeviceChannel. Each Task&lt;bool&gt; reports whether the device
    /// operation succeeded.
    /// </summary>
    public interface IYeslyChannelBase
    {
        /// <summary>
        /// Raised by UpdateFirmware with each progress value that the firmware send reports.
        /// </summary>
        event EventHandler<FirmwareUpdateProgressEventArgs> FirmwareUpdateProgress;

        Task<IBluetoothDevice> AwakeAndConnect(string address, bool reset, CancellationToken cancellationToken);

        /// <summary>
        /// Writes a random 8-byte challenge signed under the master key. It succeeds only if the
        /// answer read back matches the challenge byte for byte.
        /// </summary>
        Task<bool> CheckMasterKey(IBluetoothDevice device, IKey masterKey, IKeyStore keyStore);

        Task<bool> UpdateFirmware(IBluetoothDevice device, IKey masterKey, byte[] firmware);
    }

    public interface IDeviceChannelBase : IYeslyChannelBase
    {
        event EventHandler<MasterKeyWrittenEventArgs> MasterKeyWritten;

        /// <summary>
        /// The task source is completed with the write result before the challenge check runs, so a
        /// caller can react as soon as the device has taken the key.
        /// </summary>
        Task<bool> SendMasterKey(IBluetoothDevice device, IKey masterKey, TaskCompletionSource<bool> masterKeyWritten);

        Task<bool> ClearMasterKey(IBluetoothDevice device, IKey masterKey);

        Task<bool> SendSlaveKey(IBluetoothDevice device, IKey masterKey, IKey slaveKey, int index);

        Task<YeslyDeviceData> ReadConfiguration(IBluetoothDevice device);

        Task<bool> WriteConfiguration(IBluetoothDevice device, YeslyDeviceData configuration, IKey masterKey, IKeyStore keyStore);

        Task<bool> ClearScenario(IBluetoothDevice device, IKey masterKey, int index);

        /// <summary>
        /// Index and channel values are cast to single bytes. A channel value of 255
        /// (PlantScenario.NoChannel) leaves that channel out.
        /// </summary>
        Task<bool> AssociateScenario(IBluetoothDevice device, IKey masterKey, byte[] secret, int index, int channel1, int channel2);

        Task<bool> ClearEnocean(IBluetoothDevice device, IKey masterKey, int channel, int index);

        Task<bool> AssociateEnoceanButton(IBluetoothDevice device, IKey masterKey, byte[] secret, int channel, int button, int index,
            bool isVirtual, bool isScenario, int scenarioIndex);
    }
}
