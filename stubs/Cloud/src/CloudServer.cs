// A stand-in for the cloud service: one loopback server with the PelraRio gRPC service and the OAuth2 sign-in endpoints, because the real service can't be had here.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Cloud
{
    public sealed class CloudServer : IAsyncDisposable
    {
        public const int DefaultPort = 5080;

        private CloudServer(WebApplication app, int port)
        {
            App = app;
            Authority = $"http://127.0.0.1:{port}";
            GrpcAddress = $"http://127.0.0.1:{port + 1}";
        }

        public WebApplication App { get; }

        // The sign-in endpoints and the firmware downloads, over HTTP/1.1.
        public string Authority { get; }

        // The gRPC service, over HTTP/2 without TLS (Kestrel offers HTTP/2 on a plain endpoint only when HTTP/1.1 is off).
        public string GrpcAddress { get; }

        // dotnet run --project stubs/Cloud [-- --port N]: sign-in on N, gRPC on N+1.
        public static async Task Main(string[] args)
        {
            var index = Array.IndexOf(args, "--port");
            var server = await Start(index >= 0 ? int.Parse(args[index + 1]) : DefaultPort);
            // The account signed in at the start comes with a plant, "Home", as one set up beforehand: the app has no call that makes a first plant.
            var store = server.App.Services.GetRequiredService<Store>();
            lock (store) store.Find(new PelraRio.Grpc.Common.Model.V1.PlantSelector { PlantName = "Home" }, server.App.Services.GetRequiredService<SignIn>().UserOf(null));
            Console.WriteLine($"Cloud stand-in: sign-in {server.Authority}, gRPC {server.GrpcAddress}");
            await server.App.WaitForShutdownAsync();
        }

        /// <summary>
        /// Builds and starts the server on 127.0.0.1, sign-in on the port and gRPC on the next one (port 0: the first of two free ones).
        /// </summary>
        public static async Task<CloudServer> Start(int port = 0)
        {
            while (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                port = port < IPEndPoint.MaxPort && IsFree(port + 1) ? port : 0;
            }

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(o =>
            {
                o.Listen(IPAddress.Loopback, port, l => l.Protocols = HttpProtocols.Http1);
                o.Listen(IPAddress.Loopback, port + 1, l => l.Protocols = HttpProtocols.Http2);
            });
            builder.Services.AddSingleton<SignIn>();
            builder.Services.AddSingleton(new Store { Authority = $"http://127.0.0.1:{port}" });
            builder.Services.AddGrpc(o => { o.Interceptors.Add<AuthInterceptor>(); o.EnableDetailedErrors = true; });

            var app = builder.Build();
            app.MapGrpcService<PelraRioService>();
            app.Services.GetRequiredService<SignIn>().Map(app);
            app.MapGet("/stand-in/firmware/{name}.bin", (string name) => Results.Bytes(Store.Firmware(name), "application/octet-stream"));
            await app.StartAsync();
            return new CloudServer(app, port);
        }

        private static bool IsFree(int port)
        {
            try
            {
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                listener.Stop();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public ValueTask DisposeAsync() => App.DisposeAsync();
    }
}
