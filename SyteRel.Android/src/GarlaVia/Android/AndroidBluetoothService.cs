/*
 * Adapts an Android Bluetooth LE service to the IBluetoothService and IBluetoothDevice interfaces
 * used by shared mobile code. The binder keeps a list of device objects, searched by hardware
 * address. Connect adds an entry and returns a task that completes when ProcessAction receives the
 * connection, disconnection or service-discovery action strings. Reads and writes go from the
 * device through the binder to the service, and their results come back through the second
 * ProcessAction overload, which completes the device's single pending operation. Every disconnect,
 * whether requested or reported, ends in DisconnectDevice, which removes the entry, fails any
 * pending operation, completes the disconnect task and raises Disconnected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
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

#nullable disable

namespace GarlaVia.Android
{
	public static class ScanResultEventArgsExtensions
	{
		/// <summary>
		/// A reference cast, so it throws InvalidCastException when Result holds any other type.
		/// </summary>
		public static global::Android.Bluetooth.LE.ScanResult GetScanResult(
			this ScanResultEventArgs scanResultEventArgs)
			=> (global::Android.Bluetooth.LE.ScanResult)scanResultEventArgs.Result;
	}

	/// <summary>
	/// One instance per peer handed out by the binder's Connect. At most one read or write is
	/// pending at a time, held in OperationCompletionSource.
	/// </summary>
	internal class BluetoothServiceDevice : IBluetoothDevice
	{
		private const string Tag = "GarlaVia";

		private readonly BluetoothServiceBinder binder;
		private Guid? defaultService;

		/// <summary>
		/// Set by Disconnect and cleared when a Connected action reports success. It is passed to
		/// DisconnectEventArgs so handlers can tell a requested disconnect from an unexpected one.
		/// DisconnectAll and the binder's IsConnected also skip devices where it is set.
		/// </summary>
		internal bool DisconnectRequested;

		/// <summary>
		/// Non-null while a read or write is pending. Every completing path nulls it before setting
		/// the result, so the next operation is allowed to start.
		/// </summary>
		internal TaskCompletionSource<BluetoothDeviceOperationResult>? OperationCompletionSource;
		internal TaskCompletionSource<object?>? DisconnectCompletionSource;
		/// <summary>
		/// Completed with this device once services are discovered, or with null on a failed
		/// connect or discovery, or on a disconnect. Repeated Connect calls for the same address
		/// share this one task.
		/// </summary>
		internal TaskCompletionSource<IBluetoothDevice?> ConnectCompletionSource = new();

		public BluetoothServiceDevice(
			BluetoothServiceBinder binder,
			ScanDevice scanDevice)
		{
			this.binder = binder;
			this.ScanDevice = scanDevice;

			Log.Debug(Tag, "{0}: BluetoothServiceDevice({1}, {2})",
				this, binder, scanDevice.HwAddress);
		}

		#region IBluetoothDevice implementation

		public ScanDevice ScanDevice { get; }

		public bool IsConnected { get; internal set; }

		public event EventHandler<DisconnectEventArgs>? Disconnected;

		public void SetDefaultService(Guid service)
			=> this.defaultService = service;

		/// <summary>
		/// An offset above zero completes at once with Success and an empty array, and the binder
		/// is never called.
		/// </summary>
		public Task<BluetoothDeviceOperationResult> ReadCharacteristic(
			Guid characteristic,
			Guid? service,
			ushort offset = 0)
		{
			// A second call before the first task completes throws instead of queuing.
			if (OperationCompletionSource is not null)
				throw new InvalidOperationException("An operation is already in progress");

			// An explicit service wins, then the one from SetDefaultService. With neither,
			// ArgumentNullException is thrown.
			service ??= this.defaultService ?? throw new ArgumentNullException(nameof(service));
			var operation = this.OperationCompletionSource = new TaskCompletionSource<BluetoothDeviceOperationResult>();

			if (offset > 0)
			{
				var tcs = this.OperationCompletionSource;
				this.OperationCompletionSource = null;

				tcs.SetResult(new BluetoothDeviceOperationResult(
					characteristic,
					BluetoothDeviceOperationStatus.Success,
					Array.Empty<byte>()));

				return tcs.Task;
			}

			// False means the request was never issued, so the task completes at once with
			// OtherError and null data, after the pending slot is cleared.
			if (!this.binder.ReadCharacteristic(
				this,
				service.Value, characteristic))
			{
				var tcs = this.OperationCompletionSource;
				this.OperationCompletionSource = null;

				tcs.SetResult(new BluetoothDeviceOperationResult(
					characteristic,
					BluetoothDeviceOperationStatus.OtherError,
					null));

				return tcs.Task;
			}

			// Completed later by the binder's DataAvailable handling, or faulted with
			// OperationCanceledException by DisconnectDevice.
			return operation.Task;
		}
		public Task<BluetoothDeviceOperationResult> WriteCharacteristic(
			Guid characteristic, byte[] data, bool isStreamWrite, Guid? service = null)
		{
			if (OperationCompletionSource is not null)
				throw new InvalidOperationException("An operation is already in progress");

			service ??= this.defaultService ?? throw new ArgumentNullException(nameof(service));
			var operation = OperationCompletionSource = new TaskCompletionSource<BluetoothDeviceOperationResult>();
			// Same failure handling as ReadCharacteristic: if the binder refuses, the result is
			// OtherError with null data.
			if (!this.binder.WriteCharacteristic(
				this, service.Value, characteristic, data))
			{
				var tcs = this.OperationCompletionSource;
				this.OperationCompletionSource = null;

				tcs.SetResult(new BluetoothDeviceOperationResult(
					characteristic,
					BluetoothDeviceOperationStatus.OtherError,
					null));

				return tcs.Task;
			}

			return operation.Task;
		}

		/// <summary>
		/// Called only from DisconnectDevice, while that method holds the lock on this device.
		/// </summary>
		internal void OnDisconnect()
		{
			if (this.Disconnected is not null)
				this.Disconnected(this, new DisconnectEventArgs(DisconnectRequested));
		}

		public Task Disconnect()
		{
			Log.Debug(Tag, "{0}: Disconnect(): address = {1}",
				this, this.ScanDevice.HwAddress);

			// Takes the same lock as DisconnectDevice, so the check and creation of
			// DisconnectCompletionSource cannot interleave with its completion.
			lock (this)
			{
				var tcs = DisconnectCompletionSource;

				DisconnectRequested = true;

				// DisconnectRequested stays set even on this early return.
				if (!IsConnected)
				{
					Log.Debug(Tag, "{0}: Disconnect(): address = {1}, not connected",
						this, this.ScanDevice.HwAddress);

					return Task.CompletedTask;
				}

				// Calls made while a disconnect is pending share one task, and binder.Disconnect
				// runs only once.
				if (tcs is null)
				{
					Log.Debug(Tag, "{0}: Disconnect(): address = {1}, creating completion source",
						this, this.ScanDevice.HwAddress);

					tcs = DisconnectCompletionSource = new TaskCompletionSource<object?>();

					Log.Debug(Tag, "{0}: Disconnect(): address = {1}, calling Disconnect() on binder",
						this, this.ScanDevice.HwAddress);

					// If the service refuses, the binder calls DisconnectDevice on this thread.
					// Monitor locks are reentrant, so it completes and clears the field, and the
					// local tcs returned below is already completed.
					this.binder.Disconnect(this);
				}

				return tcs.Task;
			}
		}
		#endregion
	}

	/// <summary>
	/// Android Binder that exposes the BluetoothService to shared code and routes its action
	/// callbacks to the matching device objects.
	/// </summary>
	public class BluetoothServiceBinder
		: global::Android.OS.Binder,
		IBluetoothService
	{
		private const string Tag = "GarlaVia";

		private readonly BluetoothService service;
		/// <summary>
		/// Holds entries from a successful Connect until a disconnect, a failed connect status or a
		/// failed discovery on a device that never connected.
		/// </summary>
		private readonly List<BluetoothServiceDevice> devices = [];

		public BluetoothServiceBinder(BluetoothService service)
		{
			this.service = service ?? throw new ArgumentNullException(nameof(service));

			// Re-raises scan results as this binder's own event. The handler is detached in
			// Dispose.
			this.service.ScanResultReceived += OnScanResultReceived;

			Log.Debug(Tag, "{0}: service = {1}", this, service);
		}

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (this.service is not null)
				this.service.ScanResultReceived -= this.OnScanResultReceived;
		}

		#region BluetoothService delegates

		private bool TryGetDeviceByHwAddress(
			string hwAddress,
			[NotNullWhen(true)] out BluetoothServiceDevice? device)
		{
			// SingleOrDefault throws InvalidOperationException if two entries share an address.
			device = devices.SingleOrDefault(x => x.ScanDevice.HwAddress == hwAddress);
			return (device != null);
		}

		private bool TryGetDeviceByAddress(
			string deviceAddress,
			[NotNullWhen(true)] out BluetoothServiceDevice? device)
		{
			device = devices.SingleOrDefault(
				x => x.ScanDevice.Address == deviceAddress);

			return (device != null);
		}

		private bool RemoveDeviceByHwAddress(string hwAddress)
		{
			var index = devices.FindIndex(x => x.ScanDevice.HwAddress == hwAddress);
			if (index >= 0)
			{
				devices.RemoveAt(index);
				return true;
			}
			return false;
		}

		private void OnScanResultReceived(object e, ScanResultEventArgs args)
		{
			this.ScanResultReceived?.Invoke(this, args);
		}

		internal void SetBluetoothEnabled(bool isEnabled)
		{
			this.StateChanged?.Invoke(this, new BluetoothServiceStateChangedEventArgs(isEnabled));
		}

		/// <summary>
		/// Handles connection lifecycle actions. Actions for addresses not in the list are logged
		/// and ignored.
		/// </summary>
		internal void ProcessAction(
			string action, GattStatus status, string hwAddress, string deviceName)
		{
			Log.Debug(Tag, "{0}: ProcessAction({1}, {2}, {3})",
				this, action, status, hwAddress);

			if (!TryGetDeviceByHwAddress(hwAddress, out var device))
			{
				Log.Warn(Tag, "{0}: ProcessAction({1}, {2}, {3}): device not found",
					this, action, status, hwAddress);
				return;
			}

			if (action == "com.zentavik.Toolbox.Gatt.Connected")
			{
				// A failed connect drops the entry and completes the connect task with null.
				if (status != GattStatus.Success)
				{
					RemoveDeviceByHwAddress(hwAddress);
					device.IsConnected = false;
					device.ConnectCompletionSource.SetResult(null);
				}
				else
				{
					// Success only clears the request flag. IsConnected waits for the
					// ServicesDiscovered action.
					device.DisconnectRequested = false;

					// Only flag as connected once the service had been properly discovered
				}
			}

			if (action == "com.zentavik.Toolbox.Gatt.Disconnected")
			{
				// TrySetResult leaves a connect task that already holds the device untouched, and
				// gives null to one still waiting.
				DisconnectDevice(device);
				device.ConnectCompletionSource.TrySetResult(null);
			}

			// A failed discovery drops the entry only if the device was not yet connected; on an
			// already connected device it is ignored.
			if (action == "com.zentavik.Toolbox.Gatt.ServicesDiscovered" && status == GattStatus.Success)
			{
				device.IsConnected = true;
				device.ConnectCompletionSource.TrySetResult(device);
			}
			else if (action == "com.zentavik.Toolbox.Gatt.ServicesDiscovered" && !device.IsConnected)
			{
				RemoveDeviceByHwAddress(hwAddress);
				device.ConnectCompletionSource.TrySetResult(null);
			}
		}

		/// <summary>
		/// Handles read and write completions, matched to the device's single pending operation
		/// rather than by characteristic.
		/// </summary>
		internal void ProcessAction(
			string action, GattStatus status, string hwAddress, Guid uuid, byte[] data)
		{
			Log.Debug(Tag, "{0}: ProcessAction({1}, {2}, {3})",
				this, action, status, hwAddress);

			if (!TryGetDeviceByHwAddress(hwAddress, out var device))
			{
				return;
			}

			if (action == "com.zentavik.Toolbox.Gatt.DataWritten" ||
				action == "com.zentavik.Toolbox.Gatt.DataAvailable")
			{
				var completionSource = device.OperationCompletionSource;
				// A completion with nothing pending is logged and dropped.
				if (completionSource is null)
				{
					Log.Warn(Tag, "ProcessAction({0}) {1}: device not found: {2}",
						this, action, hwAddress);
					return;
				}

				// Cleared before completing, because continuations may run on this thread and
				// start the next operation, which would otherwise trip the in-progress check.
				device.OperationCompletionSource = null;
				completionSource.TrySetResult(new BluetoothDeviceOperationResult(
					uuid,
					status == GattStatus.Success ?
						BluetoothDeviceOperationStatus.Success :
						BluetoothDeviceOperationStatus.OtherError,
					data));
			}
		}

		internal bool ReadCharacteristic(BluetoothServiceDevice device,
			Guid serviceGuid, Guid characteristicGuid)
		{
			return this.service.ReadCharacteristic(device.ScanDevice.HwAddress,
					serviceGuid, characteristicGuid);
		}

		internal bool WriteCharacteristic(
			BluetoothServiceDevice device, Guid serviceGuid, Guid characteristicGuid, byte[] data)
		{
			return this.service.WriteCharacteristic(device.ScanDevice.HwAddress,
					serviceGuid, characteristicGuid, data);
		}

		internal void Disconnect(BluetoothServiceDevice device)
		{
			Log.Debug(Tag, "{0}: Disconnect({1})",
				this, device.ScanDevice.HwAddress);

			// When the service will not start a disconnect, teardown runs here at once instead of
			// waiting for a Disconnected action.
			if (!service.Disconnect(device.ScanDevice.HwAddress))
				DisconnectDevice(device);
		}

		/// <summary>
		/// Single teardown path for both requested and reported disconnects.
		/// </summary>
		private void DisconnectDevice(BluetoothServiceDevice device)
		{
			Log.Debug(Tag, "{0}: DisconnectDevice({1})",
				this, device.ScanDevice.HwAddress);

			lock (device)
			{
				Log.Debug(Tag, "{0}: DisconnectDevice({1}): request = {2}",
					this, device.ScanDevice.HwAddress, device.DisconnectRequested);

				RemoveDeviceByHwAddress(device.ScanDevice.HwAddress);
				device.IsConnected = false;
				// A pending read or write faults, so callers awaiting it see
				// OperationCanceledException instead of hanging.
				device.OperationCompletionSource?.TrySetException(
					new OperationCanceledException("Device disconnected"));
				device.OperationCompletionSource = null;
				device.DisconnectCompletionSource?.TrySetResult(null);
				device.DisconnectCompletionSource = null;
				device.OnDisconnect();
			}
		}
		#endregion

		public bool Initialize(Activity startActivity)
		{
			// Returns true without re-initializing if the service is already set up.
			if (service.IsInitialized)
				return true;

			return service.Initialize();
		}

		#region IBluetoothService implementation

		public event EventHandler<ScanResultEventArgs>? ScanResultReceived;
		public event EventHandler<BluetoothServiceStateChangedEventArgs>? StateChanged;

		public bool IsEnabled()
			=> service.IsBluetoothEnabled;

		public Task<bool> EnableBluetooth()
			=> Task.FromResult(service.EnableBluetooth());

		public bool EnableLeScan(BluetoothServiceLeScanMode mode)
			=> service.EnableLeScan(mode);

		public Task<bool> DisableLeScan(int timeoutMs)
			=> service.DisableLeScan(timeoutMs);

		public Task<bool> SendAdvertise(byte[] payload, int ms)
			=> service.SendAdvertise(payload, ms);

		public Task SendAwake(string deviceAddress,
			byte? broadcastId, byte duration, int intervalMs, int timeoutMs, CancellationToken cancellationToken)
		=> service.SendAwake(deviceAddress,
			broadcastId, duration, intervalMs, timeoutMs, cancellationToken);

		public Task<IBluetoothDevice?> Connect(ScanDevice scanDevice)
		{
			if (scanDevice.HwAddress is null)
				throw new InvalidOperationException("Cannot connect to a ScanDevice with null HwAddress");

			// Upper-cased only for the lookup. A new entry stores the ScanDevice as given.
			string hardware = scanDevice.HwAddress.ToUpperInvariant();

			if (TryGetDeviceByHwAddress(hardware, out var device))
			{
				Log.Debug(Tag, "{0}: Connect({1}/{2}): device exists, disconnect request = {3}",
					this, scanDevice.Address,
					scanDevice.HwAddress, device.DisconnectRequested);

				// Returns the shared connect task, which may already be complete, without starting
				// a new connection.
				return device.ConnectCompletionSource.Task;
			}

			Log.Debug(Tag, "{0}: Connect({1}/{2}): new device",
				this, scanDevice.Address, scanDevice.HwAddress);

			// An entry is added only when the service accepts the request. Otherwise the result is
			// null at once.
			if (this.service.Connect(scanDevice))
			{
				device = new BluetoothServiceDevice(this, scanDevice);
				this.devices.Add(device);

				return device.ConnectCompletionSource.Task;
			}

			return Task.FromResult<IBluetoothDevice?>(null);
		}

		public bool IsConnected(
			string deviceAddressOrHwAddress,
			out IBluetoothDevice? connectedDevice)
		{
			connectedDevice = null;

			// Tries Address first, then hardware address. A match counts only if the service, the
			// device flag and the absence of a disconnect request all agree.
			if (!TryGetDeviceByAddress(deviceAddressOrHwAddress, out var device) &&
				!TryGetDeviceByHwAddress(deviceAddressOrHwAddress, out device))
			{
				return false;
			}

			if (service.IsConnected(device.ScanDevice.HwAddress) == true &&
				device.IsConnected && !device.DisconnectRequested)
			{
				connectedDevice = device;
			}

			return (connectedDevice is not null);
		}

		public Task DisconnectAll()
		{
			// Devices already being disconnected are skipped. The returned task finishes when
			// every remaining Disconnect task does.
			var devicesToClose = this.devices.Where(
				x => !x.DisconnectRequested).ToArray();

			Log.Debug(Tag, "{0}: DisconnectAll(): devicesToClose = {1}",
				this, string.Join(" ", devicesToClose.Select(x => x.ScanDevice.HwAddress)));

			return Task.WhenAll(
				devicesToClose.Select(x => x.Disconnect()));
		}

		/// <summary>
		/// Hash printed in hex, which identifies this binder in the log lines.
		/// </summary>
		public override string ToString() => "BluetoothServiceBinder@" + this.GetHashCode().ToString("x");
		#endregion
	}
}
