/*
 * Lets a web page subscribe to presses of one stored button. The handler turns on low-latency BLE
 * scanning and attaches a scan-result handler. For each matching advertisement from that button,
 * the handler sends the page the numbers of the pressed buttons, tagged with the original message
 * id. The subscription lasts until the request's cancellation token fires. That token removes the
 * handler. Unknown actions throw.
 */
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using GarlaVia;
using GarlaVia.Mobile;
using SyteRel.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    public class ButtonCommandReceiver : IWebMessageHandler
    {
        public const string Id = "button-command-receiver";

        private readonly IBluetoothServiceAccessor bluetoothServiceAccessor;
        private readonly PlantDataCache plantDataCache;
        private readonly IPlatformService platformService;
        private readonly ILogger<ButtonCommandReceiver> logger;

        public ButtonCommandReceiver(IBluetoothServiceAccessor bluetoothServiceAccessor,
            PlantDataCache plantDataCache,
            IPlatformService platformService,
            ILogger<ButtonCommandReceiver> logger)
        {
            this.bluetoothServiceAccessor = bluetoothServiceAccessor ?? throw new ArgumentNullException(nameof(bluetoothServiceAccessor));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            switch (message.HandlerAction)
            {
                case "button-press-subscribe":
                    return HandleGetButtonPress(manager, message, cancellationToken);

                default:
                    throw new ApplicationException("Action not handled from ButtonCommandReceiver. Action=" + message.HandlerAction);
            }
        }

        /// <summary>
        /// Completes as soon as the scan handler is attached; results keep arriving afterwards
        /// through manager.SendMessage for as long as the token is live.
        /// </summary>
        private async Task HandleGetButtonPress(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
            // Without a Bluetooth service nothing is subscribed and the page gets no reply.
            if (bluetoothService == null)
            {
                logger.LogWarning("HandleGetButtonPress: bluetooth service is null");
                return;
            }

            // Case-insensitive matching lets a camelCase "buttonId" in the JSON fill ButtonId.
            var requestMessage = JsonSerializer.Deserialize<SubscribeToButtonCommandsRequest>(
                message.Payload,
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

            logger.LogDebug("HandleGetButtonPress: called for {buttonId}", requestMessage.ButtonId);

            // The button comes from the plant data cache; an unknown id ends the request silently
            // apart from a debug log.
            var button = plantDataCache.GetDevice(requestMessage.ButtonId);
            var address = button?.Address;

            if (button == null)
            {
                logger.LogDebug("HandleGetButtonPress: cannot find button {buttonId}", requestMessage.ButtonId);
                return;
            }

            EventHandler<ScanResultEventArgs> scanResultHandler = (e, result) =>
            {
                // Only advertisements valid for the button's tag are handled; everything else from
                // the shared scan is ignored.
                if (result.Device.IsValidAdv(button.Tag))
                {
                    // An advertisement is kept if it comes from the button's own address, or if
                    // the button is ENOCEAN and either the OS is iOS or the signature checked with
                    // the button's key data is valid. Example: an ENOCEAN advert on Android from
                    // another address with a bad signature is dropped. A non-ENOCEAN button is
                    // accepted only from its stored address.
                    if (!(button.Tag == "ENOCEAN" &&
                        (platformService.PlatformOs.ToUpperInvariant() == "IOS" ||
                        ButtonEnoceanData.IsAdvCorrectlySigned(BitUtils.EncodeHexString(button.Data, ""), result.Device.Address, result.Device.Data))) &&
                        result.Device.Address != address)
                        return;

                    // Repeater advertisements are dropped so a relayed press is not reported a
                    // second time.
                    if (result.Device.IsRepeater)
                        return;

                    // Typed as IEnumerable so the ENOCEAN branch can swap in its own sequence. The
                    // 1YP2 branch casts back to List to add to it. Other tags send an empty array
                    // "[]".
                    IEnumerable<int> buttonsPressed = new List<int>();
                    if (button.Tag == "ENOCEAN")
                    {
                        buttonsPressed = ButtonEnoceanData.GetButtonsPressed(button.Tag, result.Device.Data);
                    }
                    else if (button.Tag == "1YP2")
                    {
                        // Checks channels 1 and 2 in order. If only channel 2 reports Pressed, the
                        // payload is "[2]".
                        for (int index = 1; index <= 2; ++index)
                        {
                            if (BleDeviceSupport.GetDeviceButtonStatus(button.Tag, result.Device.Data, index) == ButtonStatus.Pressed)
                                (buttonsPressed as List<int>).Add(index);
                        }
                    }

                    // Every result reuses the subscribing message's Id and HandlerAction, so the
                    // page can match a stream of results to its single request.
                    manager.SendMessage(new HostMessageData
                    {
                        Action = HostMessageAction.Result,
                        HandlerAction = message.HandlerAction,
                        HandlerId = Id,
                        Id = message.Id,
                        Payload = JsonSerializer.Serialize(buttonsPressed)
                    }, cancellationToken);
                }
            };

            bluetoothService.ScanResultReceived += scanResultHandler;

            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.LowLatency);

            // Unsubscribing on cancellation is the only point where this handler is detached from
            // the scan events.
            cancellationToken.Register(() =>
            {
                logger.LogDebug("HandleGetButtonPress: scan interrupted for button {buttonId}", requestMessage.ButtonId);
                bluetoothService.ScanResultReceived -= scanResultHandler;
            });
        }
    }
}
