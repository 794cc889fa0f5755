/*
 * Routes plant-customization messages from the web app to gRPC calls and sends each result back to
 * the web app as camel-cased JSON. Handle switches on the message's HandlerAction. Most actions go
 * through the base class's HandleGenericMessage, given a protobuf parser and a selector for the
 * client method. The update-room, move-remote and set-plant-address actions have their own
 * methods, which parse the JSON payload, get a client, call the server with a token from GetToken,
 * and reply with the incoming message Id. Only a successful update-room writes to the plant data
 * cache.
 */
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using PelraRio.Grpc.Common.Model.V1;
using SyteRel.Model;
using Google.Protobuf;
using Mapster;
using Microsoft.Extensions.Logging;
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    /// <summary>
    /// Implement the window.VelravoWebInterop.PlantCustomization handler
    /// </summary>
    public class PlantCustomizationHandler : BaseGrpcHandler, IWebMessageHandler
    {
        /// <summary>
        /// HandlerId put on the responses sent by HandleUpdateRoom and HandleMoveRemote;
        /// HandleSetAddress copies the incoming message's HandlerId instead.
        /// </summary>
        public const string Id = "plant-customization-handler";

        private readonly PlantDataCache plantDataCache;
        private readonly IPlatformService platformService;
        private readonly ILogger<PlantCustomizationHandler> logger;

        /// <summary>
        /// The gRPC service and authentication service go straight to the base class, which
        /// supplies grpcService and GetToken to the handler methods below.
        /// </summary>
        public PlantCustomizationHandler(AuthenticationService authenticationService, PlantDataCache plantDataCache, IPlatformService platformService, GrpcService grpcService, ILogger<PlantCustomizationHandler> logger)
            : base(grpcService, authenticationService)
        {
            // A missing dependency fails here, at construction, rather than when the first message
            // that needs it arrives.
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Each branch is awaited, so Handle returns only after the reply for that action has been
        /// sent or an exception has propagated.
        /// </summary>
        public async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            logger.LogTrace("Handling PlantCustomization message request: {message}", message);

            switch (message.HandlerAction)
            {
                case "update-room":
                    await HandleUpdateRoom(manager, message, cancellationToken);
                    break;
                case "update-remote":
                    // The lambda picks which client method the base class calls; the request and
                    // response type arguments must match that method's signature.
                    await HandleGenericMessage<UpdateRemoteRequest, RemoteResponse>(manager, message,
                        UpdateRemoteRequest.Parser, (client)=> client.UpdateRemote, cancellationToken, true);
                    break;
                case "remove-remote-from-room":
                    await HandleGenericMessage<RemoveRemoteFromRoomRequest, RemoveRemoteFromRoomResponse>(manager, message,
                        RemoveRemoteFromRoomRequest.Parser, (client)=> client.RemoveRemoteFromRoom, cancellationToken, true);
                    break;
                case "move-remote":
                    await HandleMoveRemote(manager, message, cancellationToken);
                    break;
                case "rename-plant":
                    await HandleGenericMessage<RenamePlantRequest, RenamePlantResponse>(manager, message,
                        RenamePlantRequest.Parser, (client)=> client.RenamePlant, cancellationToken, true);
                    break;
                case "delete-plant":
                    await HandleGenericMessage<DeletePlantRequest, DeletePlantResponse>(manager, message,
                        DeletePlantRequest.Parser, (client)=> client.DeletePlant, cancellationToken, true);
                    break;
                case "set-plant-timezone":
                    await HandleGenericMessage<SetPlantTimezoneRequest, SetPlantTimezoneResponse>(manager, message,
                        SetPlantTimezoneRequest.Parser, (client)=> client.SetPlantTimezone, cancellationToken, true);
                    break;
                case "set-plant-address":
                    await HandleSetAddress(manager, message, cancellationToken);
                    break;
                case "set-plant-autoaway":
                    await HandleGenericMessage<SetPlantAutoawayRequest, SetPlantAutoawayResponse>(manager, message,
                        SetPlantAutoawayRequest.Parser, (client)=> client.SetPlantAutoaway, cancellationToken, true);
                    break;
                // An unknown action throws instead of sending a reply, so the web app gets no
                // response carrying this message Id.
                default:
                    throw new NotImplementedException("Action not supported: " + message.HandlerAction);
            }
        }

        /// <summary>
        /// Sends the server's result back whether or not the update succeeded, so the web app can
        /// read RequestResult itself.
        /// </summary>
        private async Task HandleUpdateRoom(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Parse message from json
            var request = UpdateRoomRequest.Parser.ParseJson(message.Payload);

            var client = await grpcService.GetClient(cancellationToken);
            // Called after the client is obtained and before the request is sent; HandleSetAddress
            // skips this step.
            this.grpcService.WaitPlantReady();

            // Get data from server
            var data = await client.UpdateRoom(request, await GetToken(cancellationToken), cancellationToken);

            // Update version
            if(data.RequestResult == RequestResult.Success)
            {
                // The cache is touched only on Success, so a failed update leaves the cached
                // versions and room as they were. Versions are written before the room, which is
                // mapped by Mapster from the gRPC room message to the model Room.
                await plantDataCache.UpdateVersions(data.PlantVersions, cancellationToken);
                await plantDataCache.UpdateRoom(data.Room.Adapt<Room>(), cancellationToken);
            }

            // Convert id and payload and forward the message to webapp
            await manager.SendMessage(new HostMessageData
            {
                Action = HostMessageAction.Response,
                HandlerId = Id,
                HandlerAction = message.HandlerAction,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(data, new JsonSerializerOptions{
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                })
            }, cancellationToken);
        }

        /// <summary>
        /// Follows the same steps as HandleUpdateRoom but never updates the plant data cache,
        /// whatever the result.
        /// </summary>
        private async Task HandleMoveRemote(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Parse message from json
            var request = MoveRemoteRequest.Parser.ParseJson(message.Payload);

            var client = await grpcService.GetClient(cancellationToken);
            this.grpcService.WaitPlantReady();

            // Get data from server
            var data = await client.MoveRemote(request, await GetToken(cancellationToken), cancellationToken);
            
            // Convert id and payload and forward the message to webapp
            await manager.SendMessage(new HostMessageData
            {
                Action = HostMessageAction.Response,
                HandlerId = Id,
                HandlerAction = message.HandlerAction,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(data, new JsonSerializerOptions{
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                })
            }, cancellationToken);
        }

        /// <summary>
        /// The web app cannot choose the timezone, because any Timezone in the payload is
        /// overwritten with the platform's timezone before the request goes out.
        /// </summary>
        private async Task HandleSetAddress(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Camel case makes the serialized property names start lower-case, for example
            // RequestResult becomes requestResult, the same shape the other handlers reply with.
            JsonSerializerOptions serializationOptions = new JsonSerializerOptions{
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };

            // Parse message from json
            var request = SetPlantAddressRequest.Parser.ParseJson(message.Payload);
            // Platfom request, set platform timezone
            request.Timezone = platformService.PlatformTimezone;

            // No WaitPlantReady call follows, so this request can go out before the other handlers
            // would send theirs.
            var client = await grpcService.GetClient(cancellationToken);

            // Get data from server
            var data = await client.SetPlantAddress(request, await GetToken(cancellationToken), cancellationToken);

            // Convert id and payload and forward the message to webapp
            var response = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Response,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(data, serializationOptions)
            };

            // The reply reuses the incoming message Id, which the web app matches against its
            // pending request.
            await manager.SendMessage(response, cancellationToken);
        }
    }
}
