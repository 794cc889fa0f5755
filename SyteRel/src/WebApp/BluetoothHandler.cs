/*
 * Handles web messages that pause or resume the shared Bluetooth queue, running each queue call on
 * the UI thread through the platform service. Any other action throws.
 */
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    public class BluetoothHandler : IWebMessageHandler
    {
        /// <summary>
        /// Handler key for this class; messages reach it by this value.
        /// </summary>
        public const string Id = "bluetooth-handler";
        private readonly BluetoothQueue bluetoothQueue;
        private readonly IPlatformService platformService;
        private readonly ILogger<BluetoothHandler> logger;

        public BluetoothHandler(BluetoothQueue bluetoothQueue,
            IPlatformService platformService,
            ILogger<BluetoothHandler> logger)
        {
            this.bluetoothQueue = bluetoothQueue ?? throw new ArgumentNullException(nameof(bluetoothQueue));
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            switch (message.HandlerAction)
            {
                case "pause":
                    // The token is captured in the lambda, so the queue sees the caller's
                    // cancellation even though the call runs later on the UI thread.
                    platformService.RunOnUiThread(() => bluetoothQueue.Pause(cancellationToken));
                    break;

                case "resume":
                    platformService.RunOnUiThread(() => bluetoothQueue.Resume(cancellationToken));
                    break;

                default:
                    throw new ApplicationException("Action not handled from BluetoothHandler. Action=" + message.HandlerAction);
            }

            // Returns before the UI-thread work has necessarily run, so callers cannot await the
            // pause or resume itself.
            return Task.CompletedTask;
        }
    }
}
