// A connected GATT peripheral.
using System;
using System.Threading.Tasks;

namespace GarlaVia.Mobile
{
    /// <summary>
    /// YeslyActuatorChannel reads the tag from ScanDevice to build and check configuration bytes.
    /// </summary>
    public interface IBluetoothDevice
    {
        ScanDevice ScanDevice { get; }

        bool IsConnected { get; }

        event EventHandler<DisconnectEventArgs> Disconnected;

        void SetDefaultService(Guid service);

        /// <summary>
        /// The offset is a ushort, so a read can start at most 65535 bytes in.
        /// </summary>
        Task<BluetoothDeviceOperationResult> ReadCharacteristic(Guid characteristic, Guid? service = null, ushort offset = 0);

        Task<BluetoothDeviceOperationResult> WriteCharacteristic(Guid characteristic, byte[] data, bool isStreamWrite, Guid? service = null);

        Task Disconnect();
    }
}
