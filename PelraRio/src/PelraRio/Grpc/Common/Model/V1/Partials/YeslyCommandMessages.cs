namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class CloseFullCommandRequest : IYeslyCommandRequest { }
    public sealed partial class OpenFullCommandRequest : IYeslyCommandRequest { }
    public sealed partial class RebootGatewayCommandRequest : IEntityWithClientInfo { }
    public sealed partial class SequenceResetCommandRequest : IYeslyCommandRequest { }
    public sealed partial class SequenceSetCommandRequest : IYeslyCommandRequest { }
    public sealed partial class SetBrightnessCommandRequest : IYeslyCommandRequest { }
    public sealed partial class SetOpenPercentCommandRequest : IYeslyCommandRequest { }
    public sealed partial class StartActionCommandRequest : IYeslyCommandRequest { }
    public sealed partial class StartCloseCommandRequest : IYeslyCommandRequest { }
    public sealed partial class StartOpenCommandRequest : IYeslyCommandRequest { }
    public sealed partial class StopActionCommandRequest : IYeslyCommandRequest { }
    public sealed partial class StopCloseCommandRequest : IYeslyCommandRequest { }
    public sealed partial class StopCloseFullCommandRequest : IYeslyCommandRequest { }
    public sealed partial class StopOpenCommandRequest : IYeslyCommandRequest { }
    public sealed partial class StopOpenFullCommandRequest : IYeslyCommandRequest { }
    public sealed partial class SwitchOffCommandRequest : IYeslyCommandRequest { }
    public sealed partial class SwitchOnCommandRequest : IYeslyCommandRequest { }
}
