namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class GetFirmwareInfoRequest : IEntityWithClientInfo { }
    public sealed partial class UpdateDeviceFirmwareVersionRequest : IEntityWithClientInfo { }
    public sealed partial class UpdateGatewayFirmwareRequest : IEntityWithClientInfo { }
}
