// Stand-in for the Android host (no Android workload or emulator here): a Bluetooth LE radio with no peripherals in range yet.
// Scans find nothing, adverts start and report success, connections fail; all callbacks are posted on the main looper.
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Bluetooth.LE;

namespace Android.Bluetooth
{
    public enum GattStatus { Success = 0, Failure = 257 }
    public enum ProfileState { Disconnected = 0, Connected = 2 }
    public enum ProfileType { Gatt = 7 }
    public enum BluetoothTransports { Le = 2 }
    public enum State { Off = 10, On = 12 }

    public sealed class BluetoothManager : Java.Lang.Object
    {
        internal static readonly BluetoothManager Instance = new BluetoothManager();
        public BluetoothAdapter Adapter { get; } = new BluetoothAdapter();
        public IList<BluetoothDevice> GetConnectedDevices(ProfileType profile) => new List<BluetoothDevice>();
    }

    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";
        public const string ExtraState = "android.bluetooth.adapter.extra.STATE";

        public bool IsEnabled => true;
        public bool Enable() => true;
        public bool CancelDiscovery() => true;
        public BluetoothDevice GetRemoteDevice(string address) => new BluetoothDevice(address, null);
        public BluetoothLeScanner BluetoothLeScanner { get; } = new BluetoothLeScanner();
        public BluetoothLeAdvertiser BluetoothLeAdvertiser { get; } = new BluetoothLeAdvertiser();
    }

    public sealed class BluetoothDevice : Java.Lang.Object
    {
        internal BluetoothDevice(string address, string name) { Address = address; Name = name; }
        public string Address { get; }
        public string Name { get; }

        public BluetoothGatt ConnectGatt(Context context, bool autoConnect, BluetoothGattCallback callback, BluetoothTransports transport)
        {
            var gatt = new BluetoothGatt(this);
            Looper.MainLooper.Post(() => callback.OnConnectionStateChange(gatt, GattStatus.Failure, ProfileState.Disconnected));
            return gatt;
        }
    }

    public sealed class BluetoothGatt : Java.Lang.Object
    {
        internal BluetoothGatt(BluetoothDevice device) { Device = device; }
        public BluetoothDevice Device { get; }
        public IList<BluetoothGattService> Services { get; } = new List<BluetoothGattService>();
        public bool Connect() => false;
        public void Disconnect() { }
        public void Close() { }
        public bool DiscoverServices() => false;
        public bool ReadCharacteristic(BluetoothGattCharacteristic characteristic) => false;
        public bool WriteCharacteristic(BluetoothGattCharacteristic characteristic) => false;
    }

    public sealed class BluetoothGattService : Java.Lang.Object
    {
        public Java.Util.UUID Uuid { get; }
        public BluetoothGattCharacteristic GetCharacteristic(Java.Util.UUID uuid) => null;
    }

    public sealed class BluetoothGattCharacteristic : Java.Lang.Object
    {
        private byte[] value;
        public Java.Util.UUID Uuid { get; }
        public byte[] GetValue() => value;
        public bool SetValue(byte[] value) { this.value = value; return true; }
    }

    public abstract class BluetoothGattCallback : Java.Lang.Object
    {
        public virtual void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState) { }
        public virtual void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status) { }
        public virtual void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status) { }
        public virtual void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status) { }
        public virtual void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic) { }
        public virtual void OnMtuChanged(BluetoothGatt gatt, int mtu, GattStatus status) { }
    }
}

namespace Android.Bluetooth.LE
{
    public enum ScanMode { LowPower = 0, Balanced = 1, LowLatency = 2 }
    public enum ScanCallbackType { AllMatches = 1 }
    public enum ScanFailure { InternalError = 3 }
    public enum AdvertiseMode { LowLatency = 2 }
    public enum AdvertiseTx { High = 3 }
    public enum AdvertiseFailure { InternalError = 4 }

    public sealed class ScanFilter : Java.Lang.Object { }

    public sealed class BluetoothLeScanner : Java.Lang.Object
    {
        public void StartScan(IList<ScanFilter> filters, ScanSettings settings, ScanCallback callback) { }
        public void StopScan(ScanCallback callback) { }
        public void FlushPendingScanResults(ScanCallback callback) { }
    }

    public sealed class ScanSettings : Java.Lang.Object
    {
        public ScanMode ScanMode { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly ScanSettings settings = new ScanSettings();
            public Builder SetScanMode(ScanMode mode) { settings.ScanMode = mode; return this; }
            public ScanSettings Build() => settings;
        }
    }

    public abstract class ScanCallback : Java.Lang.Object
    {
        public virtual void OnScanResult(ScanCallbackType callbackType, ScanResult result) { }
        public virtual void OnScanFailed(ScanFailure errorCode) { }
    }

    public sealed class ScanResult : Java.Lang.Object
    {
        public BluetoothDevice Device { get; }
        public ScanRecord ScanRecord { get; }
    }

    public sealed class ScanRecord : Java.Lang.Object
    {
        private readonly Dictionary<int, byte[]> manufacturerData = new Dictionary<int, byte[]>();
        private byte[] bytes;
        public IList<ParcelUuid> ServiceUuids { get; }
        public string DeviceName { get; }
        public byte[] GetManufacturerSpecificData(int manufacturerId) => manufacturerData.TryGetValue(manufacturerId, out var data) ? data : null;
        public byte[] GetBytes() => bytes;
    }

    public sealed class BluetoothLeAdvertiser : Java.Lang.Object
    {
        public void StartAdvertising(AdvertiseSettings settings, AdvertiseData advertiseData, AdvertiseCallback callback) =>
            Looper.MainLooper.Post(() => callback.OnStartSuccess(settings));

        public void StopAdvertising(AdvertiseCallback callback) { }
    }

    public sealed class AdvertiseData : Java.Lang.Object
    {
        internal readonly Dictionary<int, byte[]> ManufacturerData = new Dictionary<int, byte[]>();

        public sealed class Builder : Java.Lang.Object
        {
            private readonly AdvertiseData data = new AdvertiseData();
            public Builder SetIncludeDeviceName(bool include) => this;
            public Builder SetIncludeTxPowerLevel(bool include) => this;
            public Builder AddManufacturerData(int manufacturerId, byte[] manufacturerSpecificData) { data.ManufacturerData[manufacturerId] = manufacturerSpecificData; return this; }
            public AdvertiseData Build() => data;
        }
    }

    public sealed class AdvertiseSettings : Java.Lang.Object
    {
        public sealed class Builder : Java.Lang.Object
        {
            public Builder SetAdvertiseMode(AdvertiseMode mode) => this;
            public Builder SetTxPowerLevel(AdvertiseTx level) => this;
            public Builder SetConnectable(bool connectable) => this;
            public Builder SetTimeout(int timeoutMillis) => this;
            public AdvertiseSettings Build() => new AdvertiseSettings();
        }
    }

    public abstract class AdvertiseCallback : Java.Lang.Object
    {
        public virtual void OnStartSuccess(AdvertiseSettings settingsInEffect) { }
        public virtual void OnStartFailure(AdvertiseFailure errorCode) { }
    }
}
