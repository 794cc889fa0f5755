// A stand-in for the devices (devices are not rebuilt here): a Yesly actuator (13xx, 15xx) or Talvetor button (1Yxx).
// It takes a plain master key while its button is held, then only frames signed under that key; answers the signed
// challenge; keeps slave keys; a button advertises only when pressed or awaked, an actuator always, and an actuator
// applies the signed command adverts the phone sends (button: toggles the channel; percentage: sets its value).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Bluetooth;
using GarlaVia;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace Devices
{
    public class StandInYesly : StandInDevice
    {
        private const int AwakeMilliseconds = 5000;

        private readonly Dictionary<int, byte[]> slaveKeys = new Dictionary<int, byte[]>();
        private DateTime awakeUntil;

        public StandInYesly(string tag, string address, int firmwareVersion)
            : base(tag, address, firmwareVersion)
        {
        }

        public byte[] MasterKey { get; private set; }

        public IReadOnlyDictionary<int, byte[]> SlaveKeys => slaveKeys;

        private bool IsButton => DeviceInfo.IsTalvetorButtonTag(Tag);

        protected override Guid Service => IsButton ? Device1YxxChannel.ServiceId
            : DeviceInfo.Is15xxFamilyTag(Tag) ? Device15xxChannel.ServiceId : Device13xxChannel.ServiceId;

        protected override Guid[] Characteristics => IsButton
            ? new[] { YeslyDeviceChannel.ConfigurationCharacteristic, YeslyDeviceChannel.MasterKeyCharacteristic, YeslyDeviceChannel.AuthenticationCharacteristic, YeslyDeviceChannel.FirmwareCharacteristic }
            : new[] { YeslyDeviceChannel.ConfigurationCharacteristic, YeslyDeviceChannel.MasterKeyCharacteristic, YeslyDeviceChannel.AuthenticationCharacteristic, YeslyDeviceChannel.FirmwareCharacteristic,
                YeslyActuatorChannel.SlaveKeyCharacteristic, YeslyActuatorChannel.ScenarioCharacteristic, YeslyActuatorChannel.ButtonCharacteristic };

        public override (int ManufacturerId, byte[] Data)? Advert
        {
            get
            {
                lock (this)
                    return IsButton && Pressed == 0 && DateTime.UtcNow >= awakeUntil ? null : base.Advert;
            }
        }

        protected override bool Take(Guid characteristic, byte[] data)
        {
            if (characteristic == YeslyDeviceChannel.FirmwareCharacteristic)
                return TakeFirmware(data, MasterKey);

            var payload = Verify(data, MasterKey);
            if (characteristic == YeslyDeviceChannel.MasterKeyCharacteristic)
            {
                if (payload?.Length == 0)
                    MasterKey = null;
                else if (Pressed != 0 && (data.Length == 16 || data.Length == 24 || data.Length == 32))
                    MasterKey = data;
                else
                    return false;
                return true;
            }

            if (characteristic == YeslyDeviceChannel.AuthenticationCharacteristic)
            {
                values.Remove(characteristic);
                if (payload != null)
                    values[characteristic] = Sign(payload, MasterKey);
                return payload != null;
            }

            if (payload == null)
                return false;

            if (characteristic == YeslyActuatorChannel.SlaveKeyCharacteristic && payload.Length > 1)
                slaveKeys[payload[0]] = payload.Skip(1).ToArray();
            values[characteristic] = data;
            return true;
        }

        public override void Received(int manufacturerId, byte[] data)
        {
            if (manufacturerId != BleDeviceSupport.TalvetorBluetoothManufacturerId)
                return;

            lock (this)
            {
                if (data.Length == 9)
                {
                    if (!data.Take(4).SequenceEqual(addressBytes.Skip(2).Take(4)) && !data.Skip(1).Take(3).All(b => b == 0xFF))
                        return;
                    awakeUntil = DateTime.UtcNow.AddMilliseconds(AwakeMilliseconds);
                }
                else if (data.Length != BleDeviceWithPercentageEncoder.CommandLength || IsButton || data[0] != (0x40 | typeCode)
                    || !IsSigned(data) || !Apply(data[6], data[7], data[8]))
                {
                    return;
                }
            }
            StandInRadio.Advertise(this);
        }

        // The command's signature under the key of its index (0 the master key).
        private bool IsSigned(byte[] command)
        {
            var key = command[1] == 0 ? MasterKey : slaveKeys.GetValueOrDefault(command[1]);
            if (key == null)
                return false;

            var iv = new byte[13];
            Array.Copy(command, 2, iv, 0, 4);
            var cipher = new CcmBlockCipher(new AesEngine());
            cipher.Init(true, new AeadParameters(new KeyParameter(key), 32, iv));
            cipher.ProcessAadBytes(command, 0, 9);
            var signature = new byte[4];
            cipher.DoFinal(signature, 0);
            return signature.SequenceEqual(command.Skip(9));
        }

        private bool Apply(byte command, int channel, byte value)
        {
            if (channel < 1 || channel > 2)
                return false;

            var bit = (byte)(1 << (channel - 1));
            if (command == 0x01 && value == 1)
                Status ^= bit;
            else if (command == 0x02 && value <= 100)
            {
                Status = (byte)(value > 0 ? Status | bit : Status & ~bit);
                if (channel == 1)
                    Value = value;
            }
            else
                return false;
            return true;
        }
    }
}
