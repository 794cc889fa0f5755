/*
 * Answers requests from the web layer for platform details, a platform check, opening a
 * notification channel and screen rotation. Handle picks a private method by the message's
 * HandlerAction. Three of them build a HostMessageData reply that carries the request's Id,
 * HandlerId and HandlerAction and a camelCase JSON payload, then send it through the manager given
 * to Handle. Rotation only calls the rotation service. The classes at the end of the file are the
 * JSON shapes for these payloads.
 */
using PelraRio.Grpc.Common.Model.V1;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using Microsoft.Extensions.Logging;
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    public class PlatformHandler : IWebMessageHandler
    {
        /// <summary>
        /// Constant key for this handler; no code in this class reads it.
        /// </summary>
        public const string Id = "platform-handler";

        private readonly WebMessageManager manager;
        private readonly IRotationService rotationService;
        private readonly IPlatformService platformService;
        private readonly GrpcService grpcService;
        private readonly ILogger<PlatformHandler> logger;

        /// <summary>
        /// Every dependency is required: a null one throws ArgumentNullException naming that
        /// parameter, so a missing registration fails when the handler is built rather than on its
        /// first message.
        /// </summary>
        public PlatformHandler(WebMessageManager manager, IRotationService rotationService, IPlatformService platformService, GrpcService grpcService, ILogger<PlatformHandler> logger)
        {
            this.manager = manager ?? throw new ArgumentNullException(nameof(manager));
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.rotationService = rotationService ?? throw new ArgumentNullException(nameof(rotationService));
            this.grpcService = grpcService ?? throw new ArgumentNullException(nameof(grpcService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Logs the whole message at trace level before dispatch, including any payload it
            // carries.
            logger.LogTrace("Handling PlatformHandler message request: {message}", message);

            // Handle is not async, so an unknown action throws NotImplementedException straight to
            // the caller rather than returning a faulted task.
            return message.HandlerAction switch
            {
                "get-platform-info" => HandleGetPlatformInfo(manager, message, cancellationToken),
                "open-notification-channel" => HandleOpenNotificationChannel(manager, message, cancellationToken),
                "rotate" => HandleRotate(message),
                "platform-check" => HandlePlatformCheck(manager, message, cancellationToken),
                _ => throw new NotImplementedException("Action not supported: " + message.HandlerAction),
            };
        }

        private async Task HandleGetPlatformInfo(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // ClientId is the only value that has to be awaited; the others are read from
            // properties of the platform service, and TrackingAuthorizationStatus is always sent
            // as an empty string.
            var platformInfo = new PlatformInfo
            {
                ClientId = await platformService.GetClientId(cancellationToken),
                ApplicationVersion = platformService.ApplicationVersion,
                ApplicationBuild = platformService.ApplicationBuild,
                PhoneVendor = platformService.PlatformVendor,
                PhoneModel = platformService.PlatformModel,
                OsVersion = platformService.PlatformOsVersion,
                TrackingAuthorizationStatus = string.Empty,
            };
            // The camelCase policy turns each property name into its JSON key, so ClientId becomes
            // "clientId" and OsVersion becomes "osVersion".
            var response = new HostMessageData()
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Response,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(platformInfo, new JsonSerializerOptions
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                })
            };
            await manager.SendMessage(response, cancellationToken);
        }

        private async Task HandlePlatformCheck(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Awaits the client first, then its PlatformCheck call, and serializes that result as
            // is. Nothing is caught here, so a failure faults the returned task and no reply is
            // sent.
            var response = await (await this.grpcService.GetClient(cancellationToken)).PlatformCheck(cancellationToken);
            var responseMessage = new HostMessageData()
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Response,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                })
            };
            await manager.SendMessage(responseMessage, cancellationToken);
        }

        private async Task HandleOpenNotificationChannel(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // The boolean result is wrapped so the payload is an object, for example
            // {"success":true}, rather than a bare true.
            var result = await grpcService.OpenNotificationChannel(cancellationToken);
            var response = new HostMessageData()
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Response,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(new OpenNotificationChannelResult { Success = result }, new JsonSerializerOptions
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                })
            };
            await manager.SendMessage(response, cancellationToken);
        }

        /// <summary>
        /// This is the only action that sends no reply message; it completes once RotateScreen
        /// returns.
        /// </summary>
        private Task HandleRotate(WebMessageData message)
        {
            // The camelCase policy combined with System.Text.Json's default case-sensitive
            // matching means the key must be "orientation": {"orientation":"portrait"} passes
            // "portrait" to RotateScreen.
            var args = JsonSerializer.Deserialize<RotationArguments>(message.Payload, new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase });
            rotationService.RotateScreen(args.Orientation);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Reply payload for "get-platform-info", serialized with camelCase keys.
    /// </summary>
    public class PlatformInfo
    {
        public string ClientId { get; set; }
        public string ApplicationVersion { get; set; }
        public string ApplicationBuild { get; set; }
        public string PhoneVendor { get; set; }
        public string PhoneModel { get; set; }
        public string OsVersion { get; set; }
        public string TrackingAuthorizationStatus { get; set; }
    }

    public class OpenNotificationChannelResult
    {
        public bool Success { get; set; }
    }

    public class RotationArguments
    {
        public string Orientation { get; set; }
    }
}
