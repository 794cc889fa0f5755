namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class DeleteUserRequest : IEntityWithClientInfo { }
    public sealed partial class SharePlantRequest : IEntityWithClientInfo { }
    public sealed partial class ShareRenewRequest : IEntityWithClientInfo { }
}
