// Sends a Yesly command through the cloud when the device's gateway is connected, else as a BLE advert (the cloud when none can be built).
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia;
using Velravo.WebApp.WebMessage;
using PelraRio.Grpc.Client;
using PelraRio.Grpc.Common.Model.V1;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    /// <summary>
    /// Each command request is answered back to the page once, whether it went over Bluetooth or
    /// through the cloud.
    /// </summary>
    public class YeslyActionManager : ApiClient
    {
        private readonly IPlantStore plantStore;
        private readonly GrpcService grpcService;
        private readonly PlantDataCache plantDataCache;
        private readonly BluetoothQueue bluetoothQueue;
        private readonly ILogger<YeslyActionManager> logger;

        public YeslyActionManager(
            AuthenticationService authenticationService,
            IPlantStore plantStore,
            GrpcService grpcService,
            PlantDataCache plantDataCache,
            BluetoothQueue bluetoothQueue,
            ILogger<YeslyActionManager> logger) : base(authenticationService)
        {
            this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
            this.grpcService = grpcService ?? throw new ArgumentNullException(nameof(grpcService));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.bluetoothQueue = bluetoothQueue ?? throw new ArgumentNullException(nameof(bluetoothQueue));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// No advert builder is passed, so activating a scenario always goes through the cloud.
        /// </summary>
        public Task ProcessCommandRequest(WebMessageData message, WebMessageManager manager,
            Func<ClientBase, Func<ActivateScenarioCommandRequest, string, CancellationToken, Task<CommandResponse>>> requestActionBuilder,
            CancellationToken cancellationToken)
        {
            return ProcessCommandRequest(message, manager, requestActionBuilder, null, cancellationToken);
        }

        /// <summary>
        /// The Bluetooth path needs T to implement IYeslyCommandRequest, because the device is
        /// looked up by its DeviceId.
        /// </summary>
        public async Task ProcessCommandRequest<T>(WebMessageData message, WebMessageManager manager,
            Func<ClientBase, Func<T, string, CancellationToken, Task<CommandResponse>>> requestActionBuilder,
            Func<T, IKey, IDevice, Task<BluetoothAdvSet>> advSetBuilder,
            CancellationToken cancellationToken) where T : class
        {
            logger.LogTrace("Processing command request: {message} ({messageType})", message.Payload, typeof(T).Name);
            // Payload property names match in any case.
            var request = JsonSerializer.Deserialize<T>(message.Payload, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

            CommandResponse response = null;
            var device = advSetBuilder == null ? null : plantDataCache.GetDevice((request as IYeslyCommandRequest)?.DeviceId);
            // Bluetooth is tried only for a known device whose gateway is not connected; in every
            // other case the cloud is used.
            if (device != null && !plantDataCache.IsGatewayConnected(device.GatewayId))
            {
                var key = await plantStore.LoadDeviceKey(device.Id);
                // A missing key, a null task from the builder, or a null advert set leaves
                // response null, which falls through to the cloud below.
                var advSetTask = key == null ? null : advSetBuilder(request, key, device);
                var advSet = advSetTask == null ? null : await advSetTask;
                if (advSet != null)
                {
                    logger.LogTrace("Sending {messageType} to device {deviceId} over Bluetooth", typeof(T).Name, device.Id);
                    var sent = await bluetoothQueue.EnqueueCommand(advSet, cancellationToken);
                    // The Bluetooth result only says whether the queue sent the advert. An Error
                    // here is not retried through the cloud, because response is already set.
                    response = new CommandResponse { RequestResult = sent ? RequestResult.Success : RequestResult.Error };
                }
            }

            if (response == null)
            {
                var client = await grpcService.GetClient(cancellationToken);
                var requestAction = requestActionBuilder.Invoke(client);
                // WaitPlantReady is called after the client is obtained and before the request is
                // sent, so the request goes out only after it returns.
                grpcService.WaitPlantReady();
                // GetToken comes from the ApiClient base and is awaited for each request.
                response = await requestAction.Invoke(request, await GetToken(cancellationToken), cancellationToken);
            }

            // The reply echoes HandlerAction, HandlerId and Id from the incoming message so the
            // page can match it to its request, and the response is serialized in camelCase.
            await manager.SendMessage(new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.ProcessCommand,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                })
            }, cancellationToken);
        }
    }
}
