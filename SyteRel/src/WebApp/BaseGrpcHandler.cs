/*
 * Runs a web message through one gRPC call and returns the answer to the page. Each call parses
 * the JSON payload into the protobuf request and fetches the shared client from GrpcService. It
 * then optionally blocks until a plant is connected, invokes the call with an access token, and
 * replies with the camel-cased response under the request's ids.
 */
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using Google.Protobuf;

namespace SyteRel.WebApp
{
    public abstract class BaseGrpcHandler : ApiClient
    {
        protected readonly GrpcService grpcService;

        protected BaseGrpcHandler(
            GrpcService grpcService,
            AuthenticationService authenticationService) : base(authenticationService)
        {
            this.grpcService = grpcService ?? throw new ArgumentNullException(nameof(grpcService));
        }

        /// <summary>
        /// actionBuilder receives the shared client and returns the method to call. This overload
        /// is for gRPC methods taking only a request and a token.
        /// </summary>
        protected async Task HandleGenericMessage<T, Y>(
            WebMessageManager manager,
            WebMessageData message,
            MessageParser<T> parser,
            Func<PelraRio.Grpc.Client.ClientBase, Func<T, string, Task<Y>>> actionBuilder,
            CancellationToken cancellationToken,
            bool waitPlantReady = true) where T : IMessage<T>
        {
            var request = parser.ParseJson(message.Payload);
            var client = await grpcService.GetClient(cancellationToken);

            var action = actionBuilder(client);
            // WaitPlantReady blocks the thread with no timeout or cancellation until
            // ConnectToPlant succeeds. Pass false for calls that must work before a plant is
            // connected.
            if (waitPlantReady)
            {
                grpcService.WaitPlantReady();
            }

            // The token is fetched through the inherited GetToken only after the wait, just before
            // the call.
            var resp = await action.Invoke(request, await GetToken(cancellationToken));
            var serializationOptions = new JsonSerializerOptions()
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };
            // The protobuf Timestamp fields in the response are written through
            // TimestampJsonConverter.
            serializationOptions.Converters.Add(new TimestampJsonConverter());
            var responseMessage = new HostMessageData()
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.InvokeCallback,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(resp, serializationOptions)
            };

            await manager.SendMessage(responseMessage, cancellationToken);
        }

        /// <summary>
        /// Same steps as the overload above, but for gRPC methods that also take a cancellation
        /// token, which is forwarded to the call. For example, client =&gt; client.GetPlant fits
        /// here, since GetPlant takes a request, token and cancellation token.
        /// </summary>
        protected async Task HandleGenericMessage<T, Y>(
            WebMessageManager manager,
            WebMessageData message,
            MessageParser<T> parser,
            Func<PelraRio.Grpc.Client.ClientBase, Func<T, string, CancellationToken, Task<Y>>> actionBuilder,
            CancellationToken cancellationToken,
            bool waitPlantReady = true) where T : IMessage<T>
        {
            var request = parser.ParseJson(message.Payload);
            var client = await grpcService.GetClient(cancellationToken);

            var action = actionBuilder(client);
            if (waitPlantReady)
            {
                grpcService.WaitPlantReady();
            }

            var resp = await action.Invoke(request, await GetToken(cancellationToken), cancellationToken);
            var serializationOptions = new JsonSerializerOptions()
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };
            serializationOptions.Converters.Add(new TimestampJsonConverter());
            var responseMessage = new HostMessageData()
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.InvokeCallback,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(resp, serializationOptions)
            };

            await manager.SendMessage(responseMessage, cancellationToken);
        }
    }
}
