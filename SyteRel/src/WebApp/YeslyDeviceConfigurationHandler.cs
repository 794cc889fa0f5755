/*
 * Handles web messages that configure Bluetooth devices and buttons of the current plant, picking
 * a handler from the message's HandlerAction string. Most handlers follow one path: read the
 * payload, look the device up in plantDataCache, open a device channel, get a master key, wake and
 * connect the device, write keys or configuration, disconnect, and then report the result to the
 * server over gRPC. Progress and results go back through the WebMessageManager as HostMessageData
 * that copy the HandlerAction, HandlerId and Id of the request, so the web side can match replies
 * to requests. In the apply and reset handlers the device is written before the server call, and a
 * failure on the device ends the handler before the server is contacted. The only mutable state
 * shared across calls is the search cancellation source, which links the search-button and
 * stop-search-button actions.
 */
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia;
using System.Text.Json;
using PelraRio.Grpc.Client;
using PelraRio.Grpc.Common.Model.V1;
using Google.Protobuf.WellKnownTypes;
using Google.Protobuf;
using Microsoft.Extensions.Options;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http;

namespace SyteRel.WebApp
{
    /// <summary>
    /// Message handler for device, button and virtual-button configuration; it gets gRPC access and
    /// tokens (grpcService, GetToken, HandleGenericMessage) from BaseGrpcHandler.
    /// </summary>
    public class YeslyDeviceConfigurationHandler: BaseGrpcHandler, IWebMessageHandler
    {

        /// <summary>
        /// Used to create a DI scope for each scan, so every search gets its own
        /// BluetoothDeviceScanner from that scope.
        /// </summary>
        private readonly IServiceProvider serviceProvider;
        /// <summary>
        /// Gives the current Bluetooth service; the association handlers check its result for null
        /// before using it.
        /// </summary>
        private readonly IBluetoothServiceAccessor bluetoothServiceAccessor;
        /// <summary>
        /// Long-lived key store that the apply and reset handlers load master keys from and pass to
        /// channel writes; several association handlers declare a local keyStore that hides this
        /// field inside their scope.
        /// </summary>
        private readonly IKeyStore keyStore;
        /// <summary>
        /// Local view of plant data: devices, update records, scenarios, key updates, plant id and
        /// versions used in every server request.
        /// </summary>
        private readonly PlantDataCache plantDataCache;
        /// <summary>
        /// Key persistence used for master-key counters (UpdateKeyCounter, SetKeyCounter) and for
        /// the button master key loaded during button association.
        /// </summary>
        private readonly IPlantStore plantStore;
        private readonly ILogger<YeslyDeviceConfigurationHandler> logger;
        /// <summary>
        /// Shared between HandleSearchButton, which replaces it on each new search, and
        /// HandleStopSearchButton, which cancels it; it is linked to the token of the request that
        /// started the search.
        /// </summary>
        private CancellationTokenSource searchButtonCancellationToken;

        /// <summary>
        /// Action names matched exactly, with case, against WebMessageData.HandlerAction in
        /// Handle's switch.
        /// </summary>
        private static class YeslyDeviceConfigurationActions
        {
            public const string ReadConfiguration = "read-configuration";
            public const string WriteConfiguration = "write-configuration";
            public const string AddDevice = "add-device";
            public const string AssociateDevice = "associate-device";
            public const string ApplyDeviceConfiguration = "apply-device-configuration";
            public const string DeleteDevice = "delete-device";
            public const string ResetDevice = "reset-device";
            public const string UpdateDevice = "update-device";
            public const string AssociateAgain = "associate-again";

            /// <summary>
            /// Actions for buttons tagged "1YP2", including the scan actions used to discover them.
            /// </summary>
            public const string AddTalvetorButton = "add-talvetor-button";
            public const string UpdateTalvetorButton = "update-talvetor-button";
            public const string SearchButton = "search-button";
            public const string StopSearchButton = "stop-search-button";
            public const string AssociateButton = "associate-button";
            public const string ApplyButtonConfiguration = "apply-button-configuration";
            public const string DeleteTalvetorButton = "delete-talvetor-button";
            public const string ResetTalvetorButton = "reset-talvetor-button";

            /// <summary>
            /// Actions for buttons tagged "ENOCEAN"; adding one goes through the same handler as
            /// the 1YP2 button, which branches on the payload tag.
            /// </summary>
            public const string AddEnoceanButton = "add-enocean-button";
            public const string DeleteEnoceanButton = "delete-enocean-button";
            public const string ApplyEnoceanConfiguration = "apply-enocean-configuration";
            public const string UpdateEnoceanButton = "update-enocean-button";

            /// <summary>
            /// Virtual buttons map to scenario requests on the server (AddScenario, DeleteScenario,
            /// UpdateScenario).
            /// </summary>
            public const string AddVirtualButton = "add-virtual-button";
            public const string DeleteVirtualButton = "delete-virtual-button";
            public const string UpdateVirtualButton = "update-virtual-button";

            public const string ClearClients = "clear-clients";


        }

        /// <summary>
        /// Identifier under which this handler is registered with the web message system.
        /// </summary>
        public const string Id = "yesly-device-configuration-handler";

