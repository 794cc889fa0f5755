namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class AssociateGatewayRequest : IEntityWithClientInfo { }
    public sealed partial class DeleteGatewayRequest : IEntityWithClientInfo { }
    public sealed partial class GetGatewayConfigurationRequest : IEntityWithClientInfo { }
    public sealed partial class UpdateGatewayRequest : IEntityWithClientInfo { }
}
