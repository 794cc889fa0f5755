/*
 * Data for one firmware update: the target device's tag, id and address, a download URL and a
 * firmware version number.
 */
namespace SyteRel.WebApp
{
    public class FirmwareUpdateArgs
    {
        public string DeviceTag { get; set; }
        public string DeviceId { get; set; }
        public string DeviceAddress { get; set; }
        public string DownloadUrl { get; set; }
        public int FirmwareVersion { get; set; }
    }
}
