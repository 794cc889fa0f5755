/*
 * Serves firmware requests from the Blazor client: a "check" request is forwarded over gRPC, while
 * an "update" request gets the firmware image onto the device by the route its tag selects.
 * Yesly-family devices are flashed over Bluetooth once their stored master key has been verified.
 * Bliss devices are flashed through their gateway using the gateway's stored secret, and gateways
 * are asked over gRPC to fetch the image themselves. After a Yesly or gateway update the new
 * version is recorded through another gRPC call. Progress, failure and success are each sent back
 * as a camelCase JSON reply that echoes the request's handler id, message id and action.
 */
using System;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using GarlaVia;
using GarlaVia.Mobile;
using PelraRio.Grpc.Common.Model.V1;
using SyteRel.WebApp.Utils;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    /// <summary>
    /// Handler used to check or update device firmware.
    /// </summary>
    /// <remarks>
    /// From Blazor Wasm (client side) handle following requests:
    /// - Check firmware available updates for device tag
    /// - Update device firmware
    /// 
    /// From Webapp server side services handle following requests:
    /// - Get last available firmware version for device tag ==> updateFirmware
    /// - Update device firmware version ==> updateDeviceFirmwareVersion
    /// 
    /// Side Blazor --> handler --> grpc --> services --> handler --> side Blazor
    /// </remarks>
    public class FirmwareHandler: BaseGrpcHandler, IWebMessageHandler
    {
        #region members

        /// <summary>
        /// Identifier string for this handler; being const, its value is copied into referencing
        /// code at compile time, so changing it means rebuilding those callers.
        /// </summary>
        public const string Id = "firmware-handler";

        /// <summary>
        /// Supplies the Bluetooth service used to open channels to Yesly devices and to the gateway
        /// that relays Bliss updates.
        /// </summary>
        private readonly IBluetoothServiceAccessor bluetoothServiceAccessor;
        private readonly IHttpClientFactory httpClientFactory;
        /// <summary>
        /// Source of per-device master keys; it is also passed into the Yesly channel for the key
        /// check.
        /// </summary>
        private readonly IKeyStore keyStore;
        private readonly ILogger<FirmwareHandler> logger;
        /// <summary>
        /// Provides the current plant id and versions for every gRPC update request, plus the Bliss
        /// and gateway device records.
        /// </summary>
        private readonly PlantDataCache plantDataCache;

        #endregion

        #region builder

        public FirmwareHandler(GrpcService grpcService, AuthenticationService authenticationService,
            IBluetoothServiceAccessor bluetoothServiceAccessor, IHttpClientFactory httpClientFactory, 
            IKeyStore keyStore, PlantDataCache plantDataCache, ILogger<FirmwareHandler> logger)
            : base(grpcService, authenticationService)
        {
            // Each dependency is checked here, so a missing one fails at construction rather than
            // partway through a firmware update.
            this.bluetoothServiceAccessor = bluetoothServiceAccessor ?? throw new ArgumentNullException(nameof(bluetoothServiceAccessor));
            this.httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
            this.keyStore = keyStore ?? throw new ArgumentNullException(nameof(keyStore));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        #endregion

        #region IWebMessageHandler

        public Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Action strings are compared exactly and case-sensitively; anything other than
            // "check" or "update" throws instead of sending a reply.
            if (message.HandlerAction == "check")
            {
                // The request type, its protobuf parser and the gRPC method selector are handed to
                // the base class helper, which carries out the rest of the exchange.
                return HandleGenericMessage<GetFirmwareInfoRequest, GetFirmwareInfoResponse>(manager, message,
                    GetFirmwareInfoRequest.Parser, client => client.GetFirmwareInfo, cancellationToken);
            }
            else if (message.HandlerAction == "update")
            {
                return HandleUpdate(manager, message, cancellationToken);
            }
            else throw new ApplicationException("Action not handled from FirmwareHandler. Action=" + message.HandlerAction);
        }


        public async Task HandleUpdate(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Payload keys bind regardless of case, so "deviceTag" and "DeviceTag" both fill the
            // same property.
            var args = JsonSerializer.Deserialize<FirmwareUpdateArgs>(message.Payload,
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

            // Stays empty for gateway tags, because a gateway receives only the download URL and
            // fetches the image itself.
            var firmwareBytes = Array.Empty<byte>();

            // from smartphone - download device firmware
            if (!DeviceInfo.IsTalvetorGatewayTag(args.DeviceTag))
            {
                try
                {
                    // The whole image is read into memory before any device connection is opened,
                    // so a bad URL fails before the device is touched.
                    using var client = new HttpClient();

                    // get firmware bytes
                    firmwareBytes = await client.GetByteArrayAsync(args.DownloadUrl);
                }
                catch (Exception ex)
                {
                    // A download error ends the request with a fail reply, and no device is
                    // contacted.
                    logger.LogWarning(ex, "Error while downloading firmware. DownloadURL={DownloadURL}.", args.DownloadUrl);
                    await SendFailMessage(args.DeviceTag, manager, message, cancellationToken);
                    return;
                }
            }

            // from a Yesly device
            if (DeviceInfo.IsYeslyFamilyTag(args.DeviceTag))
            {
                // load his master key
                var deviceMasterKey = await keyStore.LoadDeviceMasterKey(args.DeviceId);

                // Without a stored master key the device cannot be authenticated, so the update is
                // refused before any Bluetooth connection is made.
                if (deviceMasterKey == null)
                {
                    logger.LogWarning("Can not find master key. DeviceId={DeviceId}.", args.DeviceId);
                    await SendFailMessage(args.DeviceTag, manager, message, cancellationToken);
                    return;
                }

                // update yesly firmware
                var ok = await UpdateYeslyFirmware(args, manager, message, deviceMasterKey, keyStore, firmwareBytes, cancellationToken);

                // False covers both a rejected master key and a failed transfer; in either case
                // the device has already been disconnected.
                if (!ok)
                {
                    logger.LogWarning("Can not update device firmware. DeviceId={DeviceId}.", args.DeviceId);
                    await SendFailMessage(args.DeviceTag, manager, message, cancellationToken);
                    return;
                }

                // update device firmware version
                var response = await UpdateDeviceFirmwareVersion();

                // The device is already flashed at this point, yet a failed version record still
                // sends a fail reply to the client.
                if (response.RequestResult != RequestResult.Success)
                {
                    logger.LogDebug("Update firmware version failed. DeviceId={DeviceId}, DeviceTag={DeviceTag}.",
                        args.DeviceId, args.DeviceTag);
                    await SendFailMessage(args.DeviceTag, manager, message, cancellationToken);
                    return;
                }

                // Local function scoped to this block, with a same-named copy in the gateway
                // block. It throws ApplicationException when no current plant is cached, and that
                // exception leaves HandleUpdate without sending a fail reply.
                async Task<UpdateDeviceFirmwareVersionResponse> UpdateDeviceFirmwareVersion()
                {
                    var client     = await grpcService.GetClient(cancellationToken);
                    var request    = new UpdateDeviceFirmwareVersionRequest
                    {
                        PlantId       = plantDataCache.GetCurrentPlantId() ?? throw new ApplicationException("Current plant not found."),
                        PlantVersions = plantDataCache.GetCurrentPlantVersions(),
                        DeviceTag     = args.DeviceTag,
                        DeviceId      = args.DeviceId,
                        FirmwareVersion = args.FirmwareVersion
                    };
                    var token      = await GetToken(cancellationToken);
                    var response   = await client.UpdateDeviceFirmwareVersion(request, token, cancellationToken);
                    return response;
                }
            }

            // from a bliss
            else if (args.DeviceTag == "BLISS2" || args.DeviceTag == "1321-8-230-S000")
            {
                // Two literal tags select this route. Unlike the Yesly and gateway routes, this
                // branch records no firmware version afterwards.
                var ok = await UpdateBlissFirmware(args, manager, message, firmwareBytes, cancellationToken);

                // False here also covers a missing Bliss or gateway record, both of which fail
                // before any connection is opened.
                if (!ok)
                {
                    logger.LogWarning("Can not update device firmware. DeviceId={DeviceId}.", args.DeviceId);
                    await SendFailMessage(args.DeviceTag, manager, message, cancellationToken);
                    return;
                }
            }

            // gateway from GSM
            else if (DeviceInfo.IsTalvetorGatewayTag(args.DeviceTag))
            {
                // Branches are tested in order, so a tag that matches the Yesly test never reaches
                // this branch. Gateway tags are the ones that skipped the download above.
                var ok = await UpdateGatewayFirmware(args, cancellationToken);

                if (!ok)
                {
                    logger.LogWarning("Can not update gateway firmware. DeviceId={DeviceId}.", args.DeviceId);
                    await SendFailMessage(args.DeviceTag, manager, message, cancellationToken);
                    return;
                }



                // update device firmware version
                var response = await UpdateDeviceFirmwareVersion();

                if (response.RequestResult != RequestResult.Success)
                {
                    logger.LogDebug("Update firmware version failed. DeviceId={DeviceId}, DeviceTag={DeviceTag}.",
                        args.DeviceId, args.DeviceTag);
                    await SendFailMessage(args.DeviceTag, manager, message, cancellationToken);
                    return;
                }

                // Builds the same request as the Yesly block's local function, from the same args
                // and cache.
                async Task<UpdateDeviceFirmwareVersionResponse> UpdateDeviceFirmwareVersion()
                {
                    var client = await grpcService.GetClient(cancellationToken);
                    var request = new UpdateDeviceFirmwareVersionRequest
                    {
                        PlantId = plantDataCache.GetCurrentPlantId() ?? throw new ApplicationException("Current plant not found."),
                        PlantVersions = plantDataCache.GetCurrentPlantVersions(),
                        DeviceTag = args.DeviceTag,
                        DeviceId = args.DeviceId,
                        FirmwareVersion = args.FirmwareVersion
                    };
                    var token = await GetToken(cancellationToken);
                    var response = await client.UpdateDeviceFirmwareVersion(request, token, cancellationToken);
                    return response;
                }
            }
            else
            {
                // Unmatched tags are reported as a failure, but only after the image has already
                // been downloaded above.
                logger.LogWarning("Device tag not handled. DeviceTag={DeviceTag}.", args.DeviceTag);
                await SendFailMessage(args.DeviceTag, manager, message, cancellationToken);
                return;
            }

            
            // Reached only when no branch returned early. The reply reuses the incoming ids and
            // action so the client can match it to its pending request.
            var resp = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.HandlerResponse,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(new FirmwareUpdateResult { IsSuccess = true },
                    new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };

            await manager.SendMessage(resp, cancellationToken);
        }

        #endregion

        #region private services

        /// <summary>
        /// Returns the channel together with the Bluetooth service it was built on; the Yesly
        /// update uses only the channel.
        /// </summary>
        private async Task<(IYeslyChannelBase channel, IBluetoothService bluetoothService)> 
            CreateYeslyChannel(string deviceTag)
        {
            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();

            // Family tests run in order and the first match wins; for example, a 15xx-family tag
            // fails the 13xx test and gets a Device15xxChannel. A tag in no family throws
            // ApplicationException, which propagates out of HandleUpdate.
            if (DeviceInfo.Is13xxFamilyTag(deviceTag))
            {
                var channel = new Device13xxChannel(bluetoothService, logger);
                return (channel, bluetoothService);
            }
            else if (DeviceInfo.Is15xxFamilyTag(deviceTag))
            {
                var channel = new Device15xxChannel(bluetoothService, logger);
                return (channel, bluetoothService);
            }
            else if (DeviceInfo.IsTalvetorButtonTag(deviceTag))
            {
                var channel = new Device1YxxChannel(bluetoothService, logger);
                return (channel, bluetoothService);
            }
            throw new ApplicationException("Device with tag " + deviceTag + " not handled.");
        }


        private async Task<bool> UpdateYeslyFirmware(FirmwareUpdateArgs args,
            WebMessageManager manager, WebMessageData message, IKey masterKey, IKeyStore keyStore,
            byte[] firmwareBytes, CancellationToken cancellationToken)
        {
            var (channel, _) = await CreateYeslyChannel(args.DeviceTag);

            // Each progress event from the channel is forwarded to the client as a progress reply
            // for the same request; the handler is attached before the update starts.
            EventHandler<FirmwareUpdateProgressEventArgs> onFirmwareUpdateProgress = async (sender, e) =>
            {
                await SendProgressMessage(args.DeviceTag, manager, message, e.Progress, cancellationToken);
            };
            channel.FirmwareUpdateProgress += onFirmwareUpdateProgress;

            var device = await channel.AwakeAndConnect(args.DeviceAddress, false, cancellationToken);
            // The stored key must match the device before any firmware is written; on a mismatch
            // the device is disconnected and false is returned.
            var isKeyGood = await channel.CheckMasterKey(device, masterKey, keyStore);

            if (!isKeyGood)
            {
                logger.LogWarning("Update Yesly firmware: master key not valid.");
                await device.Disconnect();
                return false;
            }

            var result = await channel.UpdateFirmware(device, masterKey, firmwareBytes);

            // The device is disconnected before the progress handler is detached, whatever the
            // update result, and that result is returned unchanged.
            await device.Disconnect();
            channel.FirmwareUpdateProgress -= onFirmwareUpdateProgress;
            return result;
        }

        private async Task<bool> UpdateBlissFirmware(FirmwareUpdateArgs args,
            WebMessageManager manager, WebMessageData message, 
            byte[] firmwareBytes, CancellationToken cancellationToken)
        {
            // A Bliss is reached through its gateway: the Bliss record gives the gateway id, and
            // the gateway record gives its Bluetooth address and configuration.
            var blissDevice = plantDataCache.BlissDevice(args.DeviceId);
            
            if (blissDevice == null)
            {
                logger.LogWarning("Bliss not found. DeviceId={DeviceId}.", args.DeviceId);
                return false;
            }

            var gatewayDevice = plantDataCache.GetDevice(blissDevice.GatewayId);
            if (gatewayDevice == null)
            {
                logger.LogWarning("Gateway not found. DeviceId={DeviceId}.", blissDevice.GatewayId);
                return false;
            }

            var gatewayConfiguration = JsonSerializer.Deserialize<Model.GatewayConfiguration>(gatewayDevice.Configuration)
                                       ?? throw new ApplicationException("Can not deserialize gateway configuration.");
            // The configuration's Secret is Base64 text, so malformed text throws FormatException
            // instead of returning false.
            var secret = Convert.FromBase64String(gatewayConfiguration.Secret);

            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
            var channel = new DeviceGatewayChannel(bluetoothService, logger);
            var device = await channel.AwakeAndConnect(gatewayDevice.Address, false, cancellationToken);

            logger.LogDebug("Sending Bliss2 firmware update. BlissAddress={BlissAddress}.", blissDevice.SerialNumber);

            // Progress reports from the gateway transfer reach the client as progress replies
            // through this event; the handler is detached once the send completes.
            var progress = new Progress(manager, message, logger);
            EventHandler<ProgressReportEventArgs> onProgressReport = async (sender, e) =>
            {
                await SendProgressMessage(args.DeviceTag, manager, message, e.Progress, cancellationToken);
            };
            progress.ProgressReport += onProgressReport;
            
            // The Bliss target is addressed by parsing its serial number, while the Bluetooth
            // connection goes to the gateway, not to the Bliss.
            var result = await channel.SendBliss2Firmware(device, secret, Bliss2Address.Parse(blissDevice.SerialNumber), firmwareBytes, progress);

            progress.ProgressReport -= onProgressReport;

            await device.Disconnect();
            return result;
        }

        /// <summary>
        /// No firmware bytes pass through here: the gateway is given the download URL and the plant
        /// context, and true is returned only when the server reports Success.
        /// </summary>
        private async Task<bool> UpdateGatewayFirmware(FirmwareUpdateArgs args, CancellationToken cancellationToken)
        {
            var client = await grpcService.GetClient(cancellationToken);

            var request = new UpdateGatewayFirmwareRequest
            {
                PlantId = plantDataCache.GetCurrentPlantId() ?? throw new ApplicationException("Current plant not found."),
                PlantVersions = plantDataCache.GetCurrentPlantVersions(),
                GatewayId = args.DeviceId,
                DownloadUrl = args.DownloadUrl
            };

            var token = await GetToken(cancellationToken);
            var response = await client.UpdateGatewayFirmware(request, token, cancellationToken);

            if (response.RequestResult != RequestResult.Success)
            {
                // The server's fail reason is logged at debug level only; the caller then logs a
                // warning and sends the fail reply.
                logger.LogDebug("Error while updating gateway firmware. Message={Message}.", response.FailReason);
                return false;
            }
            else return true;
        }

        /// <summary>
        /// The progress value is passed through unchanged from the channel or the progress event;
        /// the reply sets IsProgress to true and leaves IsSuccess at its default.
        /// </summary>
        private async Task SendProgressMessage(string deviceTag,
            WebMessageManager manager, WebMessageData message, double progress, CancellationToken cancellationToken)
        {
            var response = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.HandlerResponse,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(new FirmwareUpdateResult 
                {
                    IsProgress = true,
                    Progress = progress,
                }, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };

            await manager.SendMessage(response, cancellationToken);
        }

        /// <summary>
        /// Used by every failure path in HandleUpdate; the payload carries only IsSuccess false and
        /// no reason, so details appear only in the log.
        /// </summary>
        private async Task SendFailMessage(string deviceTag,
            WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var response = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.HandlerResponse,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(new FirmwareUpdateResult
                {
                    IsSuccess = false,
                }, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };
            await manager.SendMessage(response, cancellationToken);
        }


        #endregion
    }

    



    /// <summary>
    /// Event data for the ProgressReport event; UpdateBlissFirmware forwards its Progress value to
    /// the client unchanged.
    /// </summary>
    internal class ProgressReportEventArgs: EventArgs
    {
        public double Progress { get; set; }
        
    }
}
