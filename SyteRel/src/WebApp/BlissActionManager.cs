/*
 * Forwards a typed command request from the web view to a gRPC client and sends the serialized
 * response back through the web message manager. Every reply copies HandlerAction, HandlerId and
 * Id from the incoming message so the web side can match it. The caller supplies the deserialized
 * request and a builder that chooses which client method to call. A null request gets a plain-text
 * reply naming the expected type, and no gRPC call is made.
 */
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia;
using GarlaVia.Mobile;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using PelraRio.Grpc.Client;
using PelraRio.Grpc.Common.Model.V1;
using SyteRel.Model;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    /// <summary>
    /// GetToken, called below, is inherited from ApiClient, whose constructor receives the
    /// authentication service.
    /// </summary>
    public class BlissActionManager : ApiClient
    {
        private readonly IPlantStore plantStore;
        private readonly GrpcService grpcService;
        private readonly PlantDataCache plantDataCache;
        private readonly IBluetoothServiceAccessor bluetoothServiceAccessor;
        private readonly ILogger<BlissActionManager> logger;

        public BlissActionManager(
            AuthenticationService authenticationService,
            IPlantStore plantStore,
            GrpcService grpcService,
            PlantDataCache plantDataCache,
            IBluetoothServiceAccessor bluetoothServiceAccessor,
            ILogger<BlissActionManager> logger) : base(authenticationService)
        {
            // Each dependency is checked here, so a missing registration fails when the object is
            // built rather than when it is first used.
            this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
            this.grpcService = grpcService ?? throw new ArgumentNullException(nameof(grpcService));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.bluetoothServiceAccessor =
                bluetoothServiceAccessor ?? throw new ArgumentNullException(nameof(bluetoothServiceAccessor));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// requestActionBuilder is called once per request with the client from grpcService. The
        /// function it returns receives the request, the access token from GetToken and the
        /// cancellation token, and produces the CommandResponse that becomes the reply payload.
        /// </summary>
        public async Task ProcessCommandRequest<T>(WebMessageData message, WebMessageManager manager, T? request,
            Func<ClientBase, Func<T, string, CancellationToken, Task<CommandResponse>>> requestActionBuilder,
            Func<T, Bliss2Settings, string, Bliss2Settings> settingsUpdater,
            CancellationToken cancellationToken) where T : IRequestWithDeviceInfo
        {
            logger.LogTrace("Processing command request: {message} ({messageType})", message.Payload,
                typeof(T).Name);

            // A null request means deserializing message.Payload failed. The reply still echoes
            // the routing fields, but its payload is plain text rather than JSON.
            if (request == null)
            {
                var invalidResponse = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.ProcessCommand,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = "Message cannot be cast to " + typeof(T).Name
                };
                logger.LogWarning("Cannot deserialize object to {type}: {message}", typeof(T).Name, message.Payload);

                await manager.SendMessage(invalidResponse, cancellationToken);
                return;
            }


            if (request.DeviceTag == "BLISS2" && !plantDataCache.IsGatewayConnected(request.GatewayId))
            {
                throw new NotImplementedException("Bluetooth for Bliss2 not yet implemented");
            }

            logger.LogTrace("Deserialized message: {message} ({messageType})", request, typeof(T).Name);

            // Order matters here: the client is fetched first, and WaitPlantReady runs before the
            // token is fetched and the call is made. The command is therefore only sent once that
            // wait returns.
            var client = await grpcService.GetClient(cancellationToken);
            var requestAction = requestActionBuilder.Invoke(client);
            grpcService.WaitPlantReady();
            var response = await requestAction.Invoke(request, await GetToken(cancellationToken), cancellationToken);

            // The response uses camelCase names, so a property named Result is written as
            // "result".
            var serializedResultObject = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.ProcessCommand,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                })
            };
            await manager.SendMessage(serializedResultObject, cancellationToken);
        }

        private async Task<IBluetoothDevice> ConnectGateway(DeviceGatewayChannel deviceGatewayChannel,
            string gatewayAddress,
            CancellationToken cancellationToken)
        {
            logger.LogDebug("Connecting to gateway {hwAddress}...", gatewayAddress);
            var gateway = await deviceGatewayChannel.AwakeAndConnect(gatewayAddress, false, cancellationToken);
            logger.LogDebug("Connected to gateway {hwAddress}.", gatewayAddress);
            return gateway;
        }
    }
}
