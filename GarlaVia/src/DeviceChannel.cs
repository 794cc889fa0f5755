// The GATT conversation with one kind of device: awaking and connecting it, and the frames written to it.
// A signed frame is a 12B2 header (length, counter, CRC-32, AES-CCM signature under the key) and the payload.
// A firmware goes to one characteristic as a signed start frame (0x01, size, CRC-32, target),
// unsigned chunks (0x02, offset, bytes) and a signed end frame (0x03).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    public abstract class DeviceChannel
    {
        private const int ConnectTimeoutMs = 20000;
        private const byte AwakeThreshold = 4;
        private const int AwakeScanPeriodMs = 5000;
        private const int FirmwareChunkSize = 128;

        protected readonly IBluetoothService bluetoothService;
        protected readonly ILogger logger;

        protected DeviceChannel(IBluetoothService bluetoothService, ILogger logger)
        {
            this.bluetoothService = bluetoothService ?? throw new ArgumentNullException(nameof(bluetoothService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// The GATT service of the device kind.
        /// </summary>
        protected abstract Guid Service { get; }

        /// <summary>
        /// Awakes the device by its address, waits for its advert and connects; null when it doesn't show up.
        /// </summary>
        public async Task<IBluetoothDevice> AwakeAndConnect(string address, bool reset, CancellationToken cancellationToken)
        {
            if (this.bluetoothService.IsConnected(address, out var connected))
            {
                if (!reset)
                {
                    connected.SetDefaultService(this.Service);
                    return connected;
                }

                await connected.Disconnect();
            }

            var found = new TaskCompletionSource<ScanDevice>(TaskCreationOptions.RunContinuationsAsynchronously);
            void OnScanResult(object sender, ScanResultEventArgs e)
            {
                if (!e.Device.IsCommand && (string.Equals(e.Device.Address, address, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(e.Device.HwAddress, address, StringComparison.OrdinalIgnoreCase)))
                    found.TrySetResult(e.Device);
            }

            ScanDevice scanDevice;
            using (var awakeCancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                awakeCancellation.CancelAfter(ConnectTimeoutMs);
                using var registration = awakeCancellation.Token.Register(() => found.TrySetResult(null));
                this.bluetoothService.ScanResultReceived += OnScanResult;
                this.bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ScanForeground);
                try
                {
                    this.logger.LogDebug("Awaking device {address}", address);
                    _ = this.bluetoothService.SendAwake(address, null, AwakeThreshold, AwakeScanPeriodMs, -1, awakeCancellation.Token);
                    scanDevice = await found.Task;
                }
                finally
                {
                    this.bluetoothService.ScanResultReceived -= OnScanResult;
                    awakeCancellation.Cancel();
                }
            }

            if (scanDevice == null)
            {
                this.logger.LogWarning("Device {address} not found", address);
                return null;
            }

            var device = await this.bluetoothService.Connect(scanDevice);
            device?.SetDefaultService(this.Service);
            return device;
        }

        protected async Task<bool> Write(IBluetoothDevice device, Guid characteristic, byte[] data, bool isStreamWrite = false)
        {
            var result = await device.WriteCharacteristic(characteristic, data, isStreamWrite, this.Service);
            if (result.Status != BluetoothDeviceOperationStatus.Success)
                this.logger.LogWarning("Writing {characteristic} of {address} failed: {status}", characteristic, device.ScanDevice.Address, result.Status);

            return result.Status == BluetoothDeviceOperationStatus.Success;
        }

        protected async Task<byte[]> Read(IBluetoothDevice device, Guid characteristic)
        {
            var result = await device.ReadCharacteristic(characteristic, this.Service);
            if (result.Status != BluetoothDeviceOperationStatus.Success)
                throw new IOException($"Reading {characteristic} of {device.ScanDevice.Address} failed: {result.Status}");

            return result.Data ?? Array.Empty<byte>();
        }

        /// <summary>
        /// Writes the payload signed under the key, with the key's next counter (kept by the store, when one is given).
        /// </summary>
        protected async Task<bool> WriteFrame(IBluetoothDevice device, Guid characteristic, IKey key, IKeyStore keyStore, byte[] payload, bool isStreamWrite = false)
        {
            var counter = keyStore == null ? ++key.Counter : await keyStore.UpdateKeyCounter(key);
            var header = CreateHeader(key, payload, counter);
            return await this.Write(device, characteristic, header.Concat(payload).ToArray(), isStreamWrite);
        }

        /// <summary>
        /// The payload of the frame a characteristic holds, checked against its length and CRC and, when a key is
        /// given, its signature; null when the characteristic is empty or the signature is another key's.
        /// </summary>
        protected async Task<byte[]> ReadFrame(IBluetoothDevice device, Guid characteristic, IKey key = null)
        {
            var data = await this.Read(device, characteristic);
            if (data.Length == 0)
                return null;

            if (data.Length < Device12B2Encoder.HeaderLength)
                throw new InvalidDataException($"Frame of {characteristic} too short: {data.Length} bytes");

            var payload = data.Skip(Device12B2Encoder.HeaderLength).ToArray();
            var info = new Device12B2Encoder().Decode12B2Header(data);
            if (info.PayloadLength != payload.Length || info.Crc32 != Device12B2Encoder.Crc32(payload))
                throw new InvalidDataException($"Frame of {characteristic} corrupted");

            if (key != null && !CreateHeader(key, payload, (int)BitUtils.GetUInt32(data, 6)).SequenceEqual(data.Take(Device12B2Encoder.HeaderLength)))
                return null;

            return payload;
        }

        protected async Task<bool> SendFirmware(IBluetoothDevice device, Guid characteristic, IKey key, byte[] target, byte[] firmware, Action<double> progress)
        {
            var start = new byte[9];
            start[0] = 0x01;
            BitUtils.PutInt32(firmware.Length, start, 1);
            BitUtils.PutUInt32(Device12B2Encoder.Crc32(firmware), start, 5);
            if (!await this.WriteFrame(device, characteristic, key, null, start.Concat(target).ToArray()))
                return false;

            for (var offset = 0; offset < firmware.Length; offset += FirmwareChunkSize)
            {
                var chunk = new byte[5];
                chunk[0] = 0x02;
                BitUtils.PutInt32(offset, chunk, 1);
                if (!await this.Write(device, characteristic, chunk.Concat(firmware.Skip(offset).Take(FirmwareChunkSize)).ToArray(), true))
                    return false;

                progress((double)Math.Min(offset + FirmwareChunkSize, firmware.Length) / firmware.Length);
            }

            return await this.WriteFrame(device, characteristic, key, null, new byte[] { 0x03 });
        }

        private static byte[] CreateHeader(IKey key, byte[] payload, int counter)
        {
            var counterBytes = new byte[4];
            BitUtils.PutInt32(counter, counterBytes, 0);
            return new Device12B2Encoder { Key = key }.Encode12B2Header(payload, counterBytes, default);
        }
    }
}