        /// <summary>
        /// Checks each dependency it stores for null and throws ArgumentNullException; grpcService
        /// and authenticationService go straight to the base constructor and are not checked here.
        /// </summary>
        public YeslyDeviceConfigurationHandler(IServiceProvider serviceProvider, IBluetoothServiceAccessor bluetoothServiceAccessor, AuthenticationService authenticationService, GrpcService grpcService, PlantDataCache plantDataCache, IKeyStore keyStore, IPlantStore plantStore, ILogger<YeslyDeviceConfigurationHandler> logger)
            : base(grpcService, authenticationService)
        {
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            this.bluetoothServiceAccessor = bluetoothServiceAccessor ?? throw new ArgumentNullException(nameof(bluetoothServiceAccessor));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.keyStore = keyStore  ?? throw new ArgumentNullException(nameof(keyStore));
            this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Dispatches on HandlerAction and awaits the chosen handler, so exceptions from a handler
        /// reach the caller of Handle.
        /// </summary>
        public async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            switch (message.HandlerAction)
            {
                case YeslyDeviceConfigurationActions.ReadConfiguration:
                    await HandleReadConfiguration(manager, message, cancellationToken);
                    break;
                // Plain server requests go through the base helper HandleGenericMessage, which
                // receives the protobuf parser for the payload and a selector for the client
                // method to call.
                case YeslyDeviceConfigurationActions.AddDevice:
                    await HandleGenericMessage<AddDeviceRequest, AddDeviceResponse>(
                       manager,
                       message,
                       AddDeviceRequest.Parser,
                       client => client.AddDevice,
                       cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.AssociateDevice:
                    await HandleAssociateDevice(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.ApplyDeviceConfiguration:
                    await HandleApplyDeviceConfiguration(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.UpdateDevice:
                    // Unlike AddDevice, this call and the other generic cases below pass the
                    // optional trailing argument of HandleGenericMessage as true.
                    await HandleGenericMessage<UpdateDeviceRequest, UpdateDeviceResponse>(
                       manager,
                       message,
                       UpdateDeviceRequest.Parser,
                       client => client.UpdateDevice,
                       cancellationToken, true);
                    break;
                case YeslyDeviceConfigurationActions.AssociateAgain:
                    await HandleAssociateAgain(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.ResetDevice:
                    await HandleResetDevice(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.DeleteDevice:
                    await HandleGenericMessage<DeleteDeviceRequest, DeleteDeviceResponse>(
                       manager,
                       message,
                       DeleteDeviceRequest.Parser,
                       client => client.DeleteDevice,
                       cancellationToken, true);
                    break;
                // Add-talvetor-button and add-enocean-button both reach HandleAddButton; the
                // payload's Tag, not the action, decides which server request is made.
                case YeslyDeviceConfigurationActions.AddTalvetorButton:
                    await HandleAddButton(manager, message, cancellationToken);
                    break;
                // Starts a long-running scan that streams results; it is ended by
                // stop-search-button or by another search-button request.
                case YeslyDeviceConfigurationActions.SearchButton:
                    await HandleSearchButton(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.StopSearchButton:
                    await HandleStopSearchButton(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.AssociateButton:
                    await HandleAssociateButton(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.ApplyButtonConfiguration:
                    await HandleApplyButtonConfiguration(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.UpdateTalvetorButton:
                    await HandleGenericMessage<UpdateTalvetorButtonRequest, UpdateTalvetorButtonResponse>(
                       manager,
                       message,
                       UpdateTalvetorButtonRequest.Parser,
                       client => client.UpdateTalvetorButton,
                       cancellationToken, true);
                    break;
                case YeslyDeviceConfigurationActions.ResetTalvetorButton:
                    await HandleResetTalvetorButton(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.DeleteTalvetorButton:
                    await HandleGenericMessage<DeleteTalvetorButtonRequest, DeleteTalvetorButtonResponse>(
                       manager,
                       message,
                       DeleteTalvetorButtonRequest.Parser,
                       client => client.DeleteTalvetorButton,
                       cancellationToken, true);
                    break;
                case YeslyDeviceConfigurationActions.AddEnoceanButton:
                    await HandleAddButton(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.DeleteEnoceanButton:
                    await HandleGenericMessage<DeleteEnoceanButtonRequest, DeleteEnoceanButtonResponse>(
                       manager,
                       message,
                       DeleteEnoceanButtonRequest.Parser,
                       client => client.DeleteEnoceanButton,
                       cancellationToken, true);
                    break;
                case YeslyDeviceConfigurationActions.ApplyEnoceanConfiguration:
                    await HandleGenericMessage<ApplyEnoceanButtonConfigurationRequest, ApplyEnoceanButtonConfigurationResponse>(
                       manager,
                       message,
                       ApplyEnoceanButtonConfigurationRequest.Parser,
                       client => client.ApplyEnoceanButtonConfiguration,
                       cancellationToken, true);
                    break;
                case YeslyDeviceConfigurationActions.UpdateEnoceanButton:
                    await HandleGenericMessage<UpdateEnoceanButtonRequest, UpdateEnoceanButtonResponse>(
                       manager,
                       message,
                       UpdateEnoceanButtonRequest.Parser,
                       client => client.UpdateEnoceanButton,
                       cancellationToken,true);
                    break;
                // Adding a virtual button needs a secret generated here, so it cannot use the
                // generic path as delete and update do.
                case YeslyDeviceConfigurationActions.AddVirtualButton:
                    await HandleAddVirtualButton(manager, message, cancellationToken);
                    break;
                case YeslyDeviceConfigurationActions.DeleteVirtualButton:
                    await HandleGenericMessage<DeleteScenarioRequest, DeleteScenarioResponse>(
                       manager,
                       message,
                       DeleteScenarioRequest.Parser,
                       client => client.DeleteScenario,
                       cancellationToken, true);
                    break;
                case YeslyDeviceConfigurationActions.UpdateVirtualButton:
                    await HandleGenericMessage<UpdateScenarioRequest, UpdateScenarioResponse>(
                       manager,
                       message,
                       UpdateScenarioRequest.Parser,
                       client => client.UpdateScenario,
                       cancellationToken, true);
                    break;
                case YeslyDeviceConfigurationActions.ClearClients:
                    await HandleGenericMessage<ClearClientsRequest, ClearClientsResponse>(
                       manager,
                       message,
                       ClearClientsRequest.Parser,
                       client => client.ClearClients,
                       cancellationToken, true);
                    break;

                // Any action string not matched above throws, and the action is included in the
                // message.
                default:
                    throw new ApplicationException($"Action not handled from YeslyDeviceConfigurationHandler. Action={message.HandlerAction}");
            }
        }

        /// <summary>
        /// Chooses the channel implementation from the device tag's family and also returns the
        /// Bluetooth service, so callers can set the scan mode on the same instance.
        /// </summary>
        private async Task<(IDeviceChannelBase, IBluetoothService)> CreateChannel(string deviceTag)
        {
            // The service is passed to the channel constructor without a null check; callers that
            // test for null do so after this method returns.
            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();

            // Example: a tag in the 13xx family gives a Device13xxChannel; a tag in neither family
            // throws before any Bluetooth work begins.
            if (DeviceInfo.Is13xxFamilyTag(deviceTag))
            {
                return (new Device13xxChannel(bluetoothService, logger), bluetoothService);
            }
            else if (DeviceInfo.Is15xxFamilyTag(deviceTag))
            {
                return (new Device15xxChannel(bluetoothService, logger), bluetoothService);
            } else {
                throw new ApplicationException($"Device with tag {deviceTag} not handled.");
            }
        }

        /// <summary>
        /// Writes the stored configuration update to a 1YP2 button, then tells the server the
        /// configuration was applied; each outcome is sent to the client as a plain status string.
        /// </summary>
        private async Task HandleApplyButtonConfiguration(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Sends the status text itself as the payload rather than JSON, for example "success"
            // or "could-not-connect".
            async Task sendStatus(string status)
            {
                HostMessageData hostMessage = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Data,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = status
                };
                await manager.SendMessage(hostMessage, cancellationToken);
            }
            var args = JsonSerializer.Deserialize<ApplyConfigurationArguments>(message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            string deviceId = args.DeviceId;
            // A device missing from the cache ends the request with a "device-not-found" status
            // instead of an exception.
            var device = plantDataCache.GetDevice(deviceId);
            if (device == null)
            {
                await sendStatus("device-not-found");
                logger.LogWarning("Apply TalvetorButton Configuration: Cannot find device with id {deviceId}", deviceId);
                return;
            }
            // Only the "1YP2" tag is accepted; any other tag throws instead of sending a status.
            if (device.Tag!="1YP2")
            {
                throw new InvalidOperationException("Button configuration apply is valid only for 1YP2");
            }
            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
            // Background LE scanning is turned on before AwakeAndConnect, which finds the button
            // by its address.
            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ScanBackground);
            var channel = new Device1YxxChannel(bluetoothService, logger);
            // The master key comes from the long-lived key store; without one, nothing is written
            // to the button.
            var masterKey = await keyStore.LoadDeviceMasterKey(deviceId);
            if (masterKey == null)
            {
                await sendStatus("master-key-not-found");
                logger.LogWarning("Apply TalvetorButton Configuration: No master key found");
                return;
            }
            // Once registered, cancelling the request token starts plantStore.UpdateKeyCounter for
            // this master key; the registration is made before any device write.
            cancellationToken.Register(() => plantStore.UpdateKeyCounter(masterKey, cancellationToken));

            // The server request is filled from the cached device record now, before the update
            // record is read or the button is touched.
            var apiRequest = new ApplyTalvetorButtonConfigurationRequest
            {
                ButtonAddress= device.Address,
                ButtonId=deviceId,
                FirmwareVersion=device.FirmwareVersion,
                PlantId=plantDataCache.GetCurrentPlantId(),
                PlantVersions=plantDataCache.GetCurrentPlantVersions()
            };
            // May be null; that case is checked only after connecting, so the connection can be
            // closed before the throw.
            var deviceUpdate = plantDataCache.GetDeviceUpdate(deviceId);

            // The second argument is the reset flag, passed as false; a null result means the
            // button could not be reached.
            var deviceBt = await channel.AwakeAndConnect(device.Address, false, cancellationToken);
            if (deviceBt == null)
            {
                await sendStatus("could-not-connect");
                logger.LogWarning("Apply Talvetor Button Configuration: cannot connect");
                return;
            }

            // With no update record there is nothing to write, so the button is disconnected and
            // the method throws instead of sending a status.
            if (deviceUpdate == null)
            {
                await deviceBt.Disconnect();
                throw new InvalidOperationException("Cannot find configuration");
            }

            // The stored configuration is decoded for the device's tag into the structure the
            // channel writes.
            var configurationData = Device1YxxData.Deserialize(deviceUpdate.Configuration, device.Tag);
            // The stored master key is checked against the button first; a wrong key ends the
            // request before any write.
            if(!await channel.CheckMasterKey(deviceBt, masterKey,keyStore))
            {
                await sendStatus("master-key-not-valid");
                logger.LogWarning("Apply Device Configuration: master key not valid.");
                await deviceBt.Disconnect();
                return;
            }
            // Every failure path after connecting disconnects before returning, so the Bluetooth
            // link is not left open.
            if (!await channel.WriteConfiguration(deviceBt, configurationData, masterKey, keyStore))
            {
                await sendStatus("write-configuration-error");
                logger.LogWarning("Apply Device Configuration: cannot write configuration");
                await deviceBt.Disconnect();
                return;
            }

            await deviceBt.Disconnect();
            // The key counter is saved right after the device work and before the server call, so
            // it is kept even when the server rejects the request.
            await plantStore.UpdateKeyCounter(masterKey, cancellationToken);

            // WaitPlantReady is called after getting the client and before each plant-changing
            // request in this handler; the apply and association handlers follow the same order.
            var grpcClient = await grpcService.GetClient(cancellationToken);
            grpcService.WaitPlantReady();

            var apiResponse = await grpcClient.ApplyTalvetorButtonConfiguration(apiRequest, await GetToken(cancellationToken), cancellationToken);
            // Only RequestResult.Success gives "success"; any other result is logged with its
            // FailReason and reported as "api-error".
            if (apiResponse.RequestResult == RequestResult.Success)
            {
                await sendStatus("success");
            }
            else
            {
                logger.LogWarning("Apply Talvetor Button Configuration: Error while communicating to the server (reason: {reason})", apiResponse.FailReason.ToString());
                await sendStatus("api-error");
            }
        }

        /// <summary>
        /// Sends a general wake-up and streams each 1YP2 scan result to the client as its own Data
        /// message under the request's Id.
        /// </summary>
        private async Task HandleSearchButton(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // The scanner is resolved from a new scope and the scope is disposed when the search
            // returns.
            using (var scope = serviceProvider.CreateScope())
            {
                var deviceScanner = scope.ServiceProvider.GetRequiredService<BluetoothDeviceScanner>();

                var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();

                logger.LogDebug("Sending generic awake.");

                // An earlier search is cancelled and its source disposed before being replaced, so
                // only one search source is held at a time.
                searchButtonCancellationToken?.Cancel();
                searchButtonCancellationToken?.Dispose();
                // Linked to the request token, so either cancelling the request or
                // stop-search-button ends the wake-up and the scan.
                searchButtonCancellationToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

                // A null address sends the wake-up without a target; the call is not awaited, and
                // it runs under the search token.
                bluetoothService.SendAwake(address: null, priority: 255, threshold: 4, scanPeriodMillis: 5000, timeoutMillis: -1, cancellationToken: searchButtonCancellationToken.Token);

                // The awaited call returns on the scanner's own terms; cancelling the shared
                // source is how the stop action ends it.
                await deviceScanner.SearchForDevice(
                    deviceTag: "1YP2",
                    resultCallback: (DeviceScanResult scanResult, ScanDevice scanDevice) => {
                        // The send is not awaited inside the callback, so results are pushed
                        // without blocking the scanner and errors from the send are not seen here.
                        manager.SendMessage(new HostMessageData
                        {
                            HandlerAction = message.HandlerAction,
                            Action = HostMessageAction.Data,
                            HandlerId = message.HandlerId,
                            Id = message.Id,
                            Payload = JsonSerializer.Serialize(scanResult, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
                        }, searchButtonCancellationToken.Token);
                    },
                    cancellationToken: searchButtonCancellationToken.Token
                );
            }
        }

        /// <summary>
        /// Cancels the current search, if any, and sends no reply; the source is disposed only when
        /// the next search replaces it.
        /// </summary>
        private Task HandleStopSearchButton(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            logger.LogTrace("Cancelling search button token source.");
            // Null-conditional, so stopping when no search has run does nothing.
            searchButtonCancellationToken?.Cancel();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Creates a button on the server from a protobuf JSON request in the payload and returns
        /// the server response to the client; nothing is written to a device here.
        /// </summary>
        private async Task HandleAddButton(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var args = JsonSerializer.Deserialize<AddButtonArguments>(message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            // The tag compare is exact: "1YP2" and "ENOCEAN" are handled, and any other value
            // throws NotImplementedException.
            if (args.Tag == "1YP2")
            {
                // args.Request holds the protobuf JSON of the server request, which is parsed
                // separately from the outer payload.
                var request = AddTalvetorButtonRequest.Parser.ParseJson(args.Request);

                var grpcClient = await grpcService.GetClient(cancellationToken);

                // A throwaway in-memory store is used only to generate the key; the key is not put
                // in the long-lived key store here.
                var keyserver = new InMemoryKeyStore(null);
                
                // The button's master key is a random key of type Master with index 0.
                var masterKey = keyserver.GenerateRandomKey(KeyType.Master, 0);

                // The key goes to the server inside the add request with button, channel, scenario
                // and device-button fields cleared, and its save time is taken from the current
                // UTC clock.
                request.MasterKey = new PelraRio.Grpc.Common.Model.V1.Key
                {
                    Type = masterKey.Type,
                    Index = masterKey.Index,
                    Id = masterKey.Handle,
                    Button = 0,
                    Channel = 0,
                    ScenarioId = null,
                    DeviceButtonId = null,
                    Secret = Google.Protobuf.ByteString.CopyFrom(masterKey.Secret),
                    LastSave = Timestamp.FromDateTime(DateTime.UtcNow)

                };

                // Neither branch calls WaitPlantReady before its request, as the device handlers
                // do.
                var response = await grpcClient.AddTalvetorButton(request, await GetToken(cancellationToken), cancellationToken);

                var hostMessageAddButton = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Data,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
                };
                await manager.SendMessage(hostMessageAddButton, cancellationToken);
            }
            else if (args.Tag == "ENOCEAN")
            {
                // EnOcean buttons are added with the request as parsed; no key is generated for
                // them.
                var request = AddEnoceanButtonRequest.Parser.ParseJson(args.Request);

                var grpcClient = await grpcService.GetClient(cancellationToken);

                var response = await grpcClient.AddEnoceanButton(request, await GetToken(cancellationToken), cancellationToken);

                var hostMessageAddButton = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Data,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
                };
                await manager.SendMessage(hostMessageAddButton, cancellationToken);
            } else {
                // The tag is in the message so an unsupported button type can be traced.
                throw new NotImplementedException("Add button not implemented for " + args.Tag);
            }
        }


        /// <summary>
        /// Pairs a new 1YP2 button with its stored record. It reads the firmware version from a
        /// scan, waits for a button press, writes the master key and configuration, upgrades old
        /// firmware when needed, and reports to the server. Each step is sent to the client as an
        /// AssociateButtonResponse.
        /// </summary>
        private async Task HandleAssociateButton(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Reports a failure as step Error with the given detail, as camelCase JSON.
            async Task sendError(AssociateButtonError error)
            {
                AssociateButtonResponse response = new AssociateButtonResponse
                {
                    CurrentStep = AssociateButtonSteps.Error,
                    ErrorDetails = error
                };
                HostMessageData hostMessage = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Data,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
                };
                await manager.SendMessage(hostMessage, cancellationToken);
            }

            // Reports progress; existingDevice and firmwareProgress are filled only for the steps
            // that use them.
            async Task sendStatus(AssociateButtonSteps status, string existingDevice = null, double? firmwareProgress = null)
            {
                AssociateButtonResponse response = new AssociateButtonResponse
                {
                    CurrentStep = status,
                    ErrorDetails = AssociateButtonError.None,
                    ExistingDeviceId = existingDevice,
                    FirmwareProgress = firmwareProgress,
                };
                HostMessageData hostMessage = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Data,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
                };
                await manager.SendMessage(hostMessage, cancellationToken);
            }


            // Payload property names are matched without regard to case.
            var args = JsonSerializer.Deserialize<AssociateButtonArguments>(message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            logger.LogDebug("Starting association for button {id}", args.DeviceId);
            if (args.Tag == "1YP2")
            {
                // The update record for the button supplies the configuration written later and
                // the handle used to fetch firmware.
                var device = plantDataCache.GetDeviceUpdate(args.DeviceId);
                if (device == null)
                {
                    logger.LogWarning("Associate 1YP2: cannot find device with Id: {id}", args.DeviceId);
                    await sendError(AssociateButtonError.NoDeviceFound);
                    return;
                }

                // A missing Bluetooth service is reported as BluetoothUnavailable instead of
                // throwing.
                var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
                if (bluetoothService == null)
                {
                    logger.LogWarning("Associate 1YP2: bluetooth not available");
                    await sendError(AssociateButtonError.BluetoothUnavailable);
                    return;
                }
                var channel = new Device1YxxChannel(bluetoothService, logger);
                var scanDeviceAddress = args.Address;

                // The button address from the payload is looked up as a device serial, to find a
                // device already registered with it.
                var existingDevice = plantDataCache.GetDeviceBySerial(scanDeviceAddress);
                if (existingDevice != null && existingDevice.Id != args.DeviceToOverride)
                {
                    logger.LogInformation("Associate 1YP2: already exists {id}", existingDevice.Id);
                    await sendStatus(AssociateButtonSteps.DeviceAlreadyExists, existingDevice.Id, null);
                    return;
                }

                // Cases: address already owned by "A" with nothing to override gives
                // DeviceAlreadyExists carrying "A"; owned by "A" and overriding "A" continues; no
                // owner while asking to override gives CannotOverride.
                if (existingDevice == null && args.DeviceToOverride != null)
                {
                    logger.LogInformation("Associate 1YP2: cannot override {id}", args.DeviceToOverride);
                    await sendError(AssociateButtonError.CannotOverride);
                    return;
                }

                // Both scan phases share one scoped scanner, and the scope ends when association
                // finishes or fails.
                using (var scope = serviceProvider.CreateScope())
                {
                    var deviceScanner = scope.ServiceProvider.GetRequiredService<BluetoothDeviceScanner>();

                    // The first phase is limited to 120 seconds through a linked source, so either
                    // the timeout or the request token cancels its wake-up and scan.
                    using var searchTimeoutSource = new CancellationTokenSource(TimeSpan.FromSeconds(120));
                    using var searchCancellationToken = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, searchTimeoutSource.Token);
                    // The one-second pause comes before the targeted wake-up in each phase.
                    await Task.Delay(TimeSpan.FromSeconds(1));
                    // Wakes only the chosen address; priority is left null here, unlike the
                    // generic search.
                    bluetoothService.SendAwake(scanDeviceAddress, priority: null, threshold: 4, scanPeriodMillis: 5000, timeoutMillis: -1, cancellationToken: searchCancellationToken.Token);
                    await sendStatus(AssociateButtonSteps.ReadingData);
                    // The scan callback fills this with the firmware version; TrySetResult keeps
                    // only the first match.
                    var firmwareTcs = new TaskCompletionSource<int>();
                    // A scan result counts only when its address equals the requested one and it
                    // reports a firmware version above 0; LE scanning is then turned off with an
                    // argument of 200.
                    await deviceScanner.SearchForDevice("1YP2", (DeviceScanResult scanResult, ScanDevice scanDevice) => {
                        if (scanResult.Address == scanDeviceAddress && scanDevice.FirmwareVersion >0) {
                            logger.LogTrace("Found device with Address={Address}, FV={FV}.", scanDevice.Address, scanDevice.FirmwareVersion);
                            firmwareTcs.TrySetResult(scanDevice.FirmwareVersion);
                            bluetoothService.DisableLeScan(200);
                        }
                    }, searchCancellationToken.Token);
                    // The scan call is awaited first, and the firmware version is read afterwards
                    // from the completion source the callback filled.
                    int firmwareVersion = await firmwareTcs.Task;
                    searchCancellationToken.Cancel();

                    // The second phase has its own 60-second limit, linked to the request token,
                    // for the press that lets the button connect.
                    using var searchTimeoutSource2 = new CancellationTokenSource(TimeSpan.FromSeconds(60));
                    using var searchCancellationToken2 = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, searchTimeoutSource2.Token);
                    await Task.Delay(TimeSpan.FromSeconds(1));
                    await sendStatus(AssociateButtonSteps.ButtonPress);

                    bluetoothService.SendAwake(scanDeviceAddress, priority: null, threshold: 4, scanPeriodMillis: 5000, timeoutMillis: -1, cancellationToken: searchCancellationToken2.Token);
                    // A 20000 timeout argument is given here; a null result is reported as
                    // NoDeviceFound.
                    var found = await deviceScanner.SearchForDevice("1YP2", 20000);
                    searchCancellationToken2.Cancel();
                    if (found == null)
                    {
                        logger.LogWarning("Associate 1YP2: button not found within the search window");
                        await sendError(AssociateButtonError.NoDeviceFound);
                        return;
                    }
                    // Connects through the service to the scan result found in the second phase.
                    var deviceBt = await bluetoothService.Connect(found);

                    // The master key is the one in the plant store's update data for this button,
                    // not a newly generated key.
                    var masterKey = await plantStore.LoadDeviceMasterKeyUpdate(args.DeviceId, cancellationToken);
                    if (masterKey == null)
                    {
                        logger.LogWarning("Associate 1YP2: Cannot find master key");
                        await deviceBt.Disconnect();
                        await sendError(AssociateButtonError.FindMasterKey);
                        return;
                    }

                    // Two results follow: this source holds whether the key write worked, and the
                    // task from SendMasterKey holds whether the key check worked.
                    var eventCompletionSource = new TaskCompletionSource<bool>();
                    EventHandler<MasterKeyWrittenEventArgs> masterKeyWrittenHandler = async (sender, eventArgs) =>
                    {
                        await sendStatus(AssociateButtonSteps.ButtonRelease);
                    };
                    channel.MasterKeyWritten += masterKeyWrittenHandler;
                    // Not awaited yet; the write result is awaited first so the client sees the
                    // press and release steps in order.
                    var sendMasterKeyTask = channel.SendMasterKey(deviceBt, masterKey, eventCompletionSource);

                    // MasterKeyWritten sends ButtonRelease to the client; a false write result
                    // ends association with WriteMasterKey.
                    var writeMasterKeySuccess = await eventCompletionSource.Task;
                    if (!writeMasterKeySuccess)
                    {
                        logger.LogWarning("Associate 1YP2: Error in writing key");
                        await deviceBt.Disconnect();
                        await sendError(AssociateButtonError.WriteMasterKey);
                        return;
                    }

                    // The second result is the check of the key just written; the event handler is
                    // removed after it.
                    var checkMasterKeySuccess = await sendMasterKeyTask;
                    channel.MasterKeyWritten -= masterKeyWrittenHandler;
                    if (!checkMasterKeySuccess)
                    {
                        await sendError(AssociateButtonError.MasterKeyCheck);
                        await deviceBt.Disconnect();
                        logger.LogWarning("Associate 1YP2: Error in checking master key");

                        return;
                    }
                    await sendStatus(AssociateButtonSteps.Write);

                    // The configuration from the update record is decoded for the record's tag and
                    // written with the stored master key.
                    var deviceConfiguration = Device1YxxData.Deserialize(device.Configuration, device.Tag);
                    var writeConfigurationSuccess = await channel.WriteConfiguration(deviceBt, deviceConfiguration, masterKey, keyStore);
                    if (!writeConfigurationSuccess)
                    {
                        logger.LogWarning("Associate 1YP2: Error in writing configuration key");
                        await sendError(AssociateButtonError.WriteConfiguration);
                        await deviceBt.Disconnect();
                        return;
                    }

                    // Only buttons reporting firmware below 6 are considered for upgrade, and only
                    // when channel 1 or channel 2 is set to the Scenario function.
                    if (firmwareVersion < 6)
                    {
                        // Try to update firmware.
                        if ((deviceConfiguration.Ch1Function == Device1YxxFunction.Scenario) ||
                            (deviceConfiguration.Ch2Function == Device1YxxFunction.Scenario))
                        {
                            await sendStatus(AssociateButtonSteps.FirmwareUpgrade);
                            // Progress events are sent as FirmwareUpgrade steps with the progress
                            // value; their send tasks are discarded so the upgrade is not held up.
                            var (updateFirmwareSucceeded, newFirmware) = await UpdateFirmware(
                                deviceBt,
                                masterKey,
                                device.Handle,
                                channel,
                                firmwareVersion,
                                (_, progressArgs) => _ = sendStatus(AssociateButtonSteps.FirmwareUpgrade, firmwareProgress: progressArgs.Progress),
                                cancellationToken
                            );
                            // Assigned before the success check; on failure the method returns, so
                            // the new value reaches the server only after a successful upgrade.
                            firmwareVersion = newFirmware;
                            if (!updateFirmwareSucceeded)
                            {
                                await sendError(AssociateButtonError.FirmwareUpgrade);
                                await deviceBt.Disconnect();
                                return;
                            }
                        }
                    }
                    // The button is disconnected before the server call, so a slow or failing
                    // server does not keep the Bluetooth link open.
                    await deviceBt.Disconnect();

                    string plantId = plantDataCache.GetCurrentPlantId();

                    var plantVersions = plantDataCache.GetCurrentPlantVersions();

                    // The server gets the scanned address and the firmware version after any
                    // upgrade, for example 7 after upgrading from 5.
                    var applyConfigurationRequest = new PelraRio.Grpc.Common.Model.V1.ApplyTalvetorButtonConfigurationRequest
                    {
                        ButtonAddress = scanDeviceAddress,
                        ButtonId = args.DeviceId,
                        FirmwareVersion = firmwareVersion,
                        PlantId = plantId,
                        PlantVersions = plantVersions
                    };
                    // Unlike the apply handlers, this flow saves no key counter before the server
                    // call.
                    var grpcClient = await grpcService.GetClient(cancellationToken);
                    grpcService.WaitPlantReady();
                    var applyConfigurationResponse = await grpcClient.ApplyTalvetorButtonConfiguration(applyConfigurationRequest, await GetToken(cancellationToken), cancellationToken);
                    // A server failure is logged with its reason and reported as
                    // CommunicationError; the button keeps its new keys and configuration.
                    if (applyConfigurationResponse.RequestResult != RequestResult.Success)
                    {
                        logger.LogWarning("Associate 1YP2: Error while sending apply message to the server: {error}", applyConfigurationResponse.FailReason.ToString());
                        await sendError(AssociateButtonError.CommunicationError);
                        return;
                    }
                    await sendStatus(AssociateButtonSteps.Complete);
                }


            }
            else
            {
                throw new NotImplementedException($"Association for not supported for ${args.Tag}");
            }
        }

        /// <summary>
        /// Clears the master key on a 1YP2 button and, only if that works, deletes the button on
        /// the server with the same request.
        /// </summary>
        private async Task HandleResetTalvetorButton(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {

            // The payload is the protobuf JSON of the delete request itself, so the same object is
            // sent to the server later.
            var request = DeleteTalvetorButtonRequest.Parser.ParseJson(message.Payload);
            var requestDevice = plantDataCache.GetDevice(request.ButtonId);
            // A button missing from the cache throws instead of replying.
            if (requestDevice == null)
            {
                logger.LogWarning("Cannot find talvetor button with id {id}", request.ButtonId);
                throw new InvalidOperationException($"Cannot find talvetor button with id {request.ButtonId}");
            }

            // Missing Bluetooth or a missing master key ends the call with a log entry and no
            // reply to the client.
            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
            if (bluetoothService == null)
            {
                logger.LogWarning("No bluetooth service");
                return;
            }

            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ScanBackground);
            var channel = new Device1YxxChannel(bluetoothService, logger);

            // The button's master key comes from the long-lived key store and is needed to clear
            // it.
            var key = await keyStore.LoadDeviceMasterKey(requestDevice.Id);
            if (key == null)
            {
                logger.LogWarning("No master key found");
                return;
            }

            // A failed connection throws, so the server record is not deleted.
            var device = await channel.AwakeAndConnect(requestDevice.Address, false, cancellationToken);
            if (device == null)
            {
                logger.LogWarning("Unable to connect to talvetor button");
                throw new InvalidOperationException("Unable to connect to talvetor button");
            }
            // The connection is closed whether or not clearing worked.
            var result = await channel.ClearMasterKey(device, key);
            await device.Disconnect();
            // On failure the server is not contacted and the client gets no message.
            if (!result)
            {
                logger.LogWarning("Unable to reset talvetor button");
                return;
            }

            // The server delete is made only after the button was cleared, and the server response
            // goes back to the client as camelCase JSON.
            var grpcClient = await grpcService.GetClient(cancellationToken);
            grpcService.WaitPlantReady();

            var response = await grpcClient.DeleteTalvetorButton(request, await GetToken(cancellationToken), cancellationToken);

            var hostMessageData = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Data,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };
            await manager.SendMessage(hostMessageData, cancellationToken);
        }

        /// <summary>
        /// Gets the firmware download from the server and writes it to a connected device. It
        /// returns the success flag and the version to record: the current version on a failure
        /// before flashing, the server's latest version otherwise.
        /// </summary>
        private async Task<(bool Success, int NewFirmware)> UpdateFirmware(
            IBluetoothDevice device,
            IKey masterKey,
            string deviceId,
            IYeslyChannelBase channel,
            int currentFirmwareVersion,
            EventHandler<FirmwareUpdateProgressEventArgs> firmwareUpdateHandler,
            CancellationToken cancellationToken
        )
        {
            byte[] firmwareBytes;
            // The info request carries the device tag from the device's scan data and the passed
            // id, so the server can pick firmware newer than currentFirmwareVersion.
            var grpcClient = await grpcService.GetClient(cancellationToken);

            var getFirmwareRequest = new GetFirmwareInfoRequest
            {
                PlantId = plantDataCache.GetCurrentPlantId(),
                PlantVersions = plantDataCache.GetCurrentPlantVersions(),
                DeviceTag = device.ScanDevice.Tag,
                DeviceId = deviceId,
                CurrentVersion = currentFirmwareVersion
            };
            var getFirmwareResponse = await grpcClient.GetFirmwareInfo(
                getFirmwareRequest,
                await GetToken(cancellationToken),
                cancellationToken
            );
            // A failed info request returns (false, current version) without downloading.
            if (getFirmwareResponse.RequestResult != RequestResult.Success)
            {
                logger.LogWarning("Firmware args request failed.");
                return (Success: false, NewFirmware: currentFirmwareVersion);
            }

            try
            {
                // The image is downloaded in full into memory from the URL the server gave; any
                // exception is logged with that URL and returns (false, current version).
                using (var httpClient = new HttpClient())
                {
                    firmwareBytes = await httpClient.GetByteArrayAsync(getFirmwareResponse.DownloadUrl);
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Error while downloading firmware. DownloadURL={DownloadURL}.", getFirmwareResponse.DownloadUrl);
                return (Success: false, NewFirmware: currentFirmwareVersion);
            }

            // The progress handler is attached only while the channel flashes the firmware.
            channel.FirmwareUpdateProgress += firmwareUpdateHandler;
            var success = await channel.UpdateFirmware(device, masterKey, firmwareBytes);
            channel.FirmwareUpdateProgress -= firmwareUpdateHandler;
            // Example: current 5, server latest 7, channel update fails: the result is (false, 7);
            // the caller then reports an error and returns.
            return (Success: success, NewFirmware: getFirmwareResponse.LatestFirmwareVersion);
        }

        /// <summary>
        /// Reads a device's configuration over Bluetooth and returns its serialized form as the
        /// payload; the tag and address come from the payload.
        /// </summary>
        private async Task HandleReadConfiguration(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var args = JsonSerializer.Deserialize<ReadConfigurationArguments>(message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

            (var channel, var bluetoothService) = await CreateChannel(args.DeviceTag);

            // Background scanning is enabled before AwakeAndConnect so the device can be found by
            // address.
            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ScanBackground);

            // The connect result is used without a null check; a failure surfaces as an exception
            // from the read.
            var device = await channel.AwakeAndConnect(args.DeviceAddress, false, cancellationToken);

            var configuration = await channel.ReadConfiguration(device);

            await device.Disconnect();

            // The configuration serializes itself rather than going through JsonSerializer.
            var hostMessage = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Data,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = configuration.Serialize()
            };
            await manager.SendMessage(hostMessage, cancellationToken);
        }

        /// <summary>
        /// Device-association counterpart of the local sendError in HandleAssociateButton, sending
        /// an AssociateDeviceResponse with step Error.
        /// </summary>
        private async Task SendError(WebMessageManager manager, WebMessageData message, AssociateDeviceError error, CancellationToken cancellationToken)
        {
            AssociateDeviceResponse response = new AssociateDeviceResponse
            {
                CurrentStep = AssociateDeviceSteps.Error,
                ErrorDetails = error
            };
            HostMessageData hostMessage = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Data,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };
            await manager.SendMessage(hostMessage, cancellationToken);
        }

        /// <summary>
        /// Sends a device-association step with no error; existingDevice is filled only for
        /// DeviceAlreadyExists.
        /// </summary>
        private async Task SendStatus(WebMessageManager manager, WebMessageData message, AssociateDeviceSteps status, CancellationToken cancellationToken, string existingDevice = null)
        {
            AssociateDeviceResponse response = new AssociateDeviceResponse
            {
                CurrentStep = status,
                ErrorDetails = AssociateDeviceError.None,
                ExistingDeviceId = existingDevice
            };
            HostMessageData hostMessage = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Data,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };
            await manager.SendMessage(hostMessage, cancellationToken);
        }

        /// <summary>
        /// Pairs a device of the tag in the update record. It scans for a device of that tag,
        /// writes a fresh master key and ten slave keys, clears old slots when overriding, and
        /// writes the configuration, buttons and scenarios. It then sends the address, firmware
        /// version, changes and keys to the server.
        /// </summary>
        private async Task HandleAssociateDevice(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var args = System.Text.Json.JsonSerializer.Deserialize<AssociateDeviceArguments>(message.Payload, new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true});

            logger.LogDebug("Starting association for device {id}", args.DeviceId);

            // The update record supplies the tag to scan for and the configuration to write.
            var device = plantDataCache.GetDeviceUpdate(args.DeviceId);
            if (device == null)
            {
                logger.LogWarning("Associate device: cannot find device with Id: {id}", args.DeviceId);
                await SendError(manager, message, AssociateDeviceError.NoDeviceFound, cancellationToken);
                return;
            }

            (var channel, var bluetoothService) = await CreateChannel(device.Tag);
            // CreateChannel has already run, so an unsupported tag throws before this null check.
            if (bluetoothService == null)
            {
                logger.LogWarning("Associate device: bluetooth not available");
                await SendError(manager, message, AssociateDeviceError.BluetoothUnavailable, cancellationToken);
                return;
            }
            // Background scanning is turned on before the tag search.
            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ScanBackground);

            using (var scope = serviceProvider.CreateScope())
            {
                var deviceScanner = scope.ServiceProvider.GetRequiredService<BluetoothDeviceScanner>();

                // Searches by tag only with a 20000 timeout argument, so the device used is the
                // one the scanner returns for that tag; its address comes from the scan, not the
                // payload.
                var found = await deviceScanner.SearchForDevice(device.Tag, 20000);
                if (found == null)
                {
                    await SendError(manager, message, AssociateDeviceError.Timeout, cancellationToken);
                    return;
                }
                // The scanned firmware version is sent to the server later as the device's
                // version.
                var address = found.Address;
                int firmwareVersion = found.FirmwareVersion;

                // Same override rules as button association: an owner other than DeviceToOverride
                // gives DeviceAlreadyExists, and an override with no owner gives CannotOverride.
                var existingDevice = plantDataCache.GetDeviceBySerial(address);
                if (existingDevice != null && existingDevice.Id != args.DeviceToOverride)
                {
                    logger.LogInformation("Associate device: already exists {id}", existingDevice.Id);
                    await SendStatus(manager, message, AssociateDeviceSteps.DeviceAlreadyExists, cancellationToken, existingDevice.Id);
                    return;
                }

                if (existingDevice == null && args.DeviceToOverride != null)
                {
                    logger.LogInformation("Associate device: cannot override {id}", args.DeviceToOverride);
                    await SendError(manager, message, AssociateDeviceError.CannotOverride, cancellationToken);
                    return;
                }

                // The connect result is used without a null check.
                var deviceBt = await channel.AwakeAndConnect(address, reset: false, cancellationToken);
                // A new in-memory store for this device hides the keyStore field inside this
                // scope, so configuration writes and the key upload below use only the keys
                // generated here.
                var keyStore = new InMemoryKeyStore(args.DeviceId);
                // The new master key has index 0; index 0 is also used for the master key in the
                // other association flows.
                var masterKey = keyStore.GenerateRandomKey(KeyType.Master, 0);

                // The write result arrives through this source while SendMasterKey keeps running
                // to check the key, as in button association.
                var eventCompletionSource = new TaskCompletionSource<bool>();
                EventHandler<MasterKeyWrittenEventArgs> masterKeyWrittenHandler = async (sender, eventArgs) =>
                {
                    await SendStatus(manager, message, AssociateDeviceSteps.ButtonRelease, cancellationToken);
                };
                channel.MasterKeyWritten += masterKeyWrittenHandler;

                // Not awaited here; the write result is read first so ButtonRelease is reported
                // before the check ends.
                var sendMasterKeyTask = channel.SendMasterKey(deviceBt, masterKey, eventCompletionSource);

                var writeMasterKeySuccess = await eventCompletionSource.Task;
                if (!writeMasterKeySuccess)
                {
                    logger.LogWarning("Associate device: Error in writing key");
                    await SendError(manager, message, AssociateDeviceError.WriteMasterKey, cancellationToken);
                    await deviceBt.Disconnect();
                    return;
                }

                // The handler is detached only after the check result; a false check result is
                // reported as MasterKeyCheck.
                var checkMasterKeySuccess = await sendMasterKeyTask;
                channel.MasterKeyWritten -= masterKeyWrittenHandler;

                if (!checkMasterKeySuccess)
                {
                    await SendError(manager, message, AssociateDeviceError.MasterKeyCheck, cancellationToken);
                    logger.LogWarning("Associate device: Error in checking master key");
                    await deviceBt.Disconnect();

                    return;
                }

                await SendStatus(manager, message, AssociateDeviceSteps.Write, cancellationToken);

                // The master key is added to the local store only after the device accepted and
                // checked it.
                await keyStore.AddDeviceKey(args.DeviceId, masterKey);
                // Slave keys use indexes 1 to 10, each written under the master key and then added
                // to the store; the first failure stops the loop with WriteSlaveKey.
                for (int index = 1; index <= 10; ++index)
                {
                    var newSlaveKey = keyStore.GenerateRandomKey(KeyType.Slave, index);
                    var succ = await channel.SendSlaveKey(deviceBt, masterKey, newSlaveKey, index);
                    if (!succ)
                    {
                        logger.LogWarning("Associate device: Error in writing slave key");
                        await SendError(manager, message, AssociateDeviceError.WriteSlaveKey, cancellationToken);
                        await deviceBt.Disconnect();
                        return;
                    }
                    await keyStore.AddDeviceKey(args.DeviceId, newSlaveKey);
                }

                // When taking over an existing registration, slots that may hold old data are
                // cleared first: scenarios 1 to 8 and every EnOcean slot on each channel.
                if (args.DeviceToOverride != null)
                {
                    for (int scenarioIndex = 1; scenarioIndex <= 8; ++scenarioIndex)
                    {
                        var succ = await channel.ClearScenario(deviceBt, masterKey, scenarioIndex);
                        if (!succ)
                        {
                            logger.LogWarning("Associate device: Error in clearing scenario {index}", scenarioIndex);
                            await SendError(manager, message, AssociateDeviceError.ClearScenario, cancellationToken);
                            await deviceBt.Disconnect();
                            return;
                        }
                    }

                    // Example: with 2 channels a 13xx device has 4 slots per channel, so 8 clear
                    // calls; any other family has 16 per channel, so 32.
                    int channels = DeviceSupport.GetChannelCount(device);
                    int buttonIndexes = DeviceInfo.Is13xxFamilyTag(device.Tag) ? 4 : 16;
                    for (int c = 1; c <= channels; c++)
                    {
                        for (int buttonid = 1; buttonid <= buttonIndexes; buttonid++)
                        {
                            var succ = await channel.ClearEnocean(deviceBt, masterKey, c, buttonid);
                            if (!succ)
                            {
                                logger.LogWarning("Associate device: Error in clearing button  slot {index} on channel {channel}", buttonid, c);
                                await SendError(manager, message, AssociateDeviceError.ClearButton, cancellationToken);
                                await deviceBt.Disconnect();
                                return;
                            }
                        }
                    }
                }

                // Configuration is decoded with YeslyDeviceData for the device's tag, not with the
                // 1YP2 button type.
                var deviceConfiguration = YeslyDeviceData.Deserialize(device.Configuration, device.Tag);
                var writeConfigurationSuccess = await channel.WriteConfiguration(deviceBt, deviceConfiguration, masterKey, keyStore);
                if (!writeConfigurationSuccess)
                {
                    logger.LogWarning("Associate device: Error in writing configuration key");
                    await SendError(manager, message, AssociateDeviceError.WriteConfiguration, cancellationToken);
                    await deviceBt.Disconnect();
                    return;
                }

                string plantId = plantDataCache.GetCurrentPlantId();
                var plantVersions = plantDataCache.GetCurrentPlantVersions();

                // ConfigurationApplied is true because the configuration was just written; the
                // helper below adds the ids of removed and added buttons and scenarios to this
                // request.
                var applyConfigurationRequest = new PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationRequest
                {
                    DeviceAddress = address,
                    DeviceId = args.DeviceId,
                    FirmwareVersion = firmwareVersion,
                    PlantId = plantId,
                    PlantVersions = plantVersions,
                    ConfigurationApplied = true
                };

                // Any result other than "success" is reported as WriteConfiguration, whichever
                // step failed.
                if (await ApplyDeviceButtonAndScenariosConfiguration(applyConfigurationRequest, channel, deviceBt, masterKey, device.Id, cancellationToken) != "success")
                {
                    logger.LogWarning("Associate device: Error in applying buttons and scenarios configurations");
                    await SendError(manager, message, AssociateDeviceError.WriteConfiguration, cancellationToken);
                    await deviceBt.Disconnect();
                    return;
                }
                // SetKeyCounter is used for this freshly written key, while the apply handlers use
                // UpdateKeyCounter for a key already in use.
                await plantStore.SetKeyCounter(masterKey, cancellationToken);
                await deviceBt.Disconnect();

                var now = Timestamp.FromDateTime(DateTime.UtcNow);

                // Maps every key in the local store to a server key that carries this device id
                // and one shared timestamp; Select is lazy and runs when AddRange reads it.
                var keys = keyStore.Keys().Select(key =>
                    new PelraRio.Grpc.Common.Model.V1.Key
                    {
                        Id = key.Handle,
                        Button = 0,
                        Channel = 0,
                        DeviceId = args.DeviceId,
                        Index = key.Index,
                        LastSave = now,
                        Secret = Google.Protobuf.ByteString.CopyFrom(key.Secret),
                        Type = key.Type,
                        ScenarioId = null,
                        DeviceButtonId = null,
                        VirtualButtonId = null
                    }
                    );
                // The keys travel in the apply request, so the server gets the new keys and the
                // configuration in one call.
                applyConfigurationRequest.Keys.AddRange(keys);
                var grpcClient = await grpcService.GetClient(cancellationToken);
                grpcService.WaitPlantReady();

                var applyDeviceConfigurationResponse = await grpcClient.ApplyDeviceConfiguration(applyConfigurationRequest, await GetToken(cancellationToken), cancellationToken);
                if (applyDeviceConfigurationResponse.RequestResult != RequestResult.Success)
                {
                    logger.LogWarning("Associate device: Error while sending apply message to the server: {error}", applyDeviceConfigurationResponse.FailReason.ToString());
                    await SendError(manager, message, AssociateDeviceError.CommunicationError, cancellationToken);
                    return;
                }
                await SendStatus(manager, message, AssociateDeviceSteps.Complete, cancellationToken);
            }
        }

        /// <summary>
        /// Reapplies an already paired device: its stored configuration update if there is one,
        /// then button and scenario key changes, then a server report. Each outcome is sent as a
        /// plain status string.
        /// </summary>
        private async Task HandleApplyDeviceConfiguration(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Same plain-text status form as in HandleApplyButtonConfiguration.
            async Task sendStatus(string status)
            {
                HostMessageData hostMessage = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Data,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = status
                };
                await manager.SendMessage(hostMessage, cancellationToken);
            }
            var args = JsonSerializer.Deserialize<ApplyConfigurationArguments>(message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            string deviceId = args.DeviceId;
            var device = plantDataCache.GetDevice(deviceId);
            if (device == null)
            {
                await sendStatus("device-not-found");
                logger.LogWarning("Apply Device Configuration: Cannot find device with id {deviceId}", deviceId);
                return;
            }
            (var channel, var bluetoothService) = await CreateChannel(device.Tag);
            // CreateChannel runs before this, so an unsupported tag throws even when the master
            // key exists.
            var masterKey = await keyStore.LoadDeviceMasterKey(deviceId);
            if (masterKey == null)
            {
                await sendStatus("master-key-not-found");
                logger.LogWarning("Apply Device Configuration: No master key found");
                return;
            }
            // Background scanning is enabled only after the master key is found, so a missing key
            // touches no Bluetooth state.
            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ScanBackground);
            // As in the button handler, cancelling the request token from here on starts
            // UpdateKeyCounter for this key.
            cancellationToken.Register(() => plantStore.UpdateKeyCounter(masterKey, cancellationToken));
            // ConfigurationApplied starts false and is set true only after an update record has
            // been written to the device.
            var apiRequest = new ApplyDeviceConfigurationRequest
            {
                DeviceAddress = device.Address,
                DeviceId = deviceId,
                FirmwareVersion = device.FirmwareVersion,
                PlantId = plantDataCache.GetCurrentPlantId(),
                ConfigurationApplied = false,
                PlantVersions = plantDataCache.GetCurrentPlantVersions()
            };
            // A null update record is allowed here: the configuration write is skipped, but button
            // and scenario changes are still applied.
            var deviceUpdate = plantDataCache.GetDeviceUpdate(deviceId);

            var deviceBt = await channel.AwakeAndConnect(device.Address, false, cancellationToken);
            if (deviceBt == null)
            {
                await sendStatus("could-not-connect");
                logger.LogWarning("Apply Device Configuration: cannot connect");
                return;
            }

            // Master key check and configuration write happen only when an update record exists;
            // either failure disconnects and sends its own status.
            if (deviceUpdate != null)
            {
                var configurationData = YeslyDeviceData.Deserialize(deviceUpdate.Configuration, device.Tag);
                logger.LogDebug("Apply Device Configuration: Applying configuration {conf} ", device.Configuration);
                if(!await channel.CheckMasterKey(deviceBt, masterKey,keyStore))
                {
                    await sendStatus("master-key-not-valid");
                    logger.LogWarning("Apply Device Configuration: master key not valid.");
                    await deviceBt.Disconnect();
                    return;
                }
                if (!await channel.WriteConfiguration(deviceBt, configurationData, masterKey, keyStore))
                {
                    await sendStatus("write-configuration-error");
                    logger.LogWarning("Apply Device Configuration: cannot write configuration");
                    await deviceBt.Disconnect();
                    return;
                }
                // Tells the server that the configuration, not only key changes, was written in
                // this run.
                apiRequest.ConfigurationApplied = true;
            }
            // The helper's result string goes to the client unchanged when it is not "success",
            // for example "scenario-add-error".
            var applyButtonsAndScenariosResponse = await ApplyDeviceButtonAndScenariosConfiguration(apiRequest, channel, deviceBt, masterKey, deviceId, cancellationToken);
            if (applyButtonsAndScenariosResponse != "success")
            {
                await sendStatus(applyButtonsAndScenariosResponse);
                logger.LogWarning("Apply Device Configuration: Error in applying buttons and scenarios configurations");
                await deviceBt.Disconnect();
                return;
            }
            await deviceBt.Disconnect();
            // Counter is saved after disconnecting and before the server call, as in the button
            // apply.
            await plantStore.UpdateKeyCounter(masterKey, cancellationToken);

            var grpcClient = await grpcService.GetClient(cancellationToken);
            grpcService.WaitPlantReady();

            var apiResponse = await grpcClient.ApplyDeviceConfiguration(apiRequest, await GetToken(cancellationToken), cancellationToken);
            if (apiResponse.RequestResult == RequestResult.Success)
            {
                await sendStatus("success");
            }
            else
            {
                logger.LogWarning("Apply Device Configuration: Error while communicating to the server (reason: {reason})", apiResponse.FailReason.ToString());
                await sendStatus("api-error");
            }
        }

        /// <summary>
        /// Applies the device's pending key updates to a connected device, removals first and then
        /// additions, and records affected ids in the request. It returns "success" or an error
        /// code at the first failure; device changes made before that point stay on the device and
        /// the request keeps the ids already added.
        /// </summary>
        private async Task<string> ApplyDeviceButtonAndScenariosConfiguration(ApplyDeviceConfigurationRequest request, IDeviceChannelBase channel, IBluetoothDevice device, IKey masterKey, string deviceId, CancellationToken cancellationToken)
        {
            //Gestioine eliminazione keys e scenarios
            var keysToApply = plantDataCache.GetDeviceButtonAndScenariosKeysUpdates(deviceId);
            // Filters are lazy LINQ queries over the key updates, so Count() and each foreach run
            // the filter again.
            var keysToDelete = keysToApply.Where(x => x.Action == "REMOVE");
            if (keysToDelete.Count() > 0)
            {
                // Keys linking a button directly to a device slot: button or EnOcean type, with a
                // device-button id and no scenario.
                var buttonKeys = keysToDelete.Where(x => (x.Type == KeyType.TalvetorButton || x.Type == KeyType.Enocean) && x.DeviceButtonId != null && x.ScenarioId == null);

                // Grouped by button so a button id is added to RemovedButtonIds only after all of
                // its slots were cleared.
                var buttonIds = buttonKeys.Select(x => x.DeviceButtonId).Distinct();
                foreach (var buttonId in buttonIds)
                {
                    foreach (var key in buttonKeys.Where(x => x.DeviceButtonId == buttonId))
                    {
                        // Each slot is cleared by the key's channel and index; the first failure
                        // returns "button-clear-error".
                        var success = await channel.ClearEnocean(device, masterKey, (int)key.Channel, (int)key.Index);
                        logger.LogInformation("Removing button {id} {index}", key.DeviceButtonId, key.Index.Value);
                        if (!success)
                        {
                            return "button-clear-error";
                        }
                    }
                    request.RemovedButtonIds.Add(buttonId);
                }

                // Keys linking a button to a scenario; removing one means rebuilding that
                // scenario's slot without it.
                var buttonTriggerKeys = keysToDelete.Where(x => (x.Type == KeyType.TalvetorButton || x.Type == KeyType.Enocean) && x.DeviceButtonId != null && x.ScenarioId != null);

                var buttonTriggerIds = buttonTriggerKeys.Select(x => x.DeviceButtonId).Distinct();
                foreach (var buttonId in buttonTriggerIds)
                {
                    foreach (var key in buttonTriggerKeys.Where(x => x.DeviceButtonId == buttonId))
                    {
                        // The scenario and its virtual-button key both come from the cache; the
                        // key's secret is needed to reassociate.
                        var scenario = plantDataCache.GetScenario(key.ScenarioId);
                        var scenarioKey = plantDataCache.GetVirtualButtonKeyByScenario(key.ScenarioId);
                      
                        // If either is missing the key is skipped with a warning, and the button
                        // is still recorded as removed below.
                        if (scenario == null || scenarioKey == null)
                        {
                            logger.LogWarning("Cannot find scenario {scenarioId}, skipping it", key.ScenarioId);
                        }
                        else
                        {
                            // The scenario slot is cleared and then reassociated, leaving the
                            // remaining buttons of that scenario on the device.
                            var success = await channel.ClearScenario(device, masterKey, (int)scenario.Index);
                            logger.LogInformation("Removing button {id} from scenario {index}", key.DeviceButtonId, scenario.Index.Value);
                            if (!success)
                            {
                                return "button-clear-error";
                            }
                            
                            // re associate other buttons of the scenarios
                            var scenarioconfiguration = GarlaVia.PlantScenario.GetConfiguration(scenario);
                            // A channel value of 255 in the scenario configuration is passed as
                            // -1; example: Channel1 255 and Channel2 1 give -1 and 1.
                            success = await channel.AssociateScenario(device, masterKey, scenarioKey.Secret, (int)scenario.Index,
                                scenarioconfiguration.Channel1 == 255 ? -1 : scenarioconfiguration.Channel1,
                                scenarioconfiguration.Channel2 == 255 ? -1 : scenarioconfiguration.Channel2);
                            logger.LogInformation("Re-adding scenario {id} from scenario {index}", key.ScenarioId, scenario.Index.Value);
                            if (!success)
                            {
                                return "button-clear-error";
                            }
                        }
                    }
                    // Recorded after its scenario keys were handled, including any skipped ones.
                    request.RemovedButtonIds.Add(buttonId);
                }
                // Scenario keys clear the scenario slot by index; unlike the button case, a
                // missing scenario fails the whole call.
                var keysremoveScenarios = keysToDelete.Where(x => x.Type == KeyType.Scenario);
                foreach (var key in keysremoveScenarios)
                {
                    var scenario = plantDataCache.GetScenario(key.ScenarioId);
                    if (scenario == null)
                    {
                        logger.LogWarning("Cannot find scenario {id} while removing from device", key.ScenarioId);
                        return "scenario-not-found-error";
                    }

                    var success = await channel.ClearScenario(device, masterKey, (int)scenario.Index);
                    logger.LogInformation("Removing scenario {id} {index}", key.ScenarioId, scenario.Index.Value);
                    if (!success)
                    {
                        return "scenario-clear-error";
                    }
                    // Only scenarios cleared on the device are reported to the server as removed.
                    request.RemovedScenarioIds.Add(key.ScenarioId);

                }
            }

            // Only ADD updates that carry a secret are written, since every association below
            // needs it.
            var keysToAdd = keysToApply.Where(x => x.Action == "ADD" && x.Secret != null);
            if (keysToAdd.Count() > 0)
            {
                // Scenarios are added before buttons, so a button linked to a new scenario finds
                // the slot filled.
                var addedScenarios = keysToAdd.Where(x => x.Type == KeyType.Scenario);
                foreach (var key in addedScenarios)
                {
                    // New scenarios are read from update records, not from the current scenario
                    // list.
                    var scenarioUpdate = plantDataCache.GetScenarioUpdate(key.ScenarioId);
                    if (scenarioUpdate == null)
                    {
                        logger.LogWarning("Cannot find scenario {id} while applying to device", key.ScenarioId);
                        return "scenario-not-found-error";
                    }

                    var scenarioconfiguration = GarlaVia.PlantScenario.GetConfiguration(scenarioUpdate);
                    logger.LogInformation("Associating scenario {id} {index} ", key.ScenarioId, scenarioUpdate.Index.Value);
                    // The scenario slot index comes from the update record, and the same 255 to -1
                    // rule applies to both channels.
                    var success = await channel.AssociateScenario(device, masterKey, key.Secret, (int)scenarioUpdate.Index!,
                        scenarioconfiguration.Channel1 == 255 ? -1 : scenarioconfiguration.Channel1,
                        scenarioconfiguration.Channel2 == 255 ? -1 : scenarioconfiguration.Channel2);
                    if (!success)
                    {
                        return "scenario-add-error";
                    }
                    
                    request.AddedScenarioIds.Add(key.ScenarioId);


                }
                // Unlike the removal filter, this one does not require a device-button id, so keys
                // with a null id form their own group.
                var buttonKeys = keysToAdd.Where(x => (x.Type == KeyType.TalvetorButton || x.Type == KeyType.Enocean));
                var buttonIds = buttonKeys.Select(x => x.DeviceButtonId).Distinct();
                foreach (var buttonId in buttonIds)
                {
                    // Direct button keys are written with their own channel, button and slot
                    // index, with both flags false and scenario index 0.
                    foreach (var key in buttonKeys.Where(x => x.DeviceButtonId == buttonId && x.ScenarioId == null))
                    {
                        logger.LogInformation("Associating button {id} {index}", key.DeviceButtonId, key.Index.Value);
                        // Any failure returns "button-add-error" at once, before the button id is
                        // recorded.
                        var success = await channel.AssociateEnoceanButton(device, masterKey, key.Secret, (int)key.Channel, (int)key.Button, (int)key.Index, false, false, 0);
                        if (!success)
                        {
                            return "button-add-error";
                        }
                    }


                    // Scenario-linked keys are written with channel 0 and slot 0, the second flag
                    // true and the scenario's slot index last.
                    foreach (var key in buttonKeys.Where(x => x.DeviceButtonId == buttonId && x.ScenarioId != null))
                    {
                        int index = 0;
                        // The index is taken from the current scenario if present, otherwise from
                        // its update record, so a scenario added in this same call can be used.
                        var scenario = plantDataCache.GetScenario(key.ScenarioId);
                        if (scenario == null)
                        {
                            var scenarioUpdate = plantDataCache.GetScenarioUpdate(key.ScenarioId);
                            if (scenarioUpdate == null)
                            {
                                logger.LogWarning("Cannot find scenario {id} while associating to button {button}", key.ScenarioId, key.DeviceButtonId);
                                return "scenario-not-found-error";
                            }
                            index = scenarioUpdate.Index.Value;
                        }
                        else
                        {
                            index = scenario.Index.Value;
                        }
                        logger.LogInformation("Associating button {id} to scenario {index} (button: {button})", key.DeviceButtonId, index, key.Button.Value);
                        var success = await channel.AssociateEnoceanButton(device, masterKey, key.Secret, 0, (int)key.Button, 0, false, true, index);
                        if (!success)
                        {
                            return "button-add-scenario-error";
                        } 
                    }
                    // Recorded only after all of the button's direct and scenario keys were
                    // written.
                    request.AddedButtonIds.Add(buttonId);
                }
            }
            // Also returned when there are no key updates at all.
            return "success";
        }

        /// <summary>
        /// Clears the master key on a generic device and, only if that works, deletes it on the
        /// server with the same request.
        /// </summary>
        private async Task HandleResetDevice(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {

            // The payload is the protobuf JSON of the delete request and is reused for the server
            // call.
            var request = DeleteDeviceRequest.Parser.ParseJson(message.Payload);
            // The device must be in the cache; a null lookup fails when its Tag is read.
            var requestDevice = plantDataCache.GetDevice(request.DeviceId);

            (var channel, var bluetoothService) = await CreateChannel(requestDevice.Tag);

            var key = await keyStore.LoadDeviceMasterKey(requestDevice.Id);
            if (key == null)
            {
                logger.LogWarning("No master key found");
                return;
            }

            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ScanBackground);

            // The connect result is used without a null check.
            var device = await channel.AwakeAndConnect(requestDevice.Address, false, cancellationToken);

            // The connection is closed whatever the clear result; a failure logs and returns with
            // no reply to the client.
            var result = await channel.ClearMasterKey(device, key);
            await device.Disconnect();
            if (!result)
            {
                logger.LogWarning("Unable to reset device");
                return;
            }

            // Deletion on the server happens only after the device was cleared.
            var grpcClient = await grpcService.GetClient(cancellationToken);
            grpcService.WaitPlantReady();

            var response = await grpcClient.DeleteDevice(request, await GetToken(cancellationToken), cancellationToken);

            var hostMessageData = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Data,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };
            await manager.SendMessage(hostMessageData, cancellationToken);
        }

        /// <summary>
        /// Rekeys a device already registered to this id: it scans for the tag, checks that the
        /// scanned address belongs to the id, and writes a new master key and ten slave keys. It
        /// then sends the keys to the server, without writing configuration, buttons or scenarios.
        /// </summary>
        private async Task HandleAssociateAgain(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // The cached device must exist; its tag picks the channel and the tag to scan for.
            var args = JsonSerializer.Deserialize<AssociateAgainArguments>(message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true});
            var requestDevice = plantDataCache.GetDevice(args.DeviceId);
            (var channel, var bluetoothService) = await CreateChannel(requestDevice.Tag);
            if (bluetoothService == null)
            {
                logger.LogWarning("Associate device: bluetooth not available");
                await SendError(manager, message, AssociateDeviceError.BluetoothUnavailable, cancellationToken);
                return;
            }
            // This flow uses the ScanForPairing mode rather than the background mode of the apply
            // handlers.
            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ScanForPairing);

