// The signed command adverts the phone sends to Yesly actuators:
//   [0] 0x40 | type code [1] key index [2..5] counter [6] command [7] channel [8] value [9..12] AES-CCM signature of bytes 0 to 8.
using System;
using System.Linq;
using System.Threading.Tasks;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace GarlaVia
{
    public abstract partial class BleDeviceEncoder
    {
        protected IDevice Device { get; private set; }

        protected IKeyStore KeyStore { get; private set; }

        public static BleDeviceEncoder CreateWithKey(IDevice device, IKey key, IKeyStore keyStore)
        {
            BleDeviceEncoder encoder = DeviceInfo.Is13xxFamilyTag(device.Tag) ? new Device13xxEncoder()
                : DeviceInfo.Is15xxFamilyTag(device.Tag) ? new Device15xxEncoder()
                : throw new NotSupportedException("No Bluetooth command encoder for tag " + device.Tag);

            encoder.Device = device;
            encoder.Key = key;
            encoder.KeyStore = keyStore;
            return encoder;
        }
    }

    public abstract class BleDeviceWithPercentageEncoder : BleDeviceEncoder
    {
        public const int CommandLength = 13;

        private const byte ButtonCommand = 0x01;
        private const byte PercentageCommand = 0x02;

        public Task<byte[]> EncodeButton(int channel, bool pressed)
        {
            return this.EncodeCommand(ButtonCommand, channel, pressed ? 1 : 0);
        }

        public Task<byte[]> EncodePercentage(int channel, int percentage)
        {
            if (percentage < 0 || percentage > 100)
                throw new ArgumentOutOfRangeException(nameof(percentage));

            return this.EncodeCommand(PercentageCommand, channel, percentage);
        }

        private async Task<byte[]> EncodeCommand(byte command, int channel, int value)
        {
            var counter = await this.KeyStore.UpdateKeyCounter(this.Key);

            var frame = new byte[CommandLength];
            frame[0] = (byte)(0x40 | BleDeviceSupport.GetTypeCode(this.Device.Tag));
            frame[1] = (byte)this.Key.Index;
            BitUtils.PutInt32(counter, frame, 2);
            frame[6] = command;
            frame[7] = (byte)channel;
            frame[8] = (byte)value;

            var cipher = new CcmBlockCipher(new AesEngine());
            cipher.Init(true, new AeadParameters(new KeyParameter(this.Key.Secret), 32, this.CreateIV(frame.Skip(2).Take(4).ToArray())));
            cipher.ProcessAadBytes(frame, 0, 9);
            cipher.DoFinal(frame, 9);
            return frame;
        }
    }

    public class Device13xxEncoder : BleDeviceWithPercentageEncoder
    {
    }

    public class Device15xxEncoder : BleDeviceWithPercentageEncoder
    {
    }
}
