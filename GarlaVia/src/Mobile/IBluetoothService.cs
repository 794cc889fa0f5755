// The phone's Bluetooth LE radio as the app uses it: scanning, advertising, awaking and connecting devices.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace GarlaVia.Mobile
{
    public interface IBluetoothService
    {
        event EventHandler<ScanResultEventArgs> ScanResultReceived;

        event EventHandler<BluetoothServiceStateChangedEventArgs> StateChanged;

        bool IsEnabled();

        Task<bool> EnableBluetooth();

        bool EnableLeScan(BluetoothServiceLeScanMode mode);

        Task<bool> DisableLeScan(int delayMs = 0);

        Task<bool> SendAdvertise(byte[] payload, int timeoutMilliseconds);

        /// <summary>
        /// Advertises an awake request for one device (its address) or for a broadcast group (priority).
        /// </summary>
        Task SendAwake(string address, byte? priority, byte threshold, int scanPeriodMillis, int timeoutMillis, CancellationToken cancellationToken);

        Task<IBluetoothDevice> Connect(ScanDevice scanDevice);

        bool IsConnected(string address, out IBluetoothDevice device);

        Task DisconnectAll();
    }
}
