/*
 * Handles each message the page posts on the host port. It parses the data into WebMessageData,
 * marks the channel ready so waiting sends can proceed, and passes the parsed message to the
 * handler given to Init.
 */
using System;

using Android.Runtime;
using Android.Webkit;

using Microsoft.Extensions.Logging;
using Velravo.WebApp.WebMessage;
using Android.Content;

namespace Velravo.WebApp
{
    class CustomWebMessageCallback
        : WebMessagePort.WebMessageCallback
    {
        readonly AndroidWebChannel channel;
        readonly Action<WebMessageData> onMessageReceived;
        readonly ILogger logger;

        public CustomWebMessageCallback(
            AndroidWebChannel channel,
            Action<WebMessageData> onMessageReceived,
            ILogger logger
        )
        {
            this.channel = channel ?? throw new ArgumentNullException(nameof(channel));
            this.onMessageReceived = onMessageReceived ?? throw new ArgumentNullException(nameof(onMessageReceived));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public override void OnMessage(WebMessagePort port, Android.Webkit.WebMessage webMessage)
        {
            var parsedData = WebMessageData.Deserialize(webMessage.Data);
            // Comes after parsing, so if Deserialize throws, readiness is not set and the handler
            // is not called.
            channel.SetClientReady();
            logger.LogTrace("Received web message: {Message}", parsedData);
            onMessageReceived(parsedData);
        }
    }
}
