// Event arguments, results and modes of the Bluetooth service and its devices.
using System;

namespace GarlaVia.Mobile
{
    /// <summary>
    /// The modes combine as flags. Disabled is 0, meaning no mode bit is set.
    /// </summary>
    [Flags]
    public enum BluetoothServiceLeScanMode
    {
        Disabled = 0,
        Repeater = 0x01,
        Command = 0x02,
        Noise = 0x04,
        Balanced = 0x08,
        /// <summary>
        /// LowLatency is 0x13. It carries the Repeater and Command bits as well, so a
        /// HasFlag(Repeater) test is true for it.
        /// </summary>
        LowLatency = 0x10 | Repeater | Command,
        ForceScan = 0x20,
        ScanBackground = 0x40,
        ScanForeground = 0x80,
        ScanForPairing = 0x100,
    }

    /// <summary>
    /// Only two outcomes exist: a result is either Success or OtherError.
    /// </summary>
    public enum BluetoothDeviceOperationStatus
    {
        Success,
        OtherError,
    }

    /// <summary>
    /// Pairs an outcome with the characteristic it concerns and the data that goes with it.
    /// </summary>
    public class BluetoothDeviceOperationResult
    {
        public BluetoothDeviceOperationResult(Guid characteristic, BluetoothDeviceOperationStatus status, byte[] data)
        {
            this.Characteristic = characteristic;
            this.Status = status;
            this.Data = data;
        }

        public Guid Characteristic { get; }

        public BluetoothDeviceOperationStatus Status { get; }

        public byte[] Data { get; }
    }

    public class ScanResultEventArgs : EventArgs
    {
        public ScanResultEventArgs(object result, ScanDevice device)
        {
            this.Result = result;
            this.Device = device;
        }

        /// <summary>
        /// The platform's own scan result.
        /// </summary>
        public object Result { get; }

        public ScanDevice Device { get; }
    }

    public class BluetoothServiceStateChangedEventArgs : EventArgs
    {
        public BluetoothServiceStateChangedEventArgs(bool isEnabled)
        {
            this.IsEnabled = isEnabled;
        }

        public bool IsEnabled { get; }
    }

    public class DisconnectEventArgs : EventArgs
    {
        public DisconnectEventArgs(bool isRequested)
        {
            this.IsRequested = isRequested;
        }

        public bool IsRequested { get; }
    }

    /// <summary>
    /// Percentage is a plain int, and no range is enforced here.
    /// </summary>
    public class ProgressState
    {
        public string Key { get; set; }

        public int Percentage { get; set; }

        public string State { get; set; }
    }
}