            using (var scope = serviceProvider.CreateScope())
            {
                var deviceScanner = scope.ServiceProvider.GetRequiredService<BluetoothDeviceScanner>();

                // Tag search with a 20000 timeout argument; a null result is reported as Timeout.
                var found = await deviceScanner.SearchForDevice(requestDevice.Tag, 20000);
                if (found == null)
                {
                    await SendError(manager, message, AssociateDeviceError.Timeout, cancellationToken);
                    return;
                }
                var address = found.Address;

                // The null-conditional makes an unregistered address count as a mismatch; example:
                // scanned address owned by "B" while rekeying "A" gives NoDeviceFound.
                if (plantDataCache.GetDeviceBySerial(address)?.Id != args.DeviceId)
                {
                    logger.LogWarning("Associate again device: not found {address}", address);
                    await SendError(manager, message, AssociateDeviceError.NoDeviceFound, cancellationToken);
                    return;
                }

                // The connect result is used without a null check.
                var device = await channel.AwakeAndConnect(address, reset: false, cancellationToken);

                // A fresh in-memory store hides the keyStore field here, so only the keys
                // generated below are uploaded.
                var keyStore = new InMemoryKeyStore(args.DeviceId);
                var masterKey = keyStore.GenerateRandomKey(KeyType.Master, 0);

                var eventCompletionSource = new TaskCompletionSource<bool>();
                EventHandler<MasterKeyWrittenEventArgs> masterKeyWrittenHandler = async (sender, eventArgs) => await SendStatus(manager, message, AssociateDeviceSteps.ButtonRelease, cancellationToken);
                channel.MasterKeyWritten += masterKeyWrittenHandler;

                var sendMasterKeyTask = channel.SendMasterKey(device, masterKey, eventCompletionSource);

                var writeMasterKeySuccess = await eventCompletionSource.Task;
                if (!writeMasterKeySuccess)
                {
                    logger.LogWarning("Associate device: Error in writing key");
                    await SendError(manager, message, AssociateDeviceError.WriteMasterKey, cancellationToken);
                    await device.Disconnect();
                    return;
                }

                var checkMasterKeySuccess = await sendMasterKeyTask;
                channel.MasterKeyWritten -= masterKeyWrittenHandler;
                if (!checkMasterKeySuccess)
                {
                    await SendError(manager, message, AssociateDeviceError.MasterKeyCheck, cancellationToken);
                    logger.LogWarning("Associate device: Error in checking master key");
                    await device.Disconnect();
                    return;
                }
                await SendStatus(manager, message, AssociateDeviceSteps.Write, cancellationToken);

                // Same ordering as first association: master key stored after its check, then
                // slave keys 1 to 10, each stored only after the device accepted it.
                await keyStore.AddDeviceKey(args.DeviceId, masterKey);
                for (int index = 1; index <= 10; ++index)
                {
                    var newSlaveKey = keyStore.GenerateRandomKey(KeyType.Slave, index);
                    var succ = await channel.SendSlaveKey(device, masterKey, newSlaveKey, index);
                    if (!succ)
                    {
                        logger.LogWarning("Associate device: Error in writing slave key");
                        await SendError(manager, message, AssociateDeviceError.WriteSlaveKey, cancellationToken);
                        await device.Disconnect();
                        return;
                    }
                    await keyStore.AddDeviceKey(args.DeviceId, newSlaveKey);
                }

                // The counter is set for the new master key before disconnecting and reporting to
                // the server.
                await plantStore.SetKeyCounter(masterKey, cancellationToken);
                await device.Disconnect();

                // AssociateAgainRequest carries only plant data, the device id and the new keys.
                var associateAgainRequest = new PelraRio.Grpc.Common.Model.V1.AssociateAgainRequest
                {
                    PlantId = plantDataCache.GetCurrentPlantId(),
                    PlantVersions = plantDataCache.GetCurrentPlantVersions(),
                    DeviceId = args.DeviceId
                };

                var now = Timestamp.FromDateTime(DateTime.UtcNow);
                // Keys are mapped with one shared timestamp and cleared button, channel, scenario
                // and virtual-button fields, as in first association.
                var keys = keyStore.Keys().Select(key =>
                    new PelraRio.Grpc.Common.Model.V1.Key
                    {
                        Id = key.Handle,
                        Button = 0,
                        Channel = 0,
                        DeviceId = args.DeviceId,
                        Index = key.Index,
                        LastSave = now,
                        Secret = Google.Protobuf.ByteString.CopyFrom(key.Secret),
                        Type = key.Type,
                        ScenarioId = null,
                        DeviceButtonId = null,
                        VirtualButtonId = null
                    }
                   );
                associateAgainRequest.Keys.AddRange(keys);

                var grpcClient = await grpcService.GetClient(cancellationToken);
                grpcService.WaitPlantReady();

                var associateAgainResponse = await grpcClient.AssociateAgain(associateAgainRequest, await GetToken(cancellationToken), cancellationToken);
                if (associateAgainResponse.RequestResult != RequestResult.Success)
                {
                    logger.LogWarning("Associate again device: Error while sending apply message to the server: {error}", associateAgainResponse.FailReason.ToString());
                    await SendError(manager, message, AssociateDeviceError.CommunicationError, cancellationToken);
                    return;
                }
                await SendStatus(manager, message, AssociateDeviceSteps.Complete, cancellationToken);
            }
        }

