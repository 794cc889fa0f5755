/*
 * Routes web-app messages that add, associate or delete Bliss2 units and their actuators to a gRPC
 * client, or check an actuator QR code locally, and sends the answers back through the web message
 * manager. Handle picks a path by the message's HandlerAction. The add and delete actions go
 * through the shared HandleGenericMessage helper, which is given a request parser and a
 * client-method selector; the associate actions and the QR check have their own methods. The
 * associate methods parse the JSON payload into a protobuf request, wait for the plant, set the
 * platform timezone and call the client with a token. Each reply is camel-cased JSON that echoes
 * the incoming message's Id, HandlerId and HandlerAction.
 */
using Velravo.WebApp.WebMessage;
using PelraRio.Grpc.Common.Model.V1;
using Grpc.Core;
using Grpc.Core.Utils;
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using IKeyStore = GarlaVia.IKeyStore;
using Velravo.WebApp;
using System.Linq;
using GarlaVia;
using Google.Protobuf.WellKnownTypes;

namespace SyteRel.WebApp
{
    public class Bliss2ConfigurationHandler : BaseGrpcHandler, IWebMessageHandler
    {
        public const string Id = "bliss2-configuration-handler";

        /// <summary>
        /// Action names that Handle compares with HandlerAction. A string switch compares exactly
        /// and is case-sensitive, so these values must match what the web side sends character for
        /// character.
        /// </summary>
        public static class Bliss2ConfigurationHandlerActions
        {
            public const string AddBliss2 = "add-bliss2";
            public const string AssociateBliss2 = "associate-bliss2";
            public const string AddBliss2Actuator = "add-bliss2-actuator";
            public const string AssociateBliss2Actuator = "associate-bliss2-actuator";
            public const string CheckActuatorQrCode = "check-actuator-qr-code";
            public const string DeleteBliss2 = "delete-bliss2";
            public const string DeleteActuator = "delete-actuator";
        }


        readonly IServiceProvider serviceProvider;

        readonly IBluetoothServiceAccessor bluetoothServiceAccessor;

        readonly IKeyStore keyStore;

        readonly PlantDataCache plantDataCache;

        readonly IPlantStore plantStore;
        readonly IPlatformService platformService;
        private readonly ILogger<Bliss2ConfigurationHandler> logger;
        private readonly GatewayConfigurationOptions options;

        public Bliss2ConfigurationHandler(
            IOptions<GatewayConfigurationOptions> options,
            IServiceProvider serviceProvider,
            IBluetoothServiceAccessor bluetoothServiceAccessor,
            AuthenticationService authenticationService,
            GrpcService grpcService,
            PlantDataCache plantDataCache,
            IPlatformService platformService,
            IKeyStore keyStore,
            IPlantStore plantStore,
            ILogger<Bliss2ConfigurationHandler> logger
            ) : base(grpcService, authenticationService)
        {
            // options is dereferenced before the null check, so the check applies to its Value.
            this.options = options.Value ?? throw new ArgumentNullException(nameof(options));
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            this.bluetoothServiceAccessor = bluetoothServiceAccessor ?? throw new ArgumentNullException(nameof(bluetoothServiceAccessor));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.keyStore = keyStore ?? throw new ArgumentNullException(nameof(keyStore));
            this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }



        public async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Unknown or misspelled actions reach the default branch and throw an
            // ApplicationException that names the action, instead of producing a reply message.
            switch (message.HandlerAction)
            {
                case Bliss2ConfigurationHandlerActions.AddBliss2:
                    // Unary calls that need no extra shaping of the request go through
                    // HandleGenericMessage, which gets the protobuf parser for the payload and a
                    // lambda that picks the matching client method.
                    await HandleGenericMessage<AddBliss2Request, AddBliss2Response>(
                        manager,
                        message,
                        AddBliss2Request.Parser,
                        client => client.AddBliss2,
                        cancellationToken);
                    break;

                case Bliss2ConfigurationHandlerActions.AssociateBliss2:
                    // Association has its own path because the server answers with a stream of
                    // items rather than a single response.
                    await HandleAssociateBliss2(manager, message, cancellationToken);
                    break;

                case Bliss2ConfigurationHandlerActions.AddBliss2Actuator:
                    await HandleGenericMessage<AddBliss2ActuatorRequest, AddBliss2ActuatorResponse>(
                        manager,
                        message,
                        AddBliss2ActuatorRequest.Parser,
                        client => client.AddBliss2Actuator,
                        cancellationToken);
                    break;

                case Bliss2ConfigurationHandlerActions.AssociateBliss2Actuator:
                    // Actuator association gets its own path so that the platform timezone can be
                    // written into the request before the call.
                    await HandleAssociateBliss2Actuator(manager, message, cancellationToken);
                    break;

                case Bliss2ConfigurationHandlerActions.CheckActuatorQrCode:
                    await HandleCheckActuatorQrCode(manager, message, cancellationToken);
                    break;

                case Bliss2ConfigurationHandlerActions.DeleteBliss2:
                    await HandleGenericMessage<DeleteBliss2Request, DeleteBliss2Response>(
                        manager,
                        message,
                        DeleteBliss2Request.Parser,
                        client => client.DeleteBliss2,
                        cancellationToken);
                    break;

                case Bliss2ConfigurationHandlerActions.DeleteActuator:
                    await HandleGenericMessage<DeleteBliss2ActuatorRequest, DeleteBliss2ActuatorResponse>(
                        manager,
                        message,
                        DeleteBliss2ActuatorRequest.Parser,
                        client => client.DeleteBliss2Actuator,
                        cancellationToken);
                    break;

                default:
                    throw new ApplicationException($"Action not handled from {nameof(Bliss2ConfigurationHandler)}. Action={message.HandlerAction}");
            }
        }

