using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace GarlaVia.Android
{
	/// <summary>
	/// Repeats one advertisement until the timeout, or for one scan interval of the device when there is none, or until cancelled.
	/// </summary>
	public class BluetoothAdvertiser
	{
		private readonly BluetoothService service;
		private readonly byte[] payload;
		private readonly int intervalMs;
		private readonly int timeoutMs;

		public BluetoothAdvertiser(BluetoothService service, byte[] payload, int intervalMs, int timeoutMs)
		{
			this.service = service;
			this.payload = payload;
			this.intervalMs = intervalMs;
			this.timeoutMs = timeoutMs;
		}

		public async Task Start(int advertiseMs, CancellationToken cancellationToken)
		{
			var duration = timeoutMs >= 0 ? timeoutMs : intervalMs;
			var elapsed = Stopwatch.StartNew();
			while (!cancellationToken.IsCancellationRequested && elapsed.ElapsedMilliseconds < duration)
			{
				await service.SendAdvertise(payload, advertiseMs);
			}
		}
	}
}
