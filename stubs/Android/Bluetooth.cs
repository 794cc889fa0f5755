// Stand-in for the Android host (no Android workload or emulator here): a Bluetooth LE radio whose air holds the stand-in
// peripherals plugged into StandInRadio (devices are not rebuilt here). Scans report their adverts, GATT connections reach
// them, and the phone's adverts go to them and are kept; all callbacks are posted on the main looper as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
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

    // A peripheral in the stand-in radio's air.
    public interface IStandInPeripheral
    {
        string Address { get; }

        // The manufacturer data it advertises now; null while it is silent.
        (int ManufacturerId, byte[] Data)? Advert { get; }

        // Its GATT services and their characteristics.
        IReadOnlyDictionary<Guid, Guid[]> Services { get; }

        GattStatus Read(Guid characteristic, out byte[] value);

        GattStatus Write(Guid characteristic, byte[] value);

        // An advert the phone sent.
        void Received(int manufacturerId, byte[] data);
    }

    // The air: the peripherals in range, the scans listening (each hears every advert twice a second), the adverts the phone sent.
    public static class StandInRadio
    {
        private static readonly List<IStandInPeripheral> peripherals = new List<IStandInPeripheral>();
        private static readonly List<ScanCallback> scans = new List<ScanCallback>();
        private static readonly List<(int ManufacturerId, byte[] Data)> sent = new List<(int, byte[])>();
        internal static readonly List<BluetoothGatt> Connected = new List<BluetoothGatt>();
        private static readonly Timer timer = new Timer(_ => { foreach (var p in Peripherals) Advertise(p); }, null, 500, 500);

        public static IStandInPeripheral[] Peripherals { get { lock (peripherals) return peripherals.ToArray(); } }

        public static (int ManufacturerId, byte[] Data)[] SentAdverts { get { lock (sent) return sent.ToArray(); } }

        public static void Add(IStandInPeripheral peripheral) { lock (peripherals) peripherals.Add(peripheral); }

        public static void Clear()
        {
            lock (peripherals) peripherals.Clear();
            lock (sent) sent.Clear();
        }

        // Sends the peripheral's advert now to every scan.
        public static void Advertise(IStandInPeripheral peripheral)
        {
            var advert = peripheral.Advert;
            if (advert == null)
                return;

            var (id, data) = advert.Value;
            var device = new BluetoothDevice(peripheral.Address, null);
            var bytes = new byte[] { (byte)(data.Length + 3), 0xFF, (byte)id, (byte)(id >> 8) }.Concat(data).ToArray();
            lock (scans)
            {
                foreach (var scan in scans)
                    Looper.MainLooper.Post(() => scan.OnScanResult(ScanCallbackType.AllMatches, new ScanResult(device, new ScanRecord(id, data, bytes))));
            }
        }

        internal static IStandInPeripheral Find(string address) => Peripherals.FirstOrDefault(p => string.Equals(p.Address, address, StringComparison.OrdinalIgnoreCase));

        internal static void Scan(ScanCallback callback, bool start)
        {
            lock (scans)
            {
                scans.Remove(callback);
                if (start)
                    scans.Add(callback);
            }
        }

        internal static void Send(int manufacturerId, byte[] data)
        {
            lock (sent) sent.Add((manufacturerId, data));
            foreach (var peripheral in Peripherals)
                peripheral.Received(manufacturerId, data);
        }
    }

    public sealed class BluetoothManager : Java.Lang.Object
    {
        internal static readonly BluetoothManager Instance = new BluetoothManager();
        public BluetoothAdapter Adapter { get; } = new BluetoothAdapter();

        public IList<BluetoothDevice> GetConnectedDevices(ProfileType profile)
        {
            // The profile argument is ignored here; Android accepts only the GATT profiles and
            // throws for any other.
            lock (StandInRadio.Connected) return StandInRadio.Connected.Select(g => g.Device).ToList();
        }
    }

    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";
        public const string ExtraState = "android.bluetooth.adapter.extra.STATE";

        /// <summary>
        /// The adapter is always on here; on Android IsEnabled reflects the radio's state, and
        /// Enable can fail or wait for the user.
        /// </summary>
        public bool IsEnabled => true;
        public bool Enable() => true;
        public bool CancelDiscovery() => true;
        /// <summary>
        /// Any string gives a device here; Android throws IllegalArgumentException for an address
        /// that is not a valid Bluetooth address.
        /// </summary>
        public BluetoothDevice GetRemoteDevice(string address) => new BluetoothDevice(address, null);
        public BluetoothLeScanner BluetoothLeScanner { get; } = new BluetoothLeScanner();
        public BluetoothLeAdvertiser BluetoothLeAdvertiser { get; } = new BluetoothLeAdvertiser();
    }

    public sealed class BluetoothDevice : Java.Lang.Object
    {
        internal BluetoothDevice(string address, string name) { Address = address; Name = name; }
        public string Address { get; }
        public string Name { get; }

        /// <summary>
        /// Here autoConnect and transport are ignored and the context is unused.
        /// </summary>
        public BluetoothGatt ConnectGatt(Context context, bool autoConnect, BluetoothGattCallback callback, BluetoothTransports transport)
        {
            var gatt = new BluetoothGatt(this, StandInRadio.Find(Address), callback);
            gatt.Connect();
            return gatt;
        }
    }

    public sealed class BluetoothGatt : Java.Lang.Object
    {
        private readonly IStandInPeripheral peripheral;
        private readonly BluetoothGattCallback callback;

        internal BluetoothGatt(BluetoothDevice device, IStandInPeripheral peripheral, BluetoothGattCallback callback)
        {
            Device = device;
            this.peripheral = peripheral;
            this.callback = callback;
        }

        public BluetoothDevice Device { get; }
        public IList<BluetoothGattService> Services { get; } = new List<BluetoothGattService>();

        private bool IsConnected { get { lock (StandInRadio.Connected) return StandInRadio.Connected.Contains(this); } }

        // An unknown address fails as a connection that times out does.
        public bool Connect()
        {
            if (peripheral != null && !IsConnected)
                lock (StandInRadio.Connected) StandInRadio.Connected.Add(this);
            // As a real link, it is up a moment after it was asked for.
            System.Threading.Tasks.Task.Delay(20).ContinueWith(_ => Looper.MainLooper.Post(() => callback.OnConnectionStateChange(this,
                peripheral != null ? GattStatus.Success : GattStatus.Failure, peripheral != null ? ProfileState.Connected : ProfileState.Disconnected)));
            return true;
        }

        public void Disconnect()
        {
            bool removed;
            lock (StandInRadio.Connected) removed = StandInRadio.Connected.Remove(this);
            if (removed)
                Looper.MainLooper.Post(() => callback.OnConnectionStateChange(this, GattStatus.Success, ProfileState.Disconnected));
        }

        /// <summary>
        /// Does nothing here, so the link stays in the connected list and callbacks may still
        /// arrive; on Android, Close releases the client and no further callbacks come.
        /// </summary>
        public void Close() { }

        public bool DiscoverServices()
        {
            if (!IsConnected)
                return false;
            Looper.MainLooper.Post(() =>
            {
                Services.Clear();
                foreach (var service in peripheral.Services)
                    Services.Add(new BluetoothGattService(service.Key, service.Value));
                callback.OnServicesDiscovered(this, GattStatus.Success);
            });
            return true;
        }

        public bool ReadCharacteristic(BluetoothGattCharacteristic characteristic)
        {
            if (characteristic == null || !IsConnected)
                return false;
            Looper.MainLooper.Post(() =>
            {
                var status = peripheral.Read(characteristic.Guid, out var value);
                characteristic.SetValue(value);
                callback.OnCharacteristicRead(this, characteristic, status);
            });
            return true;
        }

        public bool WriteCharacteristic(BluetoothGattCharacteristic characteristic)
        {
            if (characteristic == null || !IsConnected)
                return false;
            var value = characteristic.GetValue();
            Looper.MainLooper.Post(() => callback.OnCharacteristicWrite(this, characteristic, peripheral.Write(characteristic.Guid, value)));
            return true;
        }
    }

    public sealed class BluetoothGattService : Java.Lang.Object
    {
        private readonly BluetoothGattCharacteristic[] characteristics;

        internal BluetoothGattService(Guid uuid, Guid[] characteristics)
        {
            Uuid = Java.Util.UUID.FromString(uuid.ToString());
            this.characteristics = characteristics.Select(c => new BluetoothGattCharacteristic(c)).ToArray();
        }

        public Java.Util.UUID Uuid { get; }
        public BluetoothGattCharacteristic GetCharacteristic(Java.Util.UUID uuid) => characteristics.FirstOrDefault(c => c.Uuid.Equals(uuid));
    }

    public sealed class BluetoothGattCharacteristic : Java.Lang.Object
    {
        private byte[] value;
        internal BluetoothGattCharacteristic(Guid uuid) { Guid = uuid; Uuid = Java.Util.UUID.FromString(uuid.ToString()); }
        internal Guid Guid { get; }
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
        /// <summary>
        /// Filters and settings are ignored here, so every advert reaches each scan; Android
        /// delivers only the results that match the filters.
        /// </summary>
        public void StartScan(IList<ScanFilter> filters, ScanSettings settings, ScanCallback callback) => StandInRadio.Scan(callback, true);
        public void StopScan(ScanCallback callback) => StandInRadio.Scan(callback, false);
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
        internal ScanResult(BluetoothDevice device, ScanRecord scanRecord) { Device = device; ScanRecord = scanRecord; }
        public BluetoothDevice Device { get; }
        public ScanRecord ScanRecord { get; }
    }

    public sealed class ScanRecord : Java.Lang.Object
    {
        private readonly Dictionary<int, byte[]> manufacturerData = new Dictionary<int, byte[]>();
        private readonly byte[] bytes;
        internal ScanRecord(int manufacturerId, byte[] data, byte[] bytes) { manufacturerData[manufacturerId] = data; this.bytes = bytes; }
        /// <summary>
        /// ServiceUuids and DeviceName are never set and stay null here; Android parses them from
        /// the advert's bytes.
        /// </summary>
        public IList<ParcelUuid> ServiceUuids { get; }
        public string DeviceName { get; }
        public byte[] GetManufacturerSpecificData(int manufacturerId) => manufacturerData.TryGetValue(manufacturerId, out var data) ? data : null;
        public byte[] GetBytes() => bytes;
    }

    public sealed class BluetoothLeAdvertiser : Java.Lang.Object
    {
        /// <summary>
        /// Each manufacturer entry is sent once to the peripherals here, whereas Android keeps
        /// broadcasting until StopAdvertising or the timeout; the settings, device-name and
        /// TX-power choices have no effect.
        /// </summary>
        public void StartAdvertising(AdvertiseSettings settings, AdvertiseData advertiseData, AdvertiseCallback callback) =>
            Looper.MainLooper.Post(() =>
            {
                foreach (var data in advertiseData.ManufacturerData)
                    StandInRadio.Send(data.Key, data.Value);
                callback.OnStartSuccess(settings);
            });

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
