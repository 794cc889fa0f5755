// A stand-in for the devices (devices are not rebuilt here): puts the devices a data file lists on the Android stand-in's
// BLE radio. The file is a JSON array of {"tag", "address", "firmwareVersion", "wifiNetworks" (gateway only)}.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Bluetooth;

namespace Devices
{
    public static class StandInDevices
    {
        // Replaces the radio's peripherals (and forgets the adverts sent) with the devices the file lists.
        public static StandInDevice[] Load(string devicesJsonPath)
        {
            var entries = JsonSerializer.Deserialize<Entry[]>(File.ReadAllText(devicesJsonPath), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            var devices = entries.Select(e => e.Tag == "GATEWAY"
                ? (StandInDevice)new StandInGateway(e.Address, e.FirmwareVersion, e.WifiNetworks)
                : new StandInYesly(e.Tag, e.Address, e.FirmwareVersion)).ToArray();

            StandInRadio.Clear();
            foreach (var device in devices)
                StandInRadio.Add(device);
            return devices;
        }

        public static StandInDevice Get(string address) =>
            StandInRadio.Peripherals.OfType<StandInDevice>().FirstOrDefault(d => string.Equals(d.Address, address, StringComparison.OrdinalIgnoreCase));

        // Presses a device's button (1 or 2) and holds it for a while: a button's press advert, an actuator's or gateway's setup press.
        public static void Press(string address, int button = 1, int holdMilliseconds = 2000) => Get(address).Press(button, holdMilliseconds);

        private sealed class Entry
        {
            public string Tag { get; set; }
            public string Address { get; set; }
            public int FirmwareVersion { get; set; }
            public string[] WifiNetworks { get; set; }
        }
    }
}
