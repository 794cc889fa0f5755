/*
 * Handles web messages that add, find, configure and remove gateways, choosing a flow by
 * HandlerAction. Add, update and delete go to the gRPC client through the base class's
 * HandleGenericMessage. Search, Wi-Fi scan, association and Wi-Fi reconfiguration talk to the
 * gateway over Bluetooth LE. Each Bluetooth flow that connects gets the Bluetooth service, forces
 * LE scanning, builds a new DeviceGatewayChannel, wakes and connects to the gateway by address,
 * and disconnects on every exit once connected. Association fetches certificates from the server,
 * creates a secret, sends Wi-Fi and gateway settings, reboots the gateway and then records
 * everything, secret included, on the server.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using Velravo.WebApp.WebMessage;
using GarlaVia;
using GarlaVia.Mobile;
using Grpc.Core;
using Velravo.WebApp;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using PelraRio.Grpc.Common.Model.V1;
using PelraRio.Grpc.Client;

namespace SyteRel.WebApp
{
    public class GatewayConfigurationHandler : BaseGrpcHandler, IWebMessageHandler
    {
        /// <summary>
        /// Also used as HandlerId in association status messages, while the other replies here echo
        /// message.HandlerId.
        /// </summary>
        public const string Id = "gateway-configuration-handler";

        /// <summary>
        /// Values compared with message.HandlerAction in Handle; a request carrying any other
        /// action makes Handle throw.
        /// </summary>
        public static class GatewayConfigurationHandlerActions
        {
            public const string AddGateway = "add-gateway";
            public const string SearchGateway = "search-gateway";
            public const string ScanGatewayWifi = "scan-gateway-wifi";
            public const string AssociateGateway = "associate-gateway";
            public const string UpdateGateway = "update-gateway";
            public const string DeleteGateway = "delete-gateway";
            public const string SendWifiConfiguration = "send-wifi-configuration";
        }

        private readonly IServiceProvider serviceProvider;
        private readonly IBluetoothServiceAccessor bluetoothServiceAccessor;
        private readonly IKeyStore keyStore;
        private readonly PlantDataCache plantDataCache;
        private readonly IPlantStore plantStore;
        private readonly ILogger<GatewayConfigurationHandler> logger;
        /// <summary>
        /// Supplies the MQTT address sent to the gateway during association.
        /// </summary>
        private readonly GatewayConfigurationOptions options;

        public GatewayConfigurationHandler(IOptions<GatewayConfigurationOptions> options,
            IServiceProvider serviceProvider,
            IBluetoothServiceAccessor bluetoothServiceAccessor,
            AuthenticationService authenticationService,
            GrpcService grpcService,
            PlantDataCache plantDataCache,
            IKeyStore keyStore,
            IPlantStore plantStore,
            ILogger<GatewayConfigurationHandler> logger)
            : base(grpcService, authenticationService)
        {
            // A null options.Value fails construction here rather than later, when association
            // reads MqttAddress.
            this.options = options.Value ?? throw new ArgumentNullException(nameof(options));
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            this.bluetoothServiceAccessor = bluetoothServiceAccessor ?? throw new ArgumentNullException(nameof(bluetoothServiceAccessor));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.keyStore = keyStore ?? throw new ArgumentNullException(nameof(keyStore));
            this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Awaits the selected flow, so an exception from any flow reaches the caller. Update and
        /// delete pass an extra true argument to HandleGenericMessage that add does not.
        /// </summary>
        public async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            switch (message.HandlerAction)
            {
                case GatewayConfigurationHandlerActions.AddGateway:
                    await HandleGenericMessage<AddGatewayRequest, AddGatewayResponse>(manager, message, AddGatewayRequest.Parser, client => client.AddGateway, cancellationToken);
                    break;
                case GatewayConfigurationHandlerActions.SearchGateway:
                    await HandleGatewaySearch(manager, message, cancellationToken);
                    break;
                case GatewayConfigurationHandlerActions.ScanGatewayWifi:
                    await HandleGatewayScanWifi(manager, message, cancellationToken);
                    break;
                case GatewayConfigurationHandlerActions.AssociateGateway:
                    await HandleAssociateGateway(manager, message, cancellationToken);
                    break;
                case GatewayConfigurationHandlerActions.UpdateGateway:
                    await HandleGenericMessage<UpdateGatewayRequest, UpdateGatewayResponse>(manager, message, UpdateGatewayRequest.Parser, client => client.UpdateGateway, cancellationToken, true);
                    break;
                case GatewayConfigurationHandlerActions.DeleteGateway:
                    await HandleGenericMessage<DeleteGatewayRequest, DeleteGatewayResponse>(manager, message, DeleteGatewayRequest.Parser, client => client.DeleteGateway, cancellationToken, true);
                    break;
                case GatewayConfigurationHandlerActions.SendWifiConfiguration:
                    await HandleSendWifiConfiguration(manager, message, cancellationToken);
                    break;
                default: throw new ApplicationException($"Action not handled from {nameof(GatewayConfigurationHandler)}. Action={message.HandlerAction}");
            }
        }

        /// <summary>
        /// Resolves the scanner from a new DI scope, so the scanner and its scoped dependencies are
        /// disposed when the search ends. The callback runs once per result, and each result goes
        /// out as its own Resolve message with the same request Id, so one search can produce
        /// several replies.
        /// </summary>
        private async Task HandleGatewaySearch(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            using (var scope = serviceProvider.CreateScope())
            {
                var btScanner = scope.ServiceProvider.GetRequiredService<BluetoothDeviceScanner>();
                await btScanner.SearchForDevice("GATEWAY", (scanResult, _) =>
                {
                    manager.SendMessage(new HostMessageData
                    {
                        HandlerAction = message.HandlerAction,
                        Action = HostMessageAction.Resolve,
                        HandlerId = message.HandlerId,
                        Id = message.Id,
                        Payload = JsonSerializer.Serialize(scanResult, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
                    }, cancellationToken);
                }, cancellationToken);
            }
        }

        /// <summary>
        /// The payload is parsed case-insensitively, so both {"gatewayAddress": ...} and
        /// {"GatewayAddress": ...} fill GatewayAddress. The network list is returned as camelCase
        /// JSON in one Resolve message.
        /// </summary>
        private async Task HandleGatewayScanWifi(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var args = JsonSerializer.Deserialize<GatewayScanWifiNetworkArguments>((string)message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ForceScan);
            var btChannel = new DeviceGatewayChannel(bluetoothService, logger);

            var btDevice = await btChannel.AwakeAndConnect(args.GatewayAddress, false, cancellationToken);
            // Disconnect sits in finally, so a failed read or a failed send still releases the
            // connection; if AwakeAndConnect itself throws, no device is connected and nothing is
            // released.
            try
            {
                var networks = await btChannel.ReadWifiNetworks(btDevice);

                await manager.SendMessage(new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Resolve,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(networks, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
                }, cancellationToken);
            }
            finally
            {
                await btDevice.Disconnect();
            }
        }

        /// <summary>
        /// The steps run in a fixed order: server configuration, a new secret, Wi-Fi, gateway
        /// settings, an optional functioning mode, reboot, and then the server record. A failure at
        /// any step sends an Error status and stops there. A failed configuration request stops
        /// before any Bluetooth connection is opened, and the server is told about the association
        /// only after every Bluetooth command has returned true.
        /// </summary>
        private async Task HandleAssociateGateway(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Every status is a Resolve with the same request Id, so the web side receives a
            // sequence. On success that is SendingConfiguration, Rebooting, Completed; otherwise
            // the sequence ends with Error and an ErrorCode for the failing step.
            async Task SendStatus(AssociateGatewayStatus status)
            {
                var msg = new HostMessageData
                {
                    Action = HostMessageAction.Resolve,
                    HandlerAction = message.HandlerAction,
                    HandlerId = Id,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(status, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
                };
                await manager.SendMessage(msg, cancellationToken);
            }

            var args = JsonSerializer.Deserialize<AssociateGatewayArguments>((string)message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            logger.LogTrace("Associating gateway {gatewayId} to device {address}", args.GatewayId, args.GatewayAddress);

            // Get bluetooth service and configure scan
            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ForceScan);
            var btChannel = new DeviceGatewayChannel(bluetoothService, logger);

            // Get configuration from server
            var client = await grpcService.GetClient(cancellationToken);
            // The plant id and versions come from the cache, and the same values are sent again in
            // the final AssociateGateway request.
            var req = new GetGatewayConfigurationRequest
            {
                GatewayAddress = args.GatewayAddress,
                GatewayId = args.GatewayId,
                PlantId = plantDataCache.GetCurrentPlantId(),
                PlantVersions = plantDataCache.GetCurrentPlantVersions()
            };
            grpcService.WaitPlantReady();
            var gatewayConfiguration = await client.GetGatewayConfiguration(req, await GetToken(cancellationToken), cancellationToken);
            // The string form of FailReason is both logged and sent as ErrorCode, and the method
            // returns before any gateway is contacted.
            if (gatewayConfiguration.RequestResult != RequestResult.Success)
            {
                logger.LogInformation("Error while getting configuration data from the server:  {reason}", gatewayConfiguration.FailReason.ToString());
                await SendStatus(new AssociateGatewayStatus { Step = AssociateGatewaySteps.Error, ErrorCode = gatewayConfiguration.FailReason.ToString() });
                return;
            }

            // Create comunication secret
            var secret = KeyUtils.GenerateSecret(16);

            // Connect to gateway
            var btDevice = await btChannel.AwakeAndConnect(args.GatewayAddress, false, cancellationToken);

            try
            {
                // Send wifi configuration
                if (!await btChannel.SendWifiConfiguration(btDevice, secret, args.WifiSsid, args.WifiPassword, true))
                {
                    logger.LogInformation("Error while sending WiFi configuration");
                    await SendStatus(new AssociateGatewayStatus { Step = AssociateGatewaySteps.Error, ErrorCode = AssociateGatewayErrors.WifiConnectionError });
                    await btDevice.Disconnect();
                    return;
                }

                // Sent only after the Wi-Fi step succeeded.
                await SendStatus(new AssociateGatewayStatus { Step = AssociateGatewaySteps.SendingConfiguration });

                // Send configuration to gateway
                if (!await btChannel.SendGatewayConfiguration(btDevice, secret, options.MqttAddress,
                    TimeZoneInfo.Local.DisplayName, new GatewaySettings
                    {
                        PlantHandle = plantDataCache.GetCurrentPlantId(),
                        GatewayId = gatewayConfiguration.GatewayCertificateId,
                        GatewayHandle = args.GatewayId,
                        GatewayCrt = gatewayConfiguration.GatewayCertificate,
                        GatewayKey = gatewayConfiguration.GatewayKey,
                        CACertificate = gatewayConfiguration.CACertificate,
                        ClientKeyIndex = gatewayConfiguration.ClientKeyIndex.Value
                    }))
                {
                    logger.LogInformation("Error while sending configuration to gateway");
                    await SendStatus(new AssociateGatewayStatus { Step = AssociateGatewaySteps.Error, ErrorCode = AssociateGatewayErrors.ConfigurationError });
                    await btDevice.Disconnect();
                    return;
                }

                // Flags come from the scanned device record. Only gateways whose flags include
                // ContinuousMode get the functioning-mode command, which is sent with false.
                if (((TalvetorGatewayFlags)btDevice.ScanDevice.Flags).HasFlag(TalvetorGatewayFlags.ContinuousMode))
                {
                    // Set automatic mode
                    if (!await btChannel.SendGatewayFunctioningMode(btDevice, secret, false))
                    {
                        logger.LogInformation("Error while sending gateway functioning mode");
                        await SendStatus(new AssociateGatewayStatus { Step = AssociateGatewaySteps.Error, ErrorCode = AssociateGatewayErrors.ConfigurationError });
                        await btDevice.Disconnect();
                        return;
                    }
                }

                // Reboot gateway
                if (!await btChannel.SendRebootCommand(btDevice, secret))
                {
                    logger.LogInformation("Error while sending gateway functioning mode");
                    await SendStatus(new AssociateGatewayStatus { Step = AssociateGatewaySteps.Error, ErrorCode = AssociateGatewayErrors.ConfigurationError });
                    await btDevice.Disconnect();
                    return;
                }

                // Update server
                var response = await client.AssociateGateway(new AssociateGatewayRequest
                {
                    PlantId = plantDataCache.GetCurrentPlantId(),
                    PlantVersions = plantDataCache.GetCurrentPlantVersions(),
                    CACertificate = gatewayConfiguration.CACertificate,
                    ClientKeyIndex = gatewayConfiguration.ClientKeyIndex.Value,
                    GatewayAddress = args.GatewayAddress,
                    GatewayCertificate = gatewayConfiguration.GatewayCertificate,
                    GatewayCertificateId = gatewayConfiguration.GatewayCertificateId,
                    GatewayId = args.GatewayId,
                    GatewayKey = gatewayConfiguration.GatewayKey,
                    Flags = btDevice.ScanDevice.Flags,
                    FirmwareVersion = btDevice.ScanDevice.FirmwareVersion,
                    Secret = Convert.ToBase64String(secret)
                }, await GetToken(cancellationToken), cancellationToken);
                // Reached only after the gateway has accepted all commands. Nothing here undoes
                // the settings already sent; the web side just receives Error with the server's
                // FailReason.
                if (response.RequestResult != RequestResult.Success)
                {
                    logger.LogInformation("Error while saving data on the server:  {reason}", response.FailReason.ToString());
                    await SendStatus(new AssociateGatewayStatus { Step = AssociateGatewaySteps.Error, ErrorCode = response.FailReason.ToString() });
                    await btDevice.Disconnect();
                    return;
                }
            }
            catch
            {
                await btDevice.Disconnect();
                throw;
            }

            // On success the connection is closed before Rebooting is reported.
            await btDevice.Disconnect();
            await SendStatus(new AssociateGatewayStatus { Step = AssociateGatewaySteps.Rebooting });
            // A fixed 5000 ms pause between Rebooting and Completed. The cancellation token is not
            // passed in, so cancelling does not cut the wait short.
            await Task.Delay(5000);
            await SendStatus(new AssociateGatewayStatus { Step = AssociateGatewaySteps.Completed });
        }

        /// <summary>
        /// Changes Wi-Fi on an already associated gateway, using the address and secret kept in the
        /// plant cache instead of a new secret. The reply payload is the JSON boolean true or
        /// false.
        /// </summary>
        private async Task HandleSendWifiConfiguration(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var args = JsonSerializer.Deserialize<SendGatewayWifiConfigurationArguments>((string)message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            logger.LogTrace("Sending WiFi configuration to gateway {gatewayId}", args.GatewayId);

            var gateway = plantDataCache.GetDevice(args.GatewayId);
            // An unknown gateway id is answered with false and no Bluetooth work is done.
            if (gateway == null)
            {
                logger.LogCritical("Cannot find gateway {gatewayId}", args.GatewayId);
                await manager.SendMessage(new HostMessageData
                {
                    Action = HostMessageAction.Resolve,
                    HandlerAction = message.HandlerAction,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(false)
                }, cancellationToken);
                return;
            }
            var address = gateway.Address;
            // The stored configuration is parsed with default options, so JSON names must match
            // Model.GatewayConfiguration's casing exactly. Its Secret is Base64; a value that is
            // not valid Base64 makes Convert.FromBase64String throw before any connection is made.
            var configuration = JsonSerializer.Deserialize<Model.GatewayConfiguration>(gateway.Configuration);
            var cmdSecret = Convert.FromBase64String(configuration.Secret);

            // Get bluetooth service and configure scan
            var bluetoothService = await bluetoothServiceAccessor.GetBluetoothService();
            bluetoothService.EnableLeScan(BluetoothServiceLeScanMode.ForceScan);
            var btChannel = new DeviceGatewayChannel(bluetoothService, logger);

            // Connect to gateway
            var btDevice = await btChannel.AwakeAndConnect(address, false, cancellationToken);

            // Send wifi configuration
            bool result;
            // The result is captured inside try so that the reply can be sent after the
            // disconnect. If the send throws, the disconnect still runs and no reply is sent from
            // this method.
            try
            {
                result = await btChannel.SendWifiConfiguration(btDevice, cmdSecret, args.WifiSsid, args.WifiPassword, false);
            }
            finally
            {
                await btDevice.Disconnect();
            }

            await manager.SendMessage(new HostMessageData
            {
                Action = HostMessageAction.Resolve,
                HandlerAction = message.HandlerAction,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(result)
            }, cancellationToken);
        }
    }

    /// <summary>
    /// Payload types for the Bluetooth flows, read from message JSON with case-insensitive property
    /// matching.
    /// </summary>
    class GatewayScanWifiNetworkArguments
    {
        public string GatewayAddress { get; set; }
    }

    class AssociateGatewayArguments
    {
        public string GatewayId { get; set; }
        public string GatewayAddress { get; set; }
        public string WifiSsid { get; set; }
        public string WifiPassword { get; set; }
    }

    class SendGatewayWifiConfigurationArguments
    {
        public string GatewayId { get; set; }
        public string WifiSsid { get; set; }
        public string WifiPassword { get; set; }
    }

    /// <summary>
    /// Serialized in camelCase as {"step": ..., "errorCode": ...}. ErrorCode is set only for Error,
    /// so other statuses carry "errorCode": null.
    /// </summary>
    class AssociateGatewayStatus
    {
        public AssociateGatewaySteps Step { get; set; }
        public string ErrorCode { get; set; }
    }

    /// <summary>
    /// Codes for Bluetooth-side failures; server-side failures send the string form of FailReason
    /// instead.
    /// </summary>
    class AssociateGatewayErrors
    {
        public const string WifiConnectionError = "WIFI_CONNECT_ERROR";
        public const string ConfigurationError = "CONNECTION_ERROR";
    }
}
