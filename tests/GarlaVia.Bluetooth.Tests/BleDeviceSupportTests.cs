/*
 * Checks BleDeviceSupport's parsing of hand-built advert data under
 * TalvetorBluetoothManufacturerId. One test reads a status advert into tag, address, firmware,
 * channel status, button status and channel value. Another checks that malformed adverts are
 * refused. A third feeds back an advert made by the 1321 encoder, which must be recognised as a
 * command and then refused by ScanDevice.IsValidAdv. Device and KeyStore are the minimal interface
 * implementations that the encoder needs.
 */
using System;
using System.Threading.Tasks;
using GarlaVia.Mobile;
using Xunit;

namespace GarlaVia.Tests
{
    public class BleDeviceSupportTests
    {
        const int Talvetor = BleDeviceSupport.TalvetorBluetoothManufacturerId;

        [Fact]
        public void ReadsStatusAdvert()
        {
            // The expected values are only what the assertions below read from this data: tag
            // 1322, address AA:BB:CC:DD:EE:01, firmware 7, channel 1 on and pressed, value 40.
            var data = new byte[] { 0x02, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0x01, 7, 0x01, 0b0101, 40 };

            var tag = BleDeviceSupport.GetDeviceTag(Talvetor, data, out var isRepeater, out var isCommand);
            var device = new ScanDevice
            {
                Tag = tag,
                Address = BleDeviceSupport.GetDeviceAddress(tag, data),
                FirmwareVersion = BleDeviceSupport.GetDeviceFirmwareVersion(tag, data),
                Data = data,
            };

            Assert.Equal("1322", tag);
            Assert.False(isRepeater || isCommand);
            Assert.Equal("AA:BB:CC:DD:EE:01", device.Address);
            Assert.Equal(7, device.FirmwareVersion);
            // Valid when checked against the tag it was parsed as.
            Assert.True(device.IsValidAdv("1322"));
            Assert.Equal(DeviceStatus.On, BleDeviceSupport.GetDeviceChannelStatus(tag, data, 1));
            Assert.Equal(ButtonStatus.Pressed, BleDeviceSupport.GetDeviceButtonStatus(tag, data, 1));
            Assert.Equal(40, BleDeviceSupport.GetDeviceChannelValue(tag, data, 1));
        }

        [Fact]
        public void RejectsMalformedAdverts()
        {
            // truncated repeats the first seven bytes of the valid advert, noStatus the first
            // eight, and unknownType changes only its first byte.
            var truncated = new byte[] { 0x02, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0x01 };
            var unknownType = new byte[] { 0x3F, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0x01, 7, 0, 0, 0 };
            var noStatus = new byte[] { 0x02, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0x01, 7 };

            Assert.Null(BleDeviceSupport.GetDeviceTag(Talvetor, truncated, out _, out _));
            Assert.Null(BleDeviceSupport.GetDeviceTag(Talvetor, unknownType, out _, out _));
            // The eight-byte advert still gets a tag here, but IsValidAdv refuses it.
            Assert.False(new ScanDevice { Tag = "1322", Data = noStatus }.IsValidAdv());
        }

        [Fact]
        public async Task CommandAdvertIsSeenAsCommand()
        {
            var key = new PlantKey { Secret = Convert.ToBase64String(new byte[16]) };
            // CreateWithKey must return the 13xx encoder for tag 1321, or the cast throws.
            var encoder = (Device13xxEncoder)BleDeviceEncoder.CreateWithKey(new Device { Tag = "1321" }, key, new KeyStore());

            var data = await encoder.EncodeButton(1, true);
            var tag = BleDeviceSupport.GetDeviceTag(Talvetor, data, out _, out var isCommand);

            Assert.Equal("1321", tag);
            Assert.True(isCommand);
            // A command advert is refused even though its tag parsed, because IsCommand is set.
            Assert.False(new ScanDevice { Tag = tag, Data = data, IsCommand = isCommand }.IsValidAdv());
        }

        class Device : IDevice
        {
            public string Tag { get; set; }

            public int FirmwareVersion => 0;

            public string Configuration => null;
        }

        class KeyStore : IKeyStore
        {
            /// <summary>
            /// Throws, so any encoder path that reaches it fails the test.
            /// </summary>
            public Task<IKey> LoadDeviceMasterKey(string deviceHandle) => throw new NotSupportedException();

            /// <summary>
            /// Increments the key's own counter and returns it, so each encode call gets the next
            /// counter value.
            /// </summary>
            public Task<int> UpdateKeyCounter(IKey key, int clientSerial = 0) => Task.FromResult(++key.Counter);
        }
    }
}
