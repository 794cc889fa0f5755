/*
 * Connects the host to the page's script through an HTML5 message channel created by the web view.
 * Init opens a port pair, puts a callback on the host end and hands the other end to the page.
 * SendMessageAsync holds each outgoing message until the first message from the page arrives,
 * which the callback signals through SetClientReady. Dispose detaches the callback and closes the
 * host port.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Android.Net;
using Android.Webkit;

using Velravo.WebApp.WebMessage;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Velravo.WebApp
{
    public class AndroidWebChannel
        : IWebChannel<HostMessageData, WebMessageData>
        , IDisposable
    {
        /// <summary>
        /// Completes once, on the first inbound message, and later sends then pass the wait at
        /// once.
        /// </summary>
        readonly TaskCompletionSource<bool> ClientReady;
        readonly AndroidActivityAccessor activityAccessor;
        readonly ILogger<AndroidWebChannel> logger;

        WebMessagePort[] ports;

        MainActivity mainActivity => activityAccessor.MainActivity;
        CustomWebView webView => mainActivity.WebView;

        public AndroidWebChannel(
            AndroidActivityAccessor activityAccessor,
            ILogger<AndroidWebChannel> logger
        )
        {
            ClientReady = new TaskCompletionSource<bool>();
            this.activityAccessor = activityAccessor ?? throw new ArgumentNullException(nameof(activityAccessor));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public void Init(Action<WebMessageData> onMessageReceived)
        {
            logger.LogInformation("Initializing android web channel");
            ports = webView.CreateWebMessageChannel();
            
            if (ports == null)
            {
                throw new InvalidOperationException("Error while opening web message ports with webview");
            }

            ports[0].SetWebMessageCallback(new CustomWebMessageCallback(this, onMessageReceived, logger));
            // Prep the IWebMessagePort in the HTML5 spec
            System.Uri homepageUrl = mainActivity.ServiceProvider.GetRequiredService<IMainActivityDelegate>().HomepageUrl();
            // Only scheme, host and port are kept, so the port is delivered to any page served
            // from the home page's origin.
            var targetOrigin = homepageUrl.GetLeftPart(UriPartial.Authority);
            webView.PostWebMessage(new Android.Webkit.WebMessage("INIT PORT", new[] { ports[1] }), Android.Net.Uri.Parse(targetOrigin));
            logger.LogInformation("Android web channel successfully initialized");
        }

        public async Task SendMessageAsync(HostMessageData message, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Don't send until we have the ready client message
            var cancelled = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(() => cancelled.TrySetResult(true)))
            {
                // Waits for readiness or cancellation, whichever comes first. The registration is
                // disposed straight after, so its callback does not outlive this call.
                await Task.WhenAny(ClientReady.Task, cancelled.Task);
            }
            cancellationToken.ThrowIfCancellationRequested();

            logger.LogTrace("Sending message on android channel: {Message}", message);
            // The post is queued to the UI thread and not awaited, so the returned task can
            // complete before the message is actually sent.
            mainActivity.RunOnUiThread(() =>
            {
                ports[0].PostMessage(new Android.Webkit.WebMessage(message.Serialize()));
            });
        }

        public void SetClientReady()
        {
            ClientReady.TrySetResult(true);
        }

        public void Dispose()
        {
            logger.LogInformation("Disposing android web channel");
            // Ports stay null when Init never ran or threw before creating them.
            if (ports != null)
            {
                // ports[1] was handed to the page in Init; closing our end releases the channel
                ports[0].SetWebMessageCallback(null);
                ports[0].Close();
            }
        }
    }
}
