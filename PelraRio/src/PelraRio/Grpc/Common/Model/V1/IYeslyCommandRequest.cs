/*
 * Validates device commands by checking only the plant id and the device id, without the gateway,
 * tag, firmware and serial checks.
 */
using GarlaVia;

namespace PelraRio.Grpc.Common.Model.V1
{
    public interface IYeslyCommandRequest : IEntityWithClientInfo
    {
        string PlantId { get; set; }
        string DeviceId { get; set; }

        public bool IsValidCommand()
        {
            return FieldValidator.IsValidPlant(PlantId) &&
                FieldValidator.IsValidDeviceId(DeviceId);
        }
    }
}
