/*
 * Gives BluetoothServiceConnection the activity to register its receiver on, and reports binding
 * results.
 */
using Android.App;
using GarlaVia.Mobile;

namespace GarlaVia.Android
{
	public interface IBluetoothServiceConsumer
	{
		Activity Activity { get; }

		void OnServiceConnected(IBluetoothService service);

		void OnServiceDisconnected();
	}
}
