namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class MoveRemoteRequest : IEntityWithClientInfo { }
    public sealed partial class RemoveRemoteFromRoomRequest : IEntityWithClientInfo { }
    public sealed partial class UpdateRemoteRequest : IEntityWithClientInfo { }
    public sealed partial class UpdateRoomRequest : IEntityWithClientInfo { }
}
