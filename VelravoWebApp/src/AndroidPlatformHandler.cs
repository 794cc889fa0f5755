/*
 * Handles web messages that the web client addresses to the platform handler. On "client-ready" it
 * replies with the stored safe-area insets, or 0 0 when SetSafeArea has not been called. On
 * "set-navigation" it runs the callback stored by OnAppLoaded once on the UI thread, then records
 * whether the page is the root. SetSafeArea and OnAppLoaded take effect only if they are called
 * before the matching message arrives.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Velravo.WebApp.WebMessage;

namespace Velravo.WebApp
{
    public class AndroidPlatformHandler : PlatformHandlerBase
    {
        private readonly IPlatformService platformService;
        private readonly ILogger<AndroidPlatformHandler> logger;
        private Action onAppLoaded;
        /// <summary>
        /// Null until SetSafeArea is called; read when the client reports it is ready.
        /// </summary>
        private SafeAreaPayload safeArea;

        public AndroidPlatformHandler(IPlatformService platformService, ILogger<AndroidPlatformHandler> logger)
        {
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public override async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            switch (message.HandlerAction)
            {
                case "client-ready":
                    logger.LogDebug("Client started listening on web channel");
                    if (this.safeArea != null)
                    {
                        logger.LogDebug("Sending safe areas: {Top}\u00A0{Bottom}", safeArea.Top,safeArea.Bottom);
                        var safeAreaMessage = new HostMessageData
                        {
                            HandlerId = Id,
                            Action = HostMessageAction.ExecCommand,
                            HandlerAction = "safe-area",
                        };

                        safeAreaMessage.SetPayload(safeArea);
                        await manager.SendMessage(safeAreaMessage, cancellationToken);
                    }
                    else
                    {
                        logger.LogDebug("No safe area available, sending: 0 0");
                        var safeAreaMessage = new HostMessageData
                        {
                            HandlerId = Id,
                            Action = HostMessageAction.ExecCommand,
                            HandlerAction = "safe-area",
                        };

                        // Sends a zero payload so the client receives a safe-area command in both
                        // branches.
                        safeAreaMessage.SetPayload(new SafeAreaPayload(0,0));

                        await manager.SendMessage(safeAreaMessage, cancellationToken);
                    }

                    break;
                case "set-navigation":
                    var payload = Deserialize<SetNavigationPayload>(message.Payload);
                    if (this.onAppLoaded != null)
                    {
                        logger.LogInformation("Invoking onAppLoaded");
                        await this.platformService.RunOnUiThread(this.onAppLoaded);
                        // Cleared after running so later set-navigation messages do not invoke the
                        // callback again.
                        this.onAppLoaded = null;
                    }
                    // A missing IsRoot value counts as not root.
                    this.IsRoot = payload.IsRoot.GetValueOrDefault(false);
                    break;
            }
        }

        public void OnAppLoaded(Action onAppLoaded)
        {
            // Replaces any earlier callback that has not run yet; only the latest one runs.
            this.onAppLoaded = onAppLoaded;
        }

        public void SetSafeArea(uint top, uint bottom)
        {
            this.safeArea = new SafeAreaPayload(top, bottom);
        }
    }
}
