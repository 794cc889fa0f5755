/*
 * Runs as a bindable Android service that wraps the platform Bluetooth LE APIs: it runs LE scans,
 * sorts each advertisement into tagged, repeater, command or noise results, sends one-shot
 * manufacturer advertisements, and keeps one GATT connection per remote device. A client binds,
 * calls Initialize, then EnableLeScan, Connect, ReadCharacteristic and WriteCharacteristic. Scan
 * results come back as ScanResultReceived events posted to the main looper. Connection, discovery,
 * read/write and adapter-state updates go out as package-scoped broadcast intents whose actions
 * MakeIntentFilter collects. Open connections sit in a dictionary keyed by uppercased hardware
 * address, which both the public methods and GattCallback read and change.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Android.Content;
using Android.OS;
using Android.Util;
using GarlaVia.Mobile;
using Java.Util;

namespace GarlaVia.Android
{
	/// <summary>
	/// The attribute registers the class as an Android service so clients can bind to it; its state
	/// lives in the instance and is torn down in OnDestroy.
	/// </summary>
	[Service]
    public class BluetoothService : Service
    {
		#region Static helper methods
		//
		// https://developer.android.com/guide/topics/connectivity/bluetooth-le.html
		//

		private const string Tag = "GarlaVia";

		/// <summary>
		/// A disconnect reporting this status makes GattCallback retry the connection instead of
		/// dropping it, up to five times per device.
		/// </summary>
		private const int GattError = 133;

		/// <summary>
		/// These action strings are sent by BroadcastUpdate; a receiver only gets the ones listed
		/// in MakeIntentFilter, so a new action has to be added there too.
		/// </summary>
		public const string ActionBluetoothEnabled = "com.zentavik.Toolbox.Gatt.BluetoothEnabled";
		public const string ActionBluetoothDisabled = "com.zentavik.Toolbox.Gatt.BluetoothDisabled";
		public const string ActionGattConnected = "com.zentavik.Toolbox.Gatt.Connected";
		public const string ActionGattDisconnected = "com.zentavik.Toolbox.Gatt.Disconnected";
		public const string ActionGattServicesDiscovered = "com.zentavik.Toolbox.Gatt.ServicesDiscovered";
        public const string ActionDataWritten = "com.zentavik.Toolbox.Gatt.DataWritten";
		public const string ActionDataAvaiable = "com.zentavik.Toolbox.Gatt.DataAvailable";

		/**
         * Intent filter handling the actions in this class.
         */
		public static IntentFilter MakeIntentFilter()
		{
			// Collects all seven actions, so one receiver registered with this filter gets every
			// update the service sends.
			var result = new IntentFilter();
			result.AddAction(ActionBluetoothEnabled);
			result.AddAction(ActionBluetoothDisabled);
			result.AddAction(ActionGattConnected);
			result.AddAction(ActionGattDisconnected);
			result.AddAction(ActionGattServicesDiscovered);
			result.AddAction(ActionDataAvaiable);
            result.AddAction(ActionDataWritten);
			return result;
		}
		#endregion

		#region Service implementation

		/// <summary>
		/// Connect, the characteristic methods, Disconnect and GattCallback all lock this
		/// dictionary itself before touching it, because connection callbacks change it while
		/// public calls read it.
		/// </summary>
		readonly Dictionary<string, GattWrapper> gattDevices = new Dictionary<string, GattWrapper>();

		/// <summary>
		/// Pairs a GATT handle with the number of reconnect attempts made after error-status
		/// disconnects; a successful connect resets the count to 0.
		/// </summary>
		class GattWrapper
		{
			public BluetoothGatt Gatt;
			public int ConnectionCount;
		}

		/// <summary>
		/// Created on the first bind and handed back on every later bind.
		/// </summary>
		BluetoothServiceBinder binder;
		BluetoothManager btManager;
		BluetoothAdapter btAdapter;
		BluetoothStateChangeReceiver btReceiver;
		LollipopScanCallback leScanCallback;
		/// <summary>
		/// Bit flags choosing which kinds of scan result pass the filter; the value Disabled also
		/// marks that the adapter-state receiver is not registered.
		/// </summary>
		BluetoothServiceLeScanMode leScanMode;
		GattCallback gattCallback;
		/// <summary>
		/// Handler on the main looper, used to raise scan events and to run GATT Close, Disconnect
		/// and Connect on the main thread.
		/// </summary>
		Handler mainLoopHandler;

		public bool IsInitialized { get; private set; }

		public bool IsScanning { get; private set; }

		/// <summary>
		/// Each property tests one flag of leScanMode; for example, mode Repeater|Command makes
		/// IncludeRepeater and IncludeCommands true and IncludeNoise false.
		/// </summary>
		public bool IncludeRepeater => (leScanMode & BluetoothServiceLeScanMode.Repeater) == BluetoothServiceLeScanMode.Repeater;
		public bool IncludeCommands => (leScanMode & BluetoothServiceLeScanMode.Command) == BluetoothServiceLeScanMode.Command;
        public bool IncludeNoise => (leScanMode & BluetoothServiceLeScanMode.Noise) == BluetoothServiceLeScanMode.Noise;

        /// <summary>
        /// Reads false before Initialize has fetched an adapter.
        /// </summary>
        public bool IsBluetoothEnabled => btAdapter?.IsEnabled ?? false;

		public override void OnCreate()
		{
			base.OnCreate();
            Log.Debug(Tag, "{0}: OnCreate()", this);
			// Has to exist before any scan result or GATT event is posted, since both go through
			// this handler.
			mainLoopHandler = new Handler(MainLooper);
		}

        public override IBinder OnBind(Intent intent)
        {
            Log.Debug(Tag, "{0}: OnBind({1})", this, intent);
			// Creates the binder lazily, so every bind gets the same instance.
			return binder ?? (binder = new BluetoothServiceBinder(this));
        }

        public override bool OnUnbind(Intent intent)
        {
            Log.Debug(Tag, "{0}: OnUnbind({1})", this, intent);
			return base.OnUnbind(intent);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Log.Debug(Tag, "{0}: OnDestroy()", this);
			// Stops scanning and closes the open GATT handles after the platform teardown.
			Destroy();
        }

        /// <summary>
        /// Returns at once when already initialized. Otherwise it fetches the system
        /// BluetoothManager and its adapter and creates the state receiver and callbacks. It
        /// returns false if any of that throws. The btManager null check stops a second call from
        /// replacing objects that already exist.
        /// </summary>
        public bool Initialize()
        {
            if (IsInitialized)
                return true;

            try
            {
                if (btManager == null)
                {
                    btManager = (BluetoothManager)GetSystemService(BluetoothService);
                    btAdapter = btManager.Adapter;
                    btReceiver = new BluetoothStateChangeReceiver(this);
                    leScanMode = BluetoothServiceLeScanMode.Disabled;
                    leScanCallback = new LollipopScanCallback(this);
                    gattCallback = new GattCallback(this);
                }
            }
            catch
            {
                return false;
            }

            IsInitialized = true;
            return true;
        }

        private void Destroy()
        {
            // Passing -1 still waits the 200 ms minimum enforced in DisableLeScan, because
            // Math.Max raises it; Wait blocks the caller until then.
            DisableLeScan(-1).Wait();

            btReceiver = null;
            leScanCallback = null;
            // Iterates over a copy of the values, so the dictionary is not enumerated while
            // callbacks change it.
            foreach (var w in gattDevices.Values.ToArray())
            {
                w.Gatt.Disconnect();
                w.Gatt.Close();
            }
            btAdapter?.CancelDiscovery();
            btAdapter = null;
            btManager = null;

            IsInitialized = false;
        }

        /// <summary>
        /// Handlers are invoked on the main thread, because the second OnScanResult posts the
        /// invocation through mainLoopHandler.
        /// </summary>
        public event EventHandler<ScanResultEventArgs> ScanResultReceived;

        /// <summary>
        /// Returns false before Initialize. The state receiver is registered only on the step from
        /// Disabled to enabled, so repeated calls don't register it twice. A repeated call just
        /// replaces the mode, and Scan(true) won't start a second scan while one runs.
        /// </summary>
        public bool EnableLeScan(BluetoothServiceLeScanMode mode)
        {
            if (!IsInitialized)
                return false;

            if (leScanMode == BluetoothServiceLeScanMode.Disabled)
            {
                Log.Debug(Tag, "{0}: EnableLeScan({1})", this, mode);
                RegisterReceiver(btReceiver, new IntentFilter(BluetoothAdapter.ActionStateChanged));
            }
            else
            {
                Log.Debug(Tag, "{0}: EnableLeScan({1}): already enabled", this, mode);
            }

            leScanMode = mode;
            return Scan(true);
        }

        public async Task<bool> DisableLeScan(int delayMs)
        {
            Log.Debug(Tag, "{0}: DisableScan({1}): scan mode = {2}", this, delayMs, leScanMode);

            // Set leScanMode to Disabled, then the other code won't re-enable Bluetooth after we turned it off.

            try
            {
                // Unregisters only when a receiver was registered, which EnableLeScan does exactly
                // when it leaves Disabled; a failure is logged and ignored so the scanner is still
                // stopped below.
                if (leScanMode != BluetoothServiceLeScanMode.Disabled && btReceiver != null)
                {
                    leScanMode = BluetoothServiceLeScanMode.Disabled;
                    UnregisterReceiver(btReceiver);
                }
            }
            catch (Exception ex)
            {
                Log.Warn(Tag, ex.ToString());
            }

            // The scan result is taken before the delay but returned after it, so callers always
            // wait at least 200 ms.
            var result = Scan(false);

			// Pause for at least 0.2 seconds -- this prevents ArgumentException on Android 5.0 emulator when
			// you close the app immediately after opening it without scanning
            await Task.Delay(Math.Max(delayMs, 200)).ConfigureAwait(false);

            return result;
        }

		/// <summary>
		/// Send bluetooth advertising once and wait until it's finished.
		/// </summary>
		public Task<bool> SendAdvertise(byte[] payload, int ms)
		{
			// The task completes with true once the advertisement has run for ms milliseconds. It
			// is canceled when there is no advertiser or the start fails, and faulted when
			// StartAdvertising throws. The payload travels as manufacturer-specific data with no
			// device name and no TX power.
			var adv = btAdapter?.BluetoothLeAdvertiser;
			TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

			if (adv != null)
			{
				var data = new AdvertiseData.Builder()
                    .SetIncludeDeviceName(false)
					.SetIncludeTxPowerLevel(false)
					.AddManufacturerData(BleDeviceSupport.TalvetorBluetoothManufacturerId, payload)
					.Build();

                Log.Debug(Tag, "{0}: SendAdvertise({1}, {2} ms)", this, BitUtils.EncodeHexString(payload, " "), ms);

				try
				{
					// A platform timeout of 0 means no timeout, so the advertisement runs until
					// SendAdvCallback's timer stops it.
					var settings = new AdvertiseSettings.Builder()
						.SetAdvertiseMode(AdvertiseMode.LowLatency)
						.SetTxPowerLevel(AdvertiseTx.High)
						.SetConnectable(false)
						.SetTimeout(0)
						.Build();

					adv.StartAdvertising(settings, data, new SendAdvCallback(this, ms, tcs));
				}
                catch (Exception ex)
				{
					Log.Warn(Tag, "{0}: SendAdvertise(): {1}", this, ex);
					tcs.SetException(ex);
				}
			}
            else
            {
                tcs.SetCanceled();
            }

			return tcs.Task;
		}

		/// <summary>
		/// Called from the advertise callback's timer; errors are only logged, so the caller's task
		/// still completes.
		/// </summary>
		void StopAdvertise(SendAdvCallback callback)
		{
			try
			{
				var adv = btAdapter?.BluetoothLeAdvertiser;
                if (adv != null)
				    adv.StopAdvertising(callback);
			}
			catch (Exception ex)
			{
				Log.Warn(Tag, "{0}: StopAdvertise(): {1}", this, ex);
			}
		}

        public Task SendAwake(string deviceAddress, byte? broadcastId, byte duration, int intervalMs, int timeoutMs, CancellationToken cancellationToken)
        {
            // Bytes 0 to 3 select the target, byte 4 carries the duration, and bytes 5 to 8 stay
            // zero. If the decoded address is six bytes b0..b5, bytes b2..b5 are copied to bytes
            // 0..3. Broadcast id 7 gives 07 FF FF FF. If both arguments are null, the target bytes
            // stay zero and deviceAddress takes precedence when both are set.
            byte[] payload = new byte[9];
            if (deviceAddress != null)
            {
                Array.Copy(BitUtils.DecodeHexString(deviceAddress, ":"), 2, payload, 0, 4);
            }
            else if (broadcastId != null)
            {
                payload[0] = broadcastId.Value;
                payload[1] = 0xFF;
                payload[2] = 0xFF;
                payload[3] = 0xFF;
            }
            payload[4] = duration;

            return new BluetoothAdvertiser(this, payload, intervalMs, timeoutMs).Start(600, cancellationToken);
        }

        /// <summary>
        /// One instance per SendAdvertise call. Its timer is created idle and armed only in
        /// OnStartSuccess, so the ms window counts from the confirmed start.
        /// </summary>
        private class SendAdvCallback : AdvertiseCallback
        {
            private readonly TaskCompletionSource<bool> tcs;
            private readonly BluetoothService parent;
            private readonly int ms;
            private readonly System.Threading.Timer timer;

            public SendAdvCallback(BluetoothService parent, int ms, TaskCompletionSource<bool> tcs)
            {
                this.tcs = tcs;
                this.parent = parent;
                this.ms = ms;
                // A timer built without a due time never fires until Change arms it.
                timer = new System.Threading.Timer(OnStop);
            }

            public override void OnStartSuccess(AdvertiseSettings settingsInEffect)
            {
                base.OnStartSuccess(settingsInEffect);
                timer.Change(TimeSpan.FromMilliseconds(ms), Timeout.InfiniteTimeSpan);
            }

            public override void OnStartFailure(AdvertiseFailure errorCode)
            {
                base.OnStartFailure(errorCode);
                timer.Dispose();
                // A failed start cancels the task; the platform error code is not passed on.
                tcs.SetCanceled();
            }

            /// <summary>
            /// Runs on a thread-pool thread when the window ends: it stops the advertiser with this
            /// same callback, frees the timer and completes the task with true.
            /// </summary>
            private void OnStop(object state)
            {
                parent.StopAdvertise(this);
                timer.Dispose();
                tcs.SetResult(true);
            }
        }

        /// <summary>
        /// Forwards each scan result to the service; scan failures are only logged, so IsScanning
        /// keeps its value.
        /// </summary>
        private class LollipopScanCallback : ScanCallback
        {
            private readonly BluetoothService service;

            public LollipopScanCallback(BluetoothService service)
            {
                this.service = service;
            }

			public override void OnScanResult(ScanCallbackType callbackType, ScanResult result)
            {
                service.OnScanResult(callbackType, result);
            }

			public override void OnScanFailed(ScanFailure errorCode)
            {
				Log.Warn(Tag, "{0}: OnScanFailed({1})", service, errorCode);
            }
        }

		bool Scan(bool enable)
		{
            // Returns false when no LE scanner is available, for instance while the adapter is off
            // or before Initialize has set btAdapter.
            if ((!IsInitialized && btAdapter == null) || btAdapter?.BluetoothLeScanner == null)
                return false;

			// Starts or stops the platform scan only when the state actually changes; a null
			// filter list lets every advertisement reach OnScanResult.
			if (enable && !IsScanning)
			{
				var settings = new ScanSettings.Builder()
					.SetScanMode(global::Android.Bluetooth.LE.ScanMode.Balanced)
					.Build();
				btAdapter.BluetoothLeScanner.StartScan(null, settings, leScanCallback);
			}

			if (!enable && IsScanning)
			{
				btAdapter.BluetoothLeScanner.StopScan(leScanCallback);
				btAdapter.BluetoothLeScanner.FlushPendingScanResults(leScanCallback);
			}

			IsScanning = enable;
			return true;
		}

		/// <summary>
		/// Sorts one advertisement into a tag and repeater, command and noise flags, then applies
		/// the leScanMode filter. Records with service UUIDs get a tag from the first UUID. Records
		/// without them are tried first under the first manufacturer id, needing at least 8 data
		/// bytes, then under the second, needing at least 9.
		/// </summary>
		void OnScanResult(ScanCallbackType callbackType, ScanResult result)
		{
			string tag = null;
			byte[] data = null;
            bool isRepeater = false, isCommand = false, isNoise = false;

			if (result.ScanRecord.ServiceUuids == null || result.ScanRecord.ServiceUuids.Count == 0)
			{
				data = result.ScanRecord.GetManufacturerSpecificData(BleDeviceSupport.TalvetorBluetoothManufacturerId);
				if (data != null && data.Length >= 8)
				{
                    tag = BleDeviceSupport.GetDeviceTag(BleDeviceSupport.TalvetorBluetoothManufacturerId, data, out isRepeater, out isCommand);
				}
                else
                {
                    data = result.ScanRecord.GetManufacturerSpecificData(BleDeviceSupport.EnoceanBluetoothManufacturerId);
                    if (data != null && data.Length >= 9)
                    {
                        tag = BleDeviceSupport.GetDeviceTag(BleDeviceSupport.EnoceanBluetoothManufacturerId, data, out isCommand, out bool isNoiseCmd);
                        // Under the second manufacturer id, a record counts as a repeater when its
                        // device name is "R", or when it has a tag and its address starts with the
                        // fixed prefix below.
                        isRepeater |= result.Device.Name == "R";
                        isRepeater |= tag != null && result.Device.Address.StartsWith("05:61:03", StringComparison.OrdinalIgnoreCase);
                        // Data without a recognised tag still yields a result, under a fixed
                        // fallback tag with the noise flag set.
                        if (tag == null)
                        {
                            // return tag for device having payload = 000205FB, but remember that it's a noise
                            tag = "ENOCEAN";
                            isNoise = true;
                        }
                        else
                        {
                            // return tag for device having non-empty payload, but remember that it's a command
                            isCommand = BleDeviceSupport.IsCommand(tag, data);
                        }
                    }
                }
			}
			else
			{
				tag = BleDeviceSupport.GetDeviceTag(Guid.Parse(result.ScanRecord.ServiceUuids[0].Uuid.ToString()));
			}

            // Untagged records carrying data under either manufacturer id count as commands, but
            // only when commands are wanted.
            if (tag == null && IncludeCommands)
		    {
                data = result.ScanRecord.GetManufacturerSpecificData(BleDeviceSupport.TalvetorBluetoothManufacturerId);
		        if (data != null)
		        {
                    isCommand = true;
		        }
		        else
		        {
                    data = result.ScanRecord.GetManufacturerSpecificData(BleDeviceSupport.EnoceanBluetoothManufacturerId);
                    if (data != null)
                    {
                        isCommand = true;
                    }
		        }
		    }

            // With noise wanted and no data found yet, the raw record bytes become the data and
            // the result is flagged as noise.
            if (!isCommand && IncludeNoise && data == null)
            {
                data = result.ScanRecord.GetBytes();
                isNoise = true;
            }

			// A record passes if it has a tag or belongs to a wanted category, and then only if
			// every flag it carries is wanted. A tagged repeater is dropped while Repeater is off.
			// An untagged record marked noise passes when Noise is on.
			if (tag != null || ((isRepeater && IncludeRepeater) || (isCommand && IncludeCommands) || (isNoise && IncludeNoise)))
            {
				if (!isRepeater || IncludeRepeater)
				{
					if (!isCommand || IncludeCommands)
					{
                        if (!isNoise || IncludeNoise)
                        {
                            OnScanResult(result, tag, isRepeater, isCommand, isNoise, data);
                        }
					}
				}
			}
		}

        void OnScanResult(ScanResult result, string tag, bool isRepeater, bool isCommand, bool isNoise, byte[] data)
        {
            // Drops results that arrive after scanning was turned off.
            if (!IsScanning)
                return;

            // HwAddress keeps the address the platform reported, which Connect uses for
            // GetRemoteDevice and as the dictionary key. Address prefers one derived from the tag
            // and data. Both are uppercased so lookups match.
            ScanDevice scanDevice = new ScanDevice
            {
				Tag = tag,

                // Do not store result.ScanRecord.DeviceAddress because it will return the bluetooth random address
                // See https://developer.android.com/reference/android/bluetooth/le/ScanRecord
                // The address is no longer stable, privacy has been increased...
				Address = (BleDeviceSupport.GetDeviceAddress(tag, data) ?? result.Device.Address).ToUpperInvariant(),

                HwAddress = result.Device.Address.ToUpperInvariant(),
                Data = data,
                Name = BleDeviceSupport.GetDeviceDefaultName(GarlaVia.Devices.GetDevice(tag, null)),
                FirmwareVersion = BleDeviceSupport.GetDeviceFirmwareVersion(tag, data),
                Flags = BleDeviceSupport.GetFlags(tag, data),
                IsRepeater = isRepeater,
                IsCommand = isCommand,
                IsNoise = isNoise,
                ScanResult = result,
            };

            // An advertised name overrides the default name for the tag, with control characters
            // stripped; an empty or missing name keeps the default.
            if (!string.IsNullOrEmpty(result.ScanRecord.DeviceName))
            {
                scanDevice.Name = new string(result.ScanRecord.DeviceName.Where(x => !char.IsControl(x)).ToArray());
            }

			// Posted to the main looper, so subscribers run on the main thread.
			mainLoopHandler.Post(() => ScanResultReceived?.Invoke(this, new ScanResultEventArgs(result, scanDevice)));
        }
		#endregion


		#region Gatt

		/// <summary>
		/// Registered only while scanning is enabled. It restarts the scan when the adapter reports
		/// On and stops it for every other state, broadcasting enabled or disabled accordingly.
		/// </summary>
		private class BluetoothStateChangeReceiver : BroadcastReceiver
		{
			private readonly BluetoothService service;

			public BluetoothStateChangeReceiver(BluetoothService service)
			{
				this.service = service;
			}

			public override void OnReceive(Context context, Intent intent)
			{
				if (intent.Action == BluetoothAdapter.ActionStateChanged)
				{
					// A missing extra gives int.MinValue, which is not On and so takes the disable
					// branch.
					int state = intent.GetIntExtra(BluetoothAdapter.ExtraState, int.MinValue);
					State btState = (State) state;
					if (btState == State.On)
					{
						// Re-enable Bluetooth scanning
                        service.Scan(true);
						service.BroadcastUpdate(ActionBluetoothEnabled, GattStatus.Success, null, null);
					}
					else
					{
                        service.Scan(false);
						service.BroadcastUpdate(ActionBluetoothDisabled, GattStatus.Success, null, null);
					}
					Log.Debug(Tag, "{0}: OnReceive({1}): state = {2}", this, intent, (State) state);
				}
            }
		}

		/// <summary>
		/// Turns platform GATT callbacks for connections made by Connect into broadcasts, and
		/// decides when to retry or drop a connection.
		/// </summary>
		private class GattCallback : BluetoothGattCallback
        {
			private readonly BluetoothService service;

			public GattCallback(BluetoothService service)
			{
				this.service = service;
			}

			public override void OnConnectionStateChange(BluetoothGatt gatt, GattStatus status, ProfileState newState)
			{
                Log.Debug(Tag, "{0}: OnConnectionStateChange({1}, {2}, {3})", service, gatt, status, newState);

                // Uppercased to match the key Connect stored.
                string hwAddress = gatt.Device.Address.ToUpperInvariant();
                lock (service.gattDevices)
                {
                    GattWrapper w;
                    if (!service.gattDevices.TryGetValue(hwAddress, out w))
                    {
                        Log.Warn(Tag, "{0}: OnConnectionStateChange({1}, {2}, {3}): device not found: {4}", service, gatt, status, newState, hwAddress);
                    }

					if (newState == ProfileState.Connected)
					{
					    if (w != null)
					        w.ConnectionCount = 0;
						service.BroadcastUpdate(ActionGattConnected, status, gatt.Device, null);

                        // Gatt has to be fully functional before calling this function
						gatt.DiscoverServices();
					}
					else if (newState == ProfileState.Disconnected)
					{
					    // Drops the connection unless the status is 133 for a known device with
					    // fewer than 5 retries. With count 2 a status-133 disconnect raises it to
					    // 3 and reconnects; once the count reaches 5 the next one removes the
					    // entry, so a device gets at most five retries.
					    if ((int)status != GattError || w == null || w.ConnectionCount >= 5)
					    {
					        // We're done talking to this device, remove GATT and free resources
					        service.gattDevices.Remove(hwAddress);
					        Log.Debug(Tag, "{0}: OnConnectionStateChange({1}, {2}, {3}): removed GATT connection: {4}", service, gatt, status, newState, w?.Gatt);
					        // Close is posted to the main thread after the entry is removed, so
					        // later lookups no longer find the handle.
					        service.mainLoopHandler.Post(() => gatt.Close());
					        service.BroadcastUpdate(ActionGattDisconnected, status, gatt.Device);
					    }
					    else
					    {
					        // Keep GATT alive, but try to reconnect
					        Log.Debug(Tag, "{0}: OnConnectionStateChange({1}, {2}, {3}): connectionCount = {4}; trying to reconnect GATT: {5}", service, gatt, status, newState, w.ConnectionCount, w.Gatt);
					        w.ConnectionCount++;
					        service.mainLoopHandler.Post(() =>
					        {
					            // These calls seem to be needed to get Android to reconnect
					            gatt.Disconnect();
					            gatt.Connect();
					        });
					    }
					}
                }
            }

			public override void OnServicesDiscovered(BluetoothGatt gatt, GattStatus status)
            {
            	Log.Debug(Tag, "{0}: OnServicesDiscovered() with status = {1} services = {2}", service, status, gatt.Services?.Count());
				// Note that on Samsung/Android 7 this broadcasts twice =(
				status = gatt.Services?.Any() == true ? status : GattStatus.Failure;
                service.BroadcastUpdate(ActionGattServicesDiscovered, status, gatt.Device);
            }
		
			public override void OnCharacteristicRead(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
			{
				Log.Debug(Tag, "{0}: OnCharacteristicRead() with status = {1}", service, status);
				// Reads and notifications share the DataAvailable action; notifications always
				// carry Success as their status.
				service.BroadcastUpdate(ActionDataAvaiable, status, gatt.Device, characteristic);
			}

			public override void OnCharacteristicWrite(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic, GattStatus status)
			{
				Log.Debug(Tag, "{0}: OnCharacteristicWrite() with status = {1}", service, status);
				service.BroadcastUpdate(ActionDataWritten, status, gatt.Device, characteristic);
			}

            public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
			{
                Log.Debug(Tag, "{0}: OnCharacteristicChanged()", service);
				service.BroadcastUpdate(ActionDataAvaiable, GattStatus.Success, gatt.Device, characteristic);
			}

            public override void OnMtuChanged(BluetoothGatt gatt, int mtu, GattStatus status)
            {
                Log.Debug(Tag, "{0}: OnMtuChanged() with mtu = {1} status = {2}", service, mtu, status);
                base.OnMtuChanged(gatt, mtu, status);
			}
		}

		/// <summary>
		/// Asks the platform for its list of connected GATT devices instead of reading gattDevices,
		/// comparing addresses without regard to case.
		/// </summary>
		public bool IsConnected(string deviceAddress)
		{
			if (deviceAddress == null)
				throw new ArgumentNullException(nameof(deviceAddress));
			deviceAddress = deviceAddress.ToUpperInvariant();
            
			foreach (var dev in btManager.GetConnectedDevices(ProfileType.Gatt))
			{
				if (string.Equals(dev.Address, deviceAddress, StringComparison.OrdinalIgnoreCase))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true once a GATT handle exists for the device, either new or reused; the actual
		/// link result arrives later as ActionGattConnected or ActionGattDisconnected. An existing
		/// entry is reused, so ConnectGatt is never called twice for one address.
		/// </summary>
		public bool Connect(ScanDevice scanDevice)
		{
			if (scanDevice == null)
				throw new ArgumentNullException(nameof(scanDevice));
			if (!IsInitialized || btAdapter == null)
				throw new InvalidOperationException("Service is not initialized");

            Log.Debug(Tag, "{0}: Connect({1})", this, scanDevice);

			var btDevice = btAdapter.GetRemoteDevice(scanDevice.HwAddress);
			if (btDevice == null)
			{
				Log.Warn(Tag, "{0}: Connect({1}): can't get remote device from hwaddr {2}", this, scanDevice, scanDevice.HwAddress);
				return false;
			}
		    string hwAddress = scanDevice.HwAddress.ToUpperInvariant();

            lock (gattDevices)
            {
                GattWrapper w;
                if (!gattDevices.TryGetValue(hwAddress, out w))
                {
                    Log.Debug(Tag, "{0}: Connect({1}): creating new GATT connection to device", this, scanDevice);
				    w = new GattWrapper
				    {
					    Gatt = btDevice.ConnectGatt(this, false, gattCallback, BluetoothTransports.Le),
				    };
					gattDevices.Add(hwAddress, w);
                    Log.Debug(Tag, "{0}: Connect({1}): created new GATT connection: {2}", this, scanDevice, w.Gatt);
                }
                else
                {
                    Log.Debug(Tag, "{0}: Connect({1}): GATT connection already exists: {2}", this, scanDevice, w.Gatt);
                }
            }

			return true;
		}

		/// <summary>
		/// Works only after Connect and service discovery; an unknown device or service throws
		/// InvalidOperationException. SingleOrDefault also throws if the service UUID appears
		/// twice. The returned bool only says whether the read was started; the value arrives in an
		/// ActionDataAvaiable broadcast.
		/// </summary>
		public bool ReadCharacteristic(string hwAddress, Guid serviceGuid, Guid characteristicGuid)
		{
            if (hwAddress == null)
                throw new ArgumentNullException(nameof(hwAddress));

            lock (gattDevices)
            {
				if (!gattDevices.TryGetValue(hwAddress.ToUpperInvariant(), out var w))
					throw new InvalidOperationException("Unknown device: " + hwAddress);
			    UUID serviceUuid = serviceGuid.ToUUID();
                BluetoothGattService service = w.Gatt.Services.SingleOrDefault(x => x.Uuid.Equals(serviceUuid));
                if (service == null)
                    throw new InvalidOperationException("Unknown service: " + serviceGuid);
			    try
			    {
				    var characteristic = service.GetCharacteristic(characteristicGuid.ToUUID());
				    return w.Gatt.ReadCharacteristic(characteristic);
			    }
			    catch (Exception ex)
			    {
                    Log.Debug(Tag, "{0}: TEP error during ReadCharacteristic({1},{2}) call:\n{3}", this, hwAddress, characteristicGuid, ex);
				    throw;
			    }
            }
		}

        /// <summary>
        /// Uses the same lookup rules as ReadCharacteristic. The value is stored on the
        /// characteristic before the write starts, and completion arrives as an ActionDataWritten
        /// broadcast.
        /// </summary>
        public bool WriteCharacteristic(string hwAddress, Guid serviceGuid, Guid characteristicGuid, byte[] data)
        {
            if (hwAddress == null)
                throw new ArgumentNullException(nameof(hwAddress));

            lock (gattDevices)
            {
				if (!gattDevices.TryGetValue(hwAddress.ToUpperInvariant(), out var w))
					throw new InvalidOperationException("Unknown device: " + hwAddress);
			    UUID serviceUuid = serviceGuid.ToUUID();
                BluetoothGattService service = w.Gatt.Services.SingleOrDefault(x => x.Uuid.Equals(serviceUuid));
                if (service == null)
                    throw new InvalidOperationException("Unknown service: " + serviceGuid);
			    try
			    {
			        var characteristic = service.GetCharacteristic(characteristicGuid.ToUUID());
				    characteristic.SetValue(data);
				    return w.Gatt.WriteCharacteristic(characteristic);
			    }
			    catch (Exception ex)
			    {
                    Log.Debug(Tag, "{0}: TEP error during WriteCharacteristic({1},{2}) call:\n{3}", this, hwAddress, characteristicGuid, ex);
				    throw;
			    }
            }
        }

        /// <summary>
        /// Returns false for an unknown address. Otherwise the disconnect runs later on the main
        /// thread, and the entry is removed or retried by OnConnectionStateChange.
        /// </summary>
        public bool Disconnect(string hwAddress)
        {
            if (hwAddress == null)
                throw new ArgumentNullException(nameof(hwAddress));

			Log.Debug(Tag, "{0}: Disconnect({1})", this, hwAddress);
			lock (gattDevices)
			{
				if (!gattDevices.TryGetValue(hwAddress.ToUpperInvariant(), out var w))
				{
					Log.Warn(Tag, "{0}: Disconnect({1}): can't find GATT associated with address", this, hwAddress);
					return false;
				}

				mainLoopHandler.Post(() =>
				{
					// Calling Disconnect() will trigger callback OnConnectionStateChange() on the
					// disconnected state.
					w.Gatt.Disconnect();
				});
                // The gatt variable will be removed in the async callback

				return true;
			}
        }

        /// <summary>
        /// True only when an adapter exists and accepted the enable request; the resulting state
        /// change comes through the adapter-state receiver.
        /// </summary>
        public bool EnableBluetooth()
        {
	        return btManager?.Adapter?.Enable() == true;
		}

        /// <summary>
        /// Limits the intent to this app's package. The UUID and value are added for a
        /// characteristic, the uppercased address and name for a device, and the status always as
        /// an int; receivers read these extra keys.
        /// </summary>
        private void BroadcastUpdate(string action, GattStatus status, BluetoothDevice device, BluetoothGattCharacteristic characteristic = null)
        {
            var intent = new Intent(action);
            intent.SetPackage(PackageName);
            if (characteristic != null)
            {
                intent.PutExtra("com.zentavik.ble.Uuid", characteristic.Uuid);
                intent.PutExtra("com.zentavik.ble.Data", characteristic.GetValue());
            }
            if (device != null)
            {
                intent.PutExtra("com.zentavik.ble.DeviceAddress", device.Address.ToUpperInvariant());
                intent.PutExtra("com.zentavik.ble.DeviceName", device.Name);
            }
            intent.PutExtra("com.zentavik.ble.Status", (int)status);

            SendBroadcast(intent);
        }
		#endregion

		#region System.Object overrides

		/// <summary>
		/// The hash code in hex tells instances apart in the log lines that format this object.
		/// </summary>
		public override string ToString()
		{
            return "BluetoothService@" + GetHashCode().ToString("x");
		}
		#endregion
	}
}
