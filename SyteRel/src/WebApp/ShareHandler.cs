/*
 * Forwards plant-sharing and user-deletion requests from the web layer to gRPC calls. Every action
 * is a one-line call to BaseGrpcHandler.HandleGenericMessage, typed by a request/response pair.
 * Each call receives the request's Parser, a selector naming the client method, and the same
 * trailing flag, so the base class does the parsing, the call and the reply.
 */
using PelraRio.Grpc.Client;
using PelraRio.Grpc.Common.Model.V1;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    public class ShareHandler : BaseGrpcHandler, IWebMessageHandler
    {
        public const string Id = "share-handler";

        private readonly ILogger<ShareHandler> logger;

        /// <summary>
        /// The gRPC and authentication services go to the base class; only the logger is checked
        /// here, and a null logger throws ArgumentNullException.
        /// </summary>
        public ShareHandler(GrpcService grpcService, AuthenticationService authenticationService, ILogger<ShareHandler> logger) : base(grpcService, authenticationService) 
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // An unknown action throws ApplicationException synchronously from Handle.
            return message.HandlerAction switch
            {
                "share" => this.HandleShare(manager, message, cancellationToken),
                "renew" => this.HandleRenew(manager, message, cancellationToken),
                "get-plant-shares" => this.HandleGetPlantsShares(manager, message, cancellationToken),
                "delete-user" => this.HandleDeleteUser(manager, message, cancellationToken),
                _ => throw new ApplicationException("Action not handled from ShareHandler. Action=" + message.HandlerAction),
            };
        }

        private Task HandleShare(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // The lambda returns the client's method group as a delegate, so the base class
            // decides when to call SharePlant and on which client. The other three handlers differ
            // only in types, parser and method.
            return base.HandleGenericMessage<SharePlantRequest, SharePlantResponse>(manager, message,
                 SharePlantRequest.Parser, client => client.SharePlant, cancellationToken, true);
        }

        private Task HandleRenew(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            return base.HandleGenericMessage<ShareRenewRequest, ShareRenewResponse>(manager, message,
                 ShareRenewRequest.Parser, client => client.ShareRenew, cancellationToken, true);
        }

        private Task HandleGetPlantsShares(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            return base.HandleGenericMessage<GetPlantSharesRequest, GetPlantSharesResponse>(manager, message,
                 GetPlantSharesRequest.Parser, client => client.GetPlantShares, cancellationToken, true);
        }

        private Task HandleDeleteUser(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            return base.HandleGenericMessage<DeleteUserRequest, DeleteUserResponse>(manager, message,
                 DeleteUserRequest.Parser, client => client.DeleteUser, cancellationToken, true);
        }
    }
}
