// The gRPC client over a native Grpc.Core channel; target "host:port" (a "http(s)://host:port" address is reduced to it).
using System;
using Grpc.Core;

namespace PelraRio.Grpc.Client
{
    /// <summary>
    /// Gives the base client stubs over one Grpc.Core channel built in the constructor.
    /// </summary>
    public class ClientCore : ClientBase
    {
        private readonly Channel channel;

        public ClientCore(string address, Guid clientId, string application, int build, string platform, string model, bool useSsl, int keepAliveInSeconds)
            : base(clientId, application, build, platform, model)
        {
            // An absolute http or https URI becomes host:port, with Uri supplying 80 or 443 when
            // no port is given; other strings pass through unchanged.
            var target = Uri.TryCreate(address, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http") ? $"{uri.Host}:{uri.Port}" : address;
            // The keepalive option is in milliseconds, so 30 seconds becomes 30000.
            channel = new Channel(target, useSsl ? new SslCredentials() : ChannelCredentials.Insecure,
                new[] { new ChannelOption("grpc.keepalive_time_ms", keepAliveInSeconds * 1000) });
        }

        /// <summary>
        /// Each access builds a new stub, and all stubs share the channel.
        /// </summary>
        protected override global::PelraRio.Grpc.Common.Model.V1.PelraRio.PelraRioClient Client => new global::PelraRio.Grpc.Common.Model.V1.PelraRio.PelraRioClient(channel);
    }
}
