namespace PelraRio.Grpc.Common.Model.V1
{
    public sealed partial class ActivateScenarioCommandRequest : Google.Protobuf.IBufferMessage { }
    public sealed partial class SharePlantResponse : Google.Protobuf.IBufferMessage { }
    public sealed partial class ShareRenewResponse : Google.Protobuf.IBufferMessage { }
}
