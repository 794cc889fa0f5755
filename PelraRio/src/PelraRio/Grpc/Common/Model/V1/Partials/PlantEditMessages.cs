namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class SetPlantAddressRequest : IEntityWithClientInfo { }
    public sealed partial class SetPlantAutoawayRequest : IEntityWithClientInfo { }
}
