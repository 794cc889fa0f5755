// A stand-in for the devices (devices are not rebuilt here): the Talvetor gateway. It lists its Wi-Fi networks, takes its
// secret with the first Wi-Fi configuration (a frame signed under that secret), then only frames signed under it, keeps
// the Wi-Fi and gateway configuration and functioning mode written, counts reboot commands and takes Bliss2 firmware.
using System;
using System.Linq;
using System.Text;
using GarlaVia;

namespace Devices
{
    public class StandInGateway : StandInDevice
    {
        public StandInGateway(string address, int firmwareVersion, string[] wifiNetworks)
            : base("GATEWAY", address, firmwareVersion)
        {
            values[DeviceGatewayChannel.WifiNetworksCharacteristic] = Encoding.UTF8.GetBytes(string.Join("\n", wifiNetworks ?? Array.Empty<string>()));
        }

        public byte[] Secret { get; private set; }

        public string Ssid { get; private set; }

        public string Password { get; private set; }

        public int Reboots { get; private set; }

        protected override Guid Service => DeviceGatewayChannel.ServiceId;

        protected override Guid[] Characteristics => new[]
        {
            DeviceGatewayChannel.WifiNetworksCharacteristic, DeviceGatewayChannel.WifiConfigurationCharacteristic, DeviceGatewayChannel.ConfigurationCharacteristic,
            DeviceGatewayChannel.FunctioningModeCharacteristic, DeviceGatewayChannel.CommandCharacteristic, DeviceGatewayChannel.FirmwareCharacteristic,
        };

        // The button sets flag 8 while held.
        public override (int ManufacturerId, byte[] Data)? Advert
        {
            get
            {
                var advert = base.Advert.Value;
                if (Pressed != 0)
                    advert.Data[8] |= 8;
                return advert;
            }
        }

        protected override bool Take(Guid characteristic, byte[] data)
        {
            if (characteristic == DeviceGatewayChannel.FirmwareCharacteristic)
                return TakeFirmware(data, Secret);

            if (characteristic == DeviceGatewayChannel.WifiConfigurationCharacteristic)
            {
                var fields = Fields(data.Skip(Device12B2Encoder.HeaderLength).ToArray());
                var secret = fields?[0].Length > 0 ? fields[0] : Secret;
                if (fields == null || Verify(data, secret) == null)
                    return false;
                Secret = secret;
                Ssid = Encoding.UTF8.GetString(fields[1]);
                Password = Encoding.UTF8.GetString(fields[2]);
            }
            else
            {
                var payload = Verify(data, Secret);
                if (payload == null || characteristic == DeviceGatewayChannel.WifiNetworksCharacteristic)
                    return false;
                if (characteristic == DeviceGatewayChannel.FunctioningModeCharacteristic && payload.Length == 1)
                    Flags = (byte)((Flags & ~(int)TalvetorGatewayFlags.ContinuousMode) | payload[0]);
                if (characteristic == DeviceGatewayChannel.CommandCharacteristic && payload.SequenceEqual(new byte[] { 1 }))
                    Reboots++;
            }

            values[characteristic] = data;
            return true;
        }

        // The three length-prefixed fields of a Wi-Fi configuration, or null.
        private static byte[][] Fields(byte[] payload)
        {
            var fields = new byte[3][];
            var offset = 0;
            for (var i = 0; i < 3; i++)
            {
                if (offset >= payload.Length || offset + 1 + payload[offset] > payload.Length)
                    return null;
                fields[i] = payload.Skip(offset + 1).Take(payload[offset]).ToArray();
                offset += 1 + payload[offset];
            }
            return fields;
        }
    }
}
