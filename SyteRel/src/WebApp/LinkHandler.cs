/*
 * Opens a link from the web page in the platform's browser. Handle accepts only the "open" action
 * and passes the URL from the payload to IPlatformService.OpenUrlInBrowser.
 */
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia;
using PelraRio.Grpc.Client;
using Grpc.Core;
using Velravo.WebApp.WebMessage;
using Velravo.WebApp;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    public class LinkHandler : IWebMessageHandler
    {
        public const string Id = "link-handler";

        private readonly ILogger<LinkHandler> logger;
        private readonly IPlatformService platformService;

        public LinkHandler(IPlatformService platformService, ILogger<LinkHandler> logger)
        {
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// This method is not async, so an unknown action throws straight to the caller instead of
        /// returning a faulted task.
        /// </summary>
        public Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            switch (message.HandlerAction)
            {
                case "open": return HandleOpen(message);
                default: throw new ApplicationException($"Action not handled from {nameof(LinkHandler)}. Action={message.HandlerAction}");
            }
        }

        private async Task HandleOpen(WebMessageData message)
        {
            // The CamelCase policy maps the property URL to the JSON name "url", and matching is
            // case-sensitive, so the payload must be {"url": "..."}.
            var args = JsonSerializer.Deserialize<OpenArguments>((string)message.Payload, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase });
            logger.LogDebug("Opening link: {link}", args.URL);
            await platformService.OpenUrlInBrowser(args.URL);
        }
    }

    public class OpenArguments
    {
        public string URL { get; set; }
    }
}
