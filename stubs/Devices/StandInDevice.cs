// A stand-in for the devices (devices are not rebuilt here): what every stand-in BLE device shares. It advertises its status
// the way BleDeviceSupport reads it, keeps what is written to its characteristics and answers reads from it, checks signed
// frames (the 12B2 header) under the key it holds, and takes a firmware (signed start, chunks, signed end).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Bluetooth;
using GarlaVia;

namespace Devices
{
    public abstract class StandInDevice : IStandInPeripheral
    {
        protected readonly Dictionary<Guid, byte[]> values = new Dictionary<Guid, byte[]>();
        private DateTime pressedUntil;
        private int pressed;
        protected readonly byte typeCode;
        protected readonly byte[] addressBytes;
        private byte[] firmware;
        private uint firmwareCrc;
        private int counter;

        protected StandInDevice(string tag, string address, int firmwareVersion)
        {
            Tag = tag;
            Address = address.ToUpperInvariant();
            typeCode = BleDeviceSupport.GetTypeCode(tag);
            addressBytes = BitUtils.DecodeHexString(address, ":");
            FirmwareVersion = firmwareVersion;
        }

        public string Tag { get; }

        public string Address { get; }

        public int FirmwareVersion { get; }

        public byte Flags { get; protected set; }

        // Bits 0/1: channel 1/2 on.
        public byte Status { get; protected set; }

        // Channel 1 value.
        public byte Value { get; protected set; }

        // The last firmware taken whole.
        public byte[] Firmware { get; private set; }

        // Its button (1 or 2), while held.
        protected int Pressed => DateTime.UtcNow < pressedUntil ? pressed : 0;

        protected abstract Guid Service { get; }

        protected abstract Guid[] Characteristics { get; }

        public IReadOnlyDictionary<Guid, Guid[]> Services => new Dictionary<Guid, Guid[]> { [Service] = Characteristics };

        public virtual (int ManufacturerId, byte[] Data)? Advert
        {
            get
            {
                lock (this)
                {
                    var data = new byte[BleDeviceSupport.StatusAdvLength];
                    data[0] = typeCode;
                    addressBytes.CopyTo(data, 1);
                    data[7] = (byte)FirmwareVersion;
                    data[8] = Flags;
                    data[9] = (byte)(Status | (Pressed == 0 ? 0 : 1 << (Pressed + 1)));
                    data[10] = Value;
                    return (BleDeviceSupport.TalvetorBluetoothManufacturerId, data);
                }
            }
        }

        // Holds its button for a while, advertising it.
        public virtual void Press(int button, int holdMilliseconds)
        {
            lock (this)
            {
                pressed = button;
                pressedUntil = DateTime.UtcNow.AddMilliseconds(holdMilliseconds);
            }
            StandInRadio.Advertise(this);
        }

        public GattStatus Read(Guid characteristic, out byte[] value)
        {
            lock (this)
            {
                value = values.TryGetValue(characteristic, out var stored) ? stored : Array.Empty<byte>();
                return GattStatus.Success;
            }
        }

        public GattStatus Write(Guid characteristic, byte[] value)
        {
            lock (this)
                return Take(characteristic, value ?? Array.Empty<byte>()) ? GattStatus.Success : GattStatus.Failure;
        }

        public virtual void Received(int manufacturerId, byte[] data)
        {
        }

        // Takes a write; false answers an error.
        protected abstract bool Take(Guid characteristic, byte[] data);

        // The payload of a frame signed under the secret, or null.
        protected static byte[] Verify(byte[] frame, byte[] secret)
        {
            if (secret == null || frame.Length < Device12B2Encoder.HeaderLength)
                return null;

            var payload = frame.Skip(Device12B2Encoder.HeaderLength).ToArray();
            return Header(payload, frame.Skip(6).Take(4).ToArray(), secret).SequenceEqual(frame.Take(Device12B2Encoder.HeaderLength)) ? payload : null;
        }

        protected byte[] Sign(byte[] payload, byte[] secret)
        {
            var counterBytes = new byte[4];
            BitUtils.PutInt32(++counter, counterBytes, 0);
            return Header(payload, counterBytes, secret).Concat(payload).ToArray();
        }

        private static byte[] Header(byte[] payload, byte[] counter, byte[] secret)
        {
            var key = new PlantKey { Secret = Convert.ToBase64String(secret) };
            return new Device12B2Encoder { Key = key }.Encode12B2Header(payload, counter, default);
        }

        protected bool TakeFirmware(byte[] data, byte[] secret)
        {
            if (data.Length > 5 && data[0] == 0x02 && firmware != null)
            {
                var offset = (int)BitUtils.GetUInt32(data, 1);
                if (offset + data.Length - 5 > firmware.Length)
                    return false;
                Array.Copy(data, 5, firmware, offset, data.Length - 5);
                return true;
            }

            var payload = Verify(data, secret);
            if (payload?.Length >= 9 && payload[0] == 0x01)
            {
                firmware = new byte[BitUtils.GetUInt32(payload, 1)];
                firmwareCrc = BitUtils.GetUInt32(payload, 5);
                return true;
            }

            if (payload?.Length == 1 && payload[0] == 0x03 && firmware != null && Device12B2Encoder.Crc32(firmware) == firmwareCrc)
            {
                Firmware = firmware;
                firmware = null;
                return true;
            }

            return false;
        }
    }
}
