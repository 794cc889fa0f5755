// A stand-in for the devices (devices are not rebuilt here): the Bliss1 thermostat's own web page, on loopback. "/" shows
// its serial number; "/form?SSI=&PWD=&HOST=&PORT=" takes the Wi-Fi network and the MQTT broker, which it keeps.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Devices
{
    public sealed class StandInBliss1 : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        private StandInBliss1(int port, string serialNumber)
        {
            SerialNumber = serialNumber;
            Address = $"http://127.0.0.1:{port}";
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            _ = Task.Run(Serve);
        }

        // The page's address, for the app's Bliss1:Address setting.
        public string Address { get; }

        public string SerialNumber { get; }

        public string Ssid { get; private set; }

        public string Password { get; private set; }

        public string Host { get; private set; }

        public string Port { get; private set; }

        // Port 0 picks a free one.
        public static StandInBliss1 Start(int port, string serialNumber)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            return new StandInBliss1(port, serialNumber);
        }

        public void Dispose() => listener.Close();

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    await Answer(await listener.GetContextAsync());
                }
                catch (Exception) when (listener.IsListening)
                {
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private async Task Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string page = null;
            if (request.Url.AbsolutePath == "/")
            {
                page = $"<html><body><h1>Bliss</h1><p>Thermostat S/N: {SerialNumber}</p></body></html>";
            }
            else if (request.Url.AbsolutePath == "/form" && request.QueryString["SSI"] != null)
            {
                Ssid = request.QueryString["SSI"];
                Password = request.QueryString["PWD"];
                Host = request.QueryString["HOST"];
                Port = request.QueryString["PORT"];
                page = "<html><body><p>Configuration saved</p></body></html>";
            }

            context.Response.StatusCode = page == null ? 404 : 200;
            var body = Encoding.UTF8.GetBytes(page ?? "Not found");
            context.Response.ContentType = "text/html";
            await context.Response.OutputStream.WriteAsync(body);
            context.Response.Close();
        }
    }
}
