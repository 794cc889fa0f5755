namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class GetPlantRequest : IEntityWithClientInfo { }
    public sealed partial class GetUserPlantsRequest : IEntityWithClientInfo { }
}
