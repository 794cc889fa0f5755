// The gRPC client over a Grpc.Net.Client channel; the address is a full URL ("http(s)://host:port").
using System;
using Grpc.Net.Client;

namespace PelraRio.Grpc.Client
{
    public class ClientNet : ClientBase
    {
        private readonly GrpcChannel channel;

        public ClientNet(string address, Guid clientId, string application, int build, string platform, string model)
            : base(clientId, application, build, platform, model)
        {
            channel = GrpcChannel.ForAddress(address);
        }

        protected override global::PelraRio.Grpc.Common.Model.V1.PelraRio.PelraRioClient Client => new global::PelraRio.Grpc.Common.Model.V1.PelraRio.PelraRioClient(channel);
    }
}
