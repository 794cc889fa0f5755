/*
 * Runs Device13xxChannel against FakeRadio and FakeDevice, in-memory implementations of
 * IBluetoothService and IBluetoothDevice. A write stores the bytes in a dictionary keyed by
 * characteristic id, and a read returns them, so a configuration written can be read straight
 * back. The first test wakes and connects, sends the master key, writes a configuration and reads
 * it back as JSON. The second corrupts the stored configuration bytes and expects
 * ReadConfiguration to throw InvalidDataException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace GarlaVia.Tests
{
    public class ChannelTests
    {
        const string Address = "AA:BB:CC:DD:EE:01";

        [Fact]
        public async Task WritesConfigurationAndReadsItBack()
        {
            // Address and HwAddress match, and the same ScanDevice is what the radio reports when
            // woken.
            var radio = new FakeRadio(new FakeDevice(new ScanDevice { Tag = "1322", Address = Address, HwAddress = Address }));
            var channel = new Device13xxChannel(radio, NullLogger.Instance);
            var key = new PlantKey { Type = KeyType.Master, Secret = Convert.ToBase64String(new byte[16]) };

            // FakeRadio answers the awake by raising ScanResultReceived with the device's
            // ScanDevice, and Connect hands back the same FakeDevice.
            var device = await channel.AwakeAndConnect(Address, false, CancellationToken.None);
            Assert.True(await channel.SendMasterKey(device, key, new TaskCompletionSource<bool>()));
            Assert.True(await channel.WriteConfiguration(device, new YeslyDeviceData { Ch1Function = 5, Ch2Function = 12 }, key, null));
            var read = await channel.ReadConfiguration(device);

            // Read back with camelCase names, Ch1Function 5 and Ch2Function 12.
            Assert.Equal("{\"ch1Function\":5,\"ch2Function\":12}", read.Serialize());
        }

        [Fact]
        public async Task RejectsCorruptedConfiguration()
        {
            var device = new FakeDevice(new ScanDevice { Tag = "1322", Address = Address });
            var channel = new Device13xxChannel(new FakeRadio(device), NullLogger.Instance);
            var key = new PlantKey { Type = KeyType.Master, Secret = Convert.ToBase64String(new byte[16]) };

            // Written straight to the device without waking or connecting; the result isn't
            // checked, only the stored bytes matter.
            await channel.WriteConfiguration(device, new YeslyDeviceData { Ch1Function = 5 }, key, null);
            // XOR with 0xFF flips every bit of the last stored byte, so the bytes read back differ
            // from the ones written.
            device.Values[YeslyDeviceChannel.ConfigurationCharacteristic][^1] ^= 0xFF;

            // ThrowsAsync requires exactly InvalidDataException, not a subclass.
            await Assert.ThrowsAsync<InvalidDataException>(() => channel.ReadConfiguration(device));
        }

        class FakeDevice : IBluetoothDevice
        {
            public FakeDevice(ScanDevice scanDevice) => this.ScanDevice = scanDevice;

            /// <summary>
            /// Holds the last value written to each characteristic; it is public so a test can
            /// alter it.
            /// </summary>
            public Dictionary<Guid, byte[]> Values { get; } = new Dictionary<Guid, byte[]>();

            public ScanDevice ScanDevice { get; }

            public bool IsConnected => true;

            public event EventHandler<DisconnectEventArgs> Disconnected;

            public void SetDefaultService(Guid service)
            {
            }

            /// <summary>
            /// A characteristic never written reads as an empty array, still with Success status.
            /// </summary>
            public Task<BluetoothDeviceOperationResult> ReadCharacteristic(Guid characteristic, Guid? service = null, ushort offset = 0) =>
                Task.FromResult(new BluetoothDeviceOperationResult(characteristic, BluetoothDeviceOperationStatus.Success,
                    this.Values.GetValueOrDefault(characteristic, Array.Empty<byte>())));

            /// <summary>
            /// Each write replaces the whole value; isStreamWrite and service are ignored.
            /// </summary>
            public Task<BluetoothDeviceOperationResult> WriteCharacteristic(Guid characteristic, byte[] data, bool isStreamWrite, Guid? service = null)
            {
                this.Values[characteristic] = data;
                return Task.FromResult(new BluetoothDeviceOperationResult(characteristic, BluetoothDeviceOperationStatus.Success, null));
            }

            public Task Disconnect() => Task.CompletedTask;
        }

        /// <summary>
        /// A radio where the one device answers an awake with its advert.
        /// </summary>
        class FakeRadio : IBluetoothService
        {
            readonly FakeDevice device;

            public FakeRadio(FakeDevice device) => this.device = device;

            public event EventHandler<ScanResultEventArgs> ScanResultReceived;

            public event EventHandler<BluetoothServiceStateChangedEventArgs> StateChanged;

            public Task SendAwake(string address, byte? priority, byte threshold, int scanPeriodMillis, int timeoutMillis, CancellationToken cancellationToken)
            {
                // Raised synchronously, before the completed task is returned; the address,
                // priority and timing arguments are ignored.
                this.ScanResultReceived?.Invoke(this, new ScanResultEventArgs(null, this.device.ScanDevice));
                return Task.CompletedTask;
            }

            public Task<IBluetoothDevice> Connect(ScanDevice scanDevice) => Task.FromResult<IBluetoothDevice>(this.device);

            /// <summary>
            /// Reports no existing connection for any address.
            /// </summary>
            public bool IsConnected(string address, out IBluetoothDevice device)
            {
                device = null;
                return false;
            }

            public bool IsEnabled() => true;

            /// <summary>
            /// This and the members below throw, so a test fails if the channel reaches any of
            /// them.
            /// </summary>
            public Task<bool> EnableBluetooth() => throw new NotSupportedException();

            public bool EnableLeScan(BluetoothServiceLeScanMode mode) => true;

            public Task<bool> DisableLeScan(int delayMs = 0) => throw new NotSupportedException();

            public Task<bool> SendAdvertise(byte[] payload, int timeoutMilliseconds) => throw new NotSupportedException();

            public Task DisconnectAll() => throw new NotSupportedException();
        }
    }
}
