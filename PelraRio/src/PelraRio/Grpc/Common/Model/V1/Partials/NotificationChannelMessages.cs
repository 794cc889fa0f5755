namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class OpenNotificationChannelRequest : IEntityWithClientInfo { }
}
