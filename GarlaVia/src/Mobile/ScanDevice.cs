// A device seen in a scan, with what its advert tells.
namespace GarlaVia.Mobile
{
    public class ScanDevice
    {
        public string Tag { get; set; }

        public string Address { get; set; }

        public string HwAddress { get; set; }

        public string Name { get; set; }

        public byte[] Data { get; set; }

        public int FirmwareVersion { get; set; }

        public int Flags { get; set; }

        public bool IsCommand { get; set; }

        public bool IsNoise { get; set; }

        public bool IsRepeater { get; set; }

        /// <summary>
        /// The platform's own scan result.
        /// </summary>
        public object ScanResult { get; set; }

        /// <summary>
        /// True for a well-formed advert of a known device (of the given tag, when one is given):
        /// an EnOcean switch telegram, or a device's status advert, not a command to other devices.
        /// </summary>
        public bool IsValidAdv(string tag = null)
        {
            if (this.Tag == null || this.Data == null || this.IsNoise || (tag != null && tag != this.Tag))
                return false;

            if (this.Tag == BleDeviceSupport.EnoceanTag)
                return BleDeviceSupport.IsEnoceanTelegram(this.Data);

            if (this.IsCommand || this.Data.Length < BleDeviceSupport.StatusAdvLength
                || BleDeviceSupport.GetDeviceTag(BleDeviceSupport.TalvetorBluetoothManufacturerId, this.Data, out _, out _) != this.Tag)
                return false;

            return !DeviceInfo.Is12B2FamilyTag(this.Tag) || Device12B2Data.IsValidAdv(this.Tag, this.FirmwareVersion, 0, this.Data);
        }
    }
}