        /// <summary>
        /// Unary association of an actuator: one request, one gRPC response, one reply message.
        /// </summary>
        public async Task HandleAssociateBliss2Actuator(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {

            // ParseJson uses protobuf JSON mapping, so the payload's field names must follow the
            // proto JSON names.
            var request = AssociateBliss2ActuatorRequest.Parser.ParseJson(message.Payload);

            var client = await grpcService.GetClient(cancellationToken);

            // Runs after the client is obtained and before the request is sent. It is not awaited,
            // so whatever wait it performs holds this thread.
            grpcService.WaitPlantReady();

            // The platform's timezone replaces any timezone the web client put in the payload.
            request.Timezone = platformService.PlatformTimezone;

            // The token is awaited inline and passed with the call together with the cancellation
            // token.
            var response = await client.AssociateBliss2Actuator(
                request,
                await GetToken(cancellationToken), cancellationToken);

            // The whole gRPC response is serialized in camel case and sent as a single Response
            // message. It carries the request's Id so the web side can pair the reply with its
            // request.
            var alreadyExistingResponse = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Response,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };

            await manager.SendMessage(alreadyExistingResponse, cancellationToken);
        }

        /// <summary>
        /// Payload shape for the QR check. Names are bound case-insensitively, so both "qrCode" and
        /// "QrCode" fill QrCode.
        /// </summary>
        class CheckActuatorQrCodeParameters
        {
            public string QrCode { get; set; }
        }

        /// <summary>
        /// Reply body for the QR check, serialized as {"isValid": true|false}.
        /// </summary>
        class CheckActuatorCodeResponse
        {
            public bool IsValid { get; set; }
        }

        /// <summary>
        /// Checks the code locally, with no gRPC client or token. The code counts as valid exactly
        /// when ExtractActuatorAddressFromQrCode returns a non-null address.
        /// </summary>
        public async Task HandleCheckActuatorQrCode(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var parameters = JsonSerializer.Deserialize<CheckActuatorQrCodeParameters>(message.Payload,
                new JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

            var response = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Response,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(new CheckActuatorCodeResponse
                {
                    IsValid = GarlaVia.ActuatorSettings.ExtractActuatorAddressFromQrCode(parameters.QrCode) != null
                },
                new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
            };

            await manager.SendMessage(response, cancellationToken);
        }

        /// <summary>
        /// Streaming association: one request can produce several reply messages. The setup order
        /// is the same as for actuators: parse, get the client, wait for the plant, set the
        /// timezone, then call.
        /// </summary>
        public async Task HandleAssociateBliss2(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var request = AssociateBliss2Request.Parser.ParseJson(message.Payload);

            var client = await grpcService.GetClient(cancellationToken);

            grpcService.WaitPlantReady();

            request.Timezone = platformService.PlatformTimezone;

            // using var disposes the streaming call when the method exits, whether the loop
            // finishes normally or an exception or cancellation ends it early.
            using var response = client.AssociateBliss2(
                request,
                await GetToken(cancellationToken), cancellationToken);

            // Each item the server streams is forwarded at once as its own Response message with
            // the same Id. The loop ends when the server completes the stream.
            await foreach (var item in response.ResponseStream.ReadAllAsync())
            {
                var alreadyExistingResponse = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Response,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(item, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase })
                };

                await manager.SendMessage(alreadyExistingResponse, cancellationToken);

            }
        }




    }
}
