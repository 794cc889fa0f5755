namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class AddScenarioRequest : IEntityWithClientInfo { }
    public sealed partial class AddTalvetorButtonRequest : IEntityWithClientInfo { }
    public sealed partial class AssociateAgainRequest : IEntityWithClientInfo { }
    public sealed partial class ClearClientsRequest : IEntityWithClientInfo { }
    public sealed partial class DeleteDeviceRequest : IEntityWithClientInfo { }
    public sealed partial class DeleteEnoceanButtonRequest : IEntityWithClientInfo { }
    public sealed partial class DeleteScenarioRequest : IEntityWithClientInfo { }
    public sealed partial class ReplaceDeviceRequest : IEntityWithClientInfo { }
    public sealed partial class UpdateDeviceRequest : IEntityWithClientInfo { }
    public sealed partial class UpdateEnoceanButtonRequest : IEntityWithClientInfo { }
    public sealed partial class UpdateScenarioRequest : IEntityWithClientInfo { }
    public sealed partial class UpdateTalvetorButtonRequest : IEntityWithClientInfo { }
}