        /// <summary>
        /// Same steps as HandleAssociateDevice, but the device comes from the current cache record
        /// rather than an update record, and the scan uses ScanForeground mode.
        /// </summary>
        private async Task HandleReplaceDevice(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var args = System.Text.Json.JsonSerializer.Deserialize<ReplaceDeviceArguments>(message.Payload, new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true});

            logger.LogDebug("Starting replace for device {id}", args.DeviceId);

            // The current device record supplies the tag, the configuration written later and the
            // channel count for clearing.
            var device = plantDataCache.GetDevice(args.DeviceId);
            if (device == null)
            {
                logger.LogWarning("Associate device: cannot find device with Id: {id}", args.DeviceId);
                await SendError(manager, message, AssociateDeviceError.NoDeviceFound, cancellationToken);
                return;
            }

            (var channel, var bluetoothService) = await CreateChannel(device.Tag);
            if (bluetoothService == null)
            {
                logger.LogWarning("Associate device: bluetooth not available");
                await SendError(manager, message, AssociateDeviceError.BluetoothUnavailable, cancellationToken);
                return;
            }
            // Foreground scanning is used here, unlike the background and pairing modes of the
            // other flows.
            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ScanForeground);

            using (var scope = serviceProvider.CreateScope())
            {
                var deviceScanner = scope.ServiceProvider.GetRequiredService<BluetoothDeviceScanner>();

                // Tag search with a 20000 timeout argument; the scanned address and firmware
                // version are reported to the server.
                var found = await deviceScanner.SearchForDevice(device.Tag, 20000);
                if (found == null)
                {
                    await SendError(manager, message, AssociateDeviceError.Timeout, cancellationToken);
                    return;
                }
                var address = found.Address;
                int firmwareVersion = found.FirmwareVersion;

                // Same override rules as first association: another owner gives
                // DeviceAlreadyExists, and an override with no owner gives CannotOverride.
                var existingDevice = plantDataCache.GetDeviceBySerial(address);
                if (existingDevice != null && existingDevice.Id != args.DeviceToOverride)
                {
                    logger.LogInformation("Associate device: already exists {id}", existingDevice.Id);
                    await SendStatus(manager, message, AssociateDeviceSteps.DeviceAlreadyExists, cancellationToken, existingDevice.Id);
                    return;
                }

                if (existingDevice == null && args.DeviceToOverride != null)
                {
                    logger.LogInformation("Associate device: cannot override {id}", args.DeviceToOverride);
                    await SendError(manager, message, AssociateDeviceError.CannotOverride, cancellationToken);
                    return;
                }

                // The connect result is used without a null check; the local keyStore below hides
                // the field, as in first association.
                var deviceBt = await channel.AwakeAndConnect(address, false, cancellationToken);
                var keyStore = new InMemoryKeyStore(args.DeviceId);
                var masterKey = keyStore.GenerateRandomKey(KeyType.Master, 0);

                var eventCompletionSource = new TaskCompletionSource<bool>();
                EventHandler<MasterKeyWrittenEventArgs> masterKeyWrittenHandler = async (sender, eventArgs) => await SendStatus(manager, message, AssociateDeviceSteps.ButtonRelease, cancellationToken);
                channel.MasterKeyWritten += masterKeyWrittenHandler;

                var sendMasterKeyTask = channel.SendMasterKey(deviceBt, masterKey, eventCompletionSource);

                var writeMasterKeySuccess = await eventCompletionSource.Task;
                if (!writeMasterKeySuccess)
                {
                    logger.LogWarning("Associate device: Error in writing key");
                    await SendError(manager, message, AssociateDeviceError.WriteMasterKey, cancellationToken);
                    await deviceBt.Disconnect();
                    return;
                }

                var checkMasterKeySuccess = await sendMasterKeyTask;
                channel.MasterKeyWritten -= masterKeyWrittenHandler;

                if (!checkMasterKeySuccess)
                {
                    await SendError(manager, message, AssociateDeviceError.MasterKeyCheck, cancellationToken);
                    logger.LogWarning("Associate device: Error in checking master key");
                    await deviceBt.Disconnect();
                    return;
                }

                await SendStatus(manager, message, AssociateDeviceSteps.Write, cancellationToken);

                await keyStore.AddDeviceKey(args.DeviceId, masterKey);
                for (int index = 1; index <= 10; ++index)
                {
                    var newSlaveKey = keyStore.GenerateRandomKey(KeyType.Slave, index);
                    var succ = await channel.SendSlaveKey(deviceBt, masterKey, newSlaveKey, index);
                    if (!succ)
                    {
                        logger.LogWarning("Associate device: Error in writing slave key");
                        await SendError(manager, message, AssociateDeviceError.WriteSlaveKey, cancellationToken);
                        await deviceBt.Disconnect();
                        return;
                    }
                    await keyStore.AddDeviceKey(args.DeviceId, newSlaveKey);
                }

                // When overriding, scenarios 1 to 8 and each EnOcean slot are cleared, with 4
                // slots per channel for the 13xx family and 16 otherwise.
                if (args.DeviceToOverride != null)
                {
                    for (int scenarioIndex = 1; scenarioIndex <= 8; ++scenarioIndex)
                    {
                        var succ = await channel.ClearScenario(deviceBt, masterKey, scenarioIndex);
                        if (!succ)
                        {
                            logger.LogWarning("Associate device: Error in clearing scenario {index}", scenarioIndex);
                            await SendError(manager, message, AssociateDeviceError.ClearScenario, cancellationToken);
                            await deviceBt.Disconnect();
                            return;
                        }
                    }

                    int channels = DeviceSupport.GetChannelCount(device);
                    int buttonIndexes = DeviceInfo.Is13xxFamilyTag(device.Tag) ? 4 : 16;
                    for (int c = 1; c <= channels; c++)
                    {
                        for (int buttonid = 1; buttonid <= buttonIndexes; buttonid++)
                        {
                            var succ = await channel.ClearEnocean(deviceBt, masterKey, c, buttonid);
                            if (!succ)
                            {
                                logger.LogWarning("Associate device: Error in clearing button  slot {index} on channel {channel}", buttonid, c);
                                await SendError(manager, message, AssociateDeviceError.ClearButton, cancellationToken);
                                await deviceBt.Disconnect();
                                return;
                            }
                        }
                    }
                }

                // The configuration written is the current record's, not an update record's.
                var deviceConfiguration = YeslyDeviceData.Deserialize(device.Configuration, device.Tag);
                var writeConfigurationSuccess = await channel.WriteConfiguration(deviceBt, deviceConfiguration, masterKey, keyStore);
                if (!writeConfigurationSuccess)
                {
                    logger.LogWarning("Associate device: Error in writing configuration key");
                    await SendError(manager, message, AssociateDeviceError.WriteConfiguration, cancellationToken);
                    await deviceBt.Disconnect();
                    return;
                }

                string plantId = plantDataCache.GetCurrentPlantId();

                var plantVersions = plantDataCache.GetCurrentPlantVersions();

                var applyConfigurationRequest = new PelraRio.Grpc.Common.Model.V1.ApplyDeviceConfigurationRequest
                {
                    DeviceAddress = address,
                    DeviceId = args.DeviceId,
                    FirmwareVersion = firmwareVersion,
                    PlantId = plantId,
                    PlantVersions = plantVersions,
                    ConfigurationApplied = true
                };

                // Any failure in applying buttons and scenarios is reported as WriteConfiguration,
                // whichever step failed.
                if (await ApplyDeviceButtonAndScenariosConfiguration(applyConfigurationRequest, channel, deviceBt, masterKey, device.Id, cancellationToken) != "success")
                {
                    logger.LogWarning("Associate device: Error in applying buttons and scenarios configurations");
                    await SendError(manager, message, AssociateDeviceError.WriteConfiguration, cancellationToken);
                    await deviceBt.Disconnect();
                    return;
                }
                await plantStore.SetKeyCounter(masterKey, cancellationToken);
                await deviceBt.Disconnect();

                // Here the client is obtained before the keys are mapped; the server call still
                // comes after the device work and the key counter.
                var grpcClient = await grpcService.GetClient(cancellationToken);
                grpcService.WaitPlantReady();

                var now = Timestamp.FromDateTime(DateTime.UtcNow);

                var keys = keyStore.Keys().Select(key =>
                    new PelraRio.Grpc.Common.Model.V1.Key
                    {
                        Id = key.Handle,
                        Button = 0,
                        Channel = 0,
                        DeviceId = args.DeviceId,
                        Index = key.Index,
                        LastSave = now,
                        Secret = Google.Protobuf.ByteString.CopyFrom(key.Secret),
                        Type = key.Type,
                        ScenarioId = null,
                        DeviceButtonId = null,
                        VirtualButtonId = null
                    }
                    );
                applyConfigurationRequest.Keys.AddRange(keys);

                var applyDeviceConfigurationResponse = await grpcClient.ApplyDeviceConfiguration(applyConfigurationRequest, await GetToken(cancellationToken), cancellationToken);
                if (applyDeviceConfigurationResponse.RequestResult != RequestResult.Success)
                {
                    logger.LogWarning("Associate device: Error while sending apply message to the server: {error}", applyDeviceConfigurationResponse.FailReason.ToString());
                    await SendError(manager, message, AssociateDeviceError.CommunicationError, cancellationToken);
                    return;
                }
                await SendStatus(manager, message, AssociateDeviceSteps.Complete, cancellationToken);
            }
        }

        /// <summary>
        /// Creates a scenario on the server for a virtual button, with a secret generated here, and
        /// returns the server response as camelCase JSON.
        /// </summary>
        private async Task HandleAddVirtualButton(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var request = AddScenarioRequest.Parser.ParseJson(message.Payload);

            // The secret from KeyUtils.GenerateSecret, called with 16, replaces any secret in the
            // parsed request.
            request.Secret= Google.Protobuf.ByteString.CopyFrom(KeyUtils.GenerateSecret(16));
            var grpcClient = await grpcService.GetClient(cancellationToken);
            // Waits for plant readiness before the add request, as the device handlers do.
            grpcService.WaitPlantReady();
            var response = await grpcClient.AddScenario(request, await GetToken(cancellationToken), cancellationToken);

            var hostMessageAddButton = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Data,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };
            await manager.SendMessage(hostMessageAddButton, cancellationToken);
        }

    }
}
