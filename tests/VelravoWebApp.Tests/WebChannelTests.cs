/*
 * Runs the web app's main activity inside a test application and plays the page side of its web
 * message channel. TestApplication registers Android logging, an activity delegate with a fixed
 * homepage, a dispatcher holding only the Android platform handler, and the WebMessageManager.
 * TestActivity builds its layout from the ids declared here. The Page fixture starts the app and
 * activity once and gets the port from the host. It then sends JSON messages for the tests and
 * returns each reply.
 */
using System;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Threading;
using Android.App;
using Android.Runtime;
using Android.Webkit;
using AndroidX.Core.View;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using Xunit;

[assembly: ResourceDesigner("VelravoWebApp.Tests.Resource", IsApplication = true)]

namespace VelravoWebApp.Tests
{
    /// <summary>
    /// These are the layout and view ids that TestActivity uses to set its content and find its
    /// views.
    /// </summary>
    public class Resource
    {
        public class Layout { public const int activity_main = 0x7f0b0001; }
        public class Id { public const int main = 0x7f080001; public const int custom_web_view = 0x7f080002; }
    }

    public class TestApplication : MainApplication
    {
        /// <summary>
        /// This is the constructor the Android runtime calls when it creates the managed wrapper
        /// for the application object.
        /// </summary>
        public TestApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        protected override string AppsettingsFile => "appsettings.json";

        public override void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            services.AddLogging(builder => builder.AddAndroid("Tests"));
            services.AddSingleton<IMainActivityDelegate, TestActivityDelegate>();
            // AndroidPlatformHandler is the only handler, registered under PlatformHandlerBase.Id,
            // so a message for any other handler id finds no handler.
            services.AddSingleton(new WebMessageDispatcherBuilder().AddHandler<AndroidPlatformHandler>(PlatformHandlerBase.Id));
            services.AddSingleton<WebMessageManager>();
        }
    }

    public class TestActivity : Velravo.WebApp.MainActivity
    {
        protected override void SetupLayoutAndTheme()
        {
            SetContentView(Resource.Layout.activity_main);
            // The activity registers itself as the window-insets listener of the main view.
            ViewCompat.SetOnApplyWindowInsetsListener(FindViewById(Resource.Id.main), this);
        }

        protected override void ClearLayout() { }

        protected override CustomWebView FindCustomWebView() => FindViewById<CustomWebView>(Resource.Id.custom_web_view);
    }

    public class TestActivityDelegate : IMainActivityDelegate
    {
        /// <summary>
        /// The homepage is fixed at localhost, and every lifecycle hook does nothing.
        /// </summary>
        public Uri HomepageUrl() => new Uri("http://localhost/");
        public void OnCreate(Velravo.WebApp.MainActivity mainActivity) { }
        public void OnStart(Velravo.WebApp.MainActivity mainActivity) { }
        public void OnStop(Velravo.WebApp.MainActivity mainActivity) { }
        public void OnPause(Velravo.WebApp.MainActivity mainActivity) { }
        public void OnResume(Velravo.WebApp.MainActivity mainActivity) { }
        public void OnRestart(Velravo.WebApp.MainActivity mainActivity) { }
    }

    // Plays the web page: takes the port the host hands over with "INIT PORT", posts on it and reads the replies.
    public class Page : WebMessagePort.WebMessageCallback
    {
        /// <summary>
        /// Collects every message other than "INIT PORT" as a reply, in arrival order, for Post to
        /// take.
        /// </summary>
        private readonly BlockingCollection<string> received = new BlockingCollection<string>();
        /// <summary>
        /// This event is set once the port is known, and Post waits on it before sending.
        /// </summary>
        private readonly ManualResetEventSlim ready = new ManualResetEventSlim();
        private WebMessagePort port;

        public Page()
        {
            var app = AndroidHost.Start<TestApplication>();
            app.StartActivity(typeof(TestActivity));
            // The web view is fetched through AndroidHost.Run and given this object as its page
            // callback, so the host's messages reach OnMessage.
            AndroidHost.Run(() => MainApplication.Current.MainActivity.WebView).SetPageCallback(this);
        }

        public override void OnMessage(WebMessagePort port, WebMessage message)
        {
            if (message.Data == "INIT PORT")
            {
                // The first port of the init message becomes the page's end. Setting the callback
                // on it routes the host's replies back into OnMessage, and a later "INIT PORT"
                // would replace it.
                this.port = message.GetPorts()[0];
                this.port.SetWebMessageCallback(this);
                ready.Set();
            }
            else
            {
                received.Add(message.Data);
            }
        }

        /// <summary>
        /// Waits up to 10 seconds for the port, posts the JSON, and then waits up to 10 seconds for
        /// the next queued reply. This assumes one reply per message.
        /// </summary>
        public JsonElement Post(string json)
        {
            Assert.True(ready.Wait(10000));
            port.PostMessage(new WebMessage(json));
            Assert.True(received.TryTake(out var reply, 10000));
            return JsonDocument.Parse(reply).RootElement;
        }
    }

    /// <summary>
    /// IClassFixture creates one Page for all tests in this class, so the app starts once and both
    /// tests share one port.
    /// </summary>
    public class WebChannelTests : IClassFixture<Page>
    {
        private readonly Page page;

        public WebChannelTests(Page page) { this.page = page; }

        [Fact]
        public void ClientReadyIsAnsweredWithTheWindowSafeArea()
        {
            // The doubled braces are literal braces in the interpolated string, and the message
            // carries no payload.
            var reply = page.Post($"{{\"id\":\"{Guid.NewGuid()}\",\"handlerId\":\"{PlatformHandlerBase.Id}\",\"handlerAction\":\"client-ready\"}}");

            Assert.Equal(PlatformHandlerBase.Id, reply.GetProperty("handlerId").GetString());
            Assert.Equal("ExecCommand", reply.GetProperty("action").GetString());
            Assert.Equal("safe-area", reply.GetProperty("handlerAction").GetString());
            Assert.Equal(24, reply.GetProperty("payload").GetProperty("top").GetInt32());
            Assert.Equal(48, reply.GetProperty("payload").GetProperty("bottom").GetInt32());
        }

        [Fact]
        public void MessageForUnknownHandlerIsAnsweredWithError()
        {
            var id = Guid.NewGuid();
            // No handler is registered under this id, so the reply must still echo the message id
            // and handler id, with action "Error".
            var reply = page.Post($"{{\"id\":\"{id}\",\"handlerId\":\"no-such-handler\",\"handlerAction\":\"do\",\"payload\":{{\"a\":1}}}}");

            Assert.Equal(id, reply.GetProperty("id").GetGuid());
            Assert.Equal("no-such-handler", reply.GetProperty("handlerId").GetString());
            Assert.Equal("Error", reply.GetProperty("action").GetString());
        }
    }
}
