/*
 * Gives any request that carries device details a single validity check, built as a chain of
 * FieldValidator calls joined with && so that the first failing field ends the check.
 */
using GarlaVia;

namespace PelraRio.Grpc.Common.Model.V1
{
    public interface IRequestWithDeviceInfo : IEntityWithClientInfo
    {
        public string PlantId { get; set; }
        public string DeviceId { get; set; }
        public string DeviceTag { get; set; }
        public string GatewayId { get; set; }
        public int DeviceFirmwareVersion { get; set; }
        public int GatewayFirmwareVersion { get; set; }
        public string DeviceSerialNumber { get; set; }

        public bool IsValidDevice()
        {
            // A null GatewayId passes only when DeviceTag is exactly "BLISS1". A null gateway with
            // any other tag fails. A non-null gateway must pass IsValidGateway whatever the tag
            // is.
            return FieldValidator.IsValidPlant(PlantId) &&
                FieldValidator.IsValidDeviceId(DeviceId) &&
                // Gateway device Id is allowed to be null.
                ((GatewayId == null && DeviceTag == "BLISS1") || (GatewayId != null && FieldValidator.IsValidGateway(GatewayId))) &&
                FieldValidator.IsValidTag(DeviceTag) &&
                FieldValidator.IsValidFirmwareVersion(GatewayFirmwareVersion) &&
                FieldValidator.IsValidFirmwareVersion(DeviceFirmwareVersion) &&
                FieldValidator.IsValidSerialNumber(DeviceSerialNumber);
        }
    }
}
