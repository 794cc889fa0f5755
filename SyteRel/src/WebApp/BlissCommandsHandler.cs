/*
 * Forwards season and future-program commands from the web app to the gRPC client through the
 * shared HandleGenericMessage helper. The call is chosen by the message's HandlerAction, and both
 * commands reply with a CommandResponse.
 */
using Velravo.WebApp.WebMessage;
using PelraRio.Grpc.Common.Model.V1;
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    public class BlissCommandsHandler : BaseGrpcHandler, IWebMessageHandler
    {
        public const string Id = "bliss-commands-handler";

        /// <summary>
        /// Strings that Handle compares with HandlerAction, exactly and case-sensitively.
        /// </summary>
        public static class BlissCommandsHandlerActions
        {
            public const string SetSeason = "set-season";
            public const string SetFutureProgram = "set-future-program";
        }


        private readonly ILogger<BlissCommandsHandler> logger;

        public BlissCommandsHandler(
            AuthenticationService authenticationService,
            GrpcService grpcService,
            ILogger<BlissCommandsHandler> logger
            ) : base(grpcService, authenticationService)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            switch (message.HandlerAction)
            {
                case BlissCommandsHandlerActions.SetSeason:
                    // Each case passes the protobuf parser for its payload and a lambda that picks
                    // the client method; the helper does the rest.
                    await HandleGenericMessage<SetSeasonCommandRequest, CommandResponse>(
                        manager,
                        message,
                        SetSeasonCommandRequest.Parser,
                        client => client.SetSeason,
                        cancellationToken);
                    break;

                case BlissCommandsHandlerActions.SetFutureProgram:
                    await HandleGenericMessage<SetFutureProgramCommandRequest, CommandResponse>(
                        manager,
                        message,
                        SetFutureProgramCommandRequest.Parser,
                        client => client.SetFutureProgram,
                        cancellationToken);
                    break;


                default:
                    // An unknown action throws instead of sending a reply, so the error goes to
                    // whoever called Handle.
                    throw new ApplicationException($"Action not handled from {nameof(BlissCommandsHandler)}. Action={message.HandlerAction}");
            }
        }
    }
}
