/*
 * Links a bound BluetoothService to the activity that asked for it. On connect, the binder is
 * cast, a broadcast receiver for the service's intent filter is registered on the consumer's
 * activity, and only then is the consumer given the binder. From then on, each broadcast is routed
 * by action to the binder. Every broadcast carries the GATT status and device address; connection
 * actions add the device name, and data actions add a characteristic UUID and bytes. On
 * disconnect, the receiver is unregistered before the consumer is told.
 */
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Java.Util;

namespace GarlaVia.Android
{
	/// <summary>
	/// Hands the bound BluetoothService's binder to its consumer, and the service's broadcasts to the binder.
	/// </summary>
	public class BluetoothServiceConnection : Java.Lang.Object, IServiceConnection
	{
		private readonly IBluetoothServiceConsumer consumer;
		private BroadcastReceiver receiver;

		public BluetoothServiceConnection(IBluetoothServiceConsumer consumer)
		{
			this.consumer = consumer;
		}

		public void OnServiceConnected(ComponentName name, IBinder service)
		{
			var binder = (BluetoothServiceBinder)service;
			receiver = new Receiver(binder);
			consumer.Activity.RegisterReceiver(receiver, BluetoothService.MakeIntentFilter());
			consumer.OnServiceConnected(binder);
		}

		public void OnServiceDisconnected(ComponentName name)
		{
			// A disconnect without a prior connect finds no receiver, so UnregisterReceiver is
			// never called on one that was not registered.
			if (receiver != null)
			{
				consumer.Activity.UnregisterReceiver(receiver);
				receiver = null;
			}
			consumer.OnServiceDisconnected();
		}

		private class Receiver : BroadcastReceiver
		{
			private readonly BluetoothServiceBinder binder;

			public Receiver(BluetoothServiceBinder binder)
			{
				this.binder = binder;
			}

			public override void OnReceive(Context context, Intent intent)
			{
				// A broadcast with no status extra reads as GattStatus.Failure, not as success.
				var status = (GattStatus)intent.GetIntExtra("com.zentavik.ble.Status", (int)GattStatus.Failure);
				var address = intent.GetStringExtra("com.zentavik.ble.DeviceAddress");

				switch (intent.Action)
				{
					case BluetoothService.ActionBluetoothEnabled:
					case BluetoothService.ActionBluetoothDisabled:
						binder.SetBluetoothEnabled(intent.Action == BluetoothService.ActionBluetoothEnabled);
						break;
					case BluetoothService.ActionGattConnected:
					case BluetoothService.ActionGattDisconnected:
					case BluetoothService.ActionGattServicesDiscovered:
						binder.ProcessAction(intent.Action, status, address, intent.GetStringExtra("com.zentavik.ble.DeviceName"));
						break;
					case BluetoothService.ActionDataAvaiable:
					case BluetoothService.ActionDataWritten:
						// The Java UUID extra is turned into a Guid so the binder sees .NET types.
						binder.ProcessAction(intent.Action, status, address,
							((UUID)intent.GetSerializableExtra("com.zentavik.ble.Uuid")).ToGuid(),
							intent.GetByteArrayExtra("com.zentavik.ble.Data"));
						break;
				}
			}
		}
	}
}
