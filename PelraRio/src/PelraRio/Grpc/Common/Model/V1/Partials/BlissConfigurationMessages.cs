namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class AddBliss1Request : IEntityWithClientInfo { }
    public sealed partial class AddBliss2ActuatorRequest : IEntityWithClientInfo { }
    public sealed partial class AddBliss2Request : IEntityWithClientInfo { }
    public sealed partial class AssociateBliss1Request : IEntityWithClientInfo { }
    public sealed partial class AssociateBliss2ActuatorRequest : IEntityWithClientInfo { }
    public sealed partial class DeleteBliss2ActuatorRequest : IEntityWithClientInfo { }
    public sealed partial class DeleteBliss2Request : IEntityWithClientInfo { }
    public sealed partial class UpdateBliss2ActuatorHumidityParamsRequest : IEntityWithClientInfo { }
}
