// Does Android's part for the app on the Android stand-in: starts it from its manifest, launches its main activity, and plays
// its web page: each line read on standard input is one message the page posts, each message that reaches the page is one line out.
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading;
using Android.App;
using Android.Webkit;
using Velravo.WebApp;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            // What the app writes to the console goes to the log (standard error), as on Android; standard output is the page's.
            var output = Console.Out;
            Console.SetOut(Console.Error);
            // The stand-in devices: those devices.json lists on the BLE radio, and the Bliss1 thermostat's page where the settings point.
            Devices.StandInDevices.Load(Path.Combine(AppContext.BaseDirectory, "devices.json"));
            using var bliss1 = Devices.StandInBliss1.Start(new Uri((string)JsonNode.Parse(File.ReadAllText(Path.Combine(AndroidHost.AppDirectory, "Assets", "appsettings.json")))
                ["Bliss1"]["Address"]).Port, "40123");
            var page = new Page(output.WriteLine);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // "press ADDRESS [BUTTON [MILLISECONDS]]" is a person holding a stand-in device's button, as an association asks.
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 1 && words[0] == "press")
                {
                    Devices.StandInDevices.Press(words[1], words.Length > 2 ? int.Parse(words[2]) : 1, words.Length > 3 ? int.Parse(words[3]) : 5000);
                }
                else if (words.Length > 0)
                {
                    page.Post(line);
                }
            }
            // At the end of the input the page stays until the app has been quiet for two seconds.
            while (DateTime.UtcNow - page.LastActivity < TimeSpan.FromSeconds(2))
            {
                Thread.Sleep(100);
            }
        }
    }

    // The web page: keeps the port the app hands over with "INIT PORT", posts on it and hands on what arrives.
    public class Page : WebMessagePort.WebMessageCallback
    {
        private readonly Action<string> onMessage;
        private readonly ManualResetEventSlim ready = new ManualResetEventSlim();
        private WebMessagePort port;

        public Page(Action<string> onMessage)
        {
            this.onMessage = onMessage;
            // The stand-in Google and Facebook sign-ins ask the sign-in server that the app's settings name for their tokens.
            AndroidHost.SignInTokenUrl ??= JsonNode.Parse(File.ReadAllText(Path.Combine(AndroidHost.AppDirectory, "Assets", "appsettings.json")))
                ["GoogleAuthenticationService"]["Authority"] + "/stand-in";
            AndroidHost.Launch();
            AndroidHost.Run(() => MainApplication.Current.MainActivity.WebView).SetPageCallback(this);
        }

        public DateTime LastActivity { get; private set; } = DateTime.UtcNow;

        public override void OnMessage(WebMessagePort port, WebMessage message)
        {
            LastActivity = DateTime.UtcNow;
            if (message.Data == "INIT PORT")
            {
                this.port = message.GetPorts()[0];
                this.port.SetWebMessageCallback(this);
                ready.Set();
            }
            else
            {
                onMessage(message.Data);
            }
        }

        public void Post(string json)
        {
            ready.Wait();
            LastActivity = DateTime.UtcNow;
            port.PostMessage(new WebMessage(json));
        }
    }
}
