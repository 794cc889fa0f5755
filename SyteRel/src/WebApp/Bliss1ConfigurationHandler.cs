/*
 * Handles web UI messages for setting up a Bliss1 device, choosing the work by the message's
 * HandlerAction. Four actions are passed to the base class's generic gRPC handling; serial search
 * and association are handled here. Serial search polls the device's HTTP page until a serial
 * number appears in it. Association runs three steps in order: send Wi-Fi and MQTT settings to the
 * device over HTTP, ask the gRPC service to associate it, then poll the service until the device
 * reports connected. Every reply sent here copies the incoming message's Id, HandlerId and
 * HandlerAction so the UI can match it to its request.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using System.Net.Http;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using GarlaVia;
using PelraRio.Grpc.Client;
using PelraRio.Grpc.Common.Model.V1;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace SyteRel.WebApp
{
    public class Bliss1ConfigurationHandler : BaseGrpcHandler, IWebMessageHandler
    {
        public const string Id = "bliss1-configuration-handler";

        private readonly IServiceProvider serviceProvider;
        private readonly IKeyStore keyStore;
        private readonly PlantDataCache plantDataCache;
        private readonly IPlantStore plantStore;
        private readonly IPlatformService platformService;
        private readonly IHttpClientFactory httpClientFactory;

        /// <summary>
        /// Taken once from IOptions in the constructor; Address is the base URL for both HTTP
        /// calls, and MqttHost and MqttPort are handed to the device during association.
        /// </summary>
        private readonly Bliss1ConfigurationOptions options;

        private readonly ILogger<Bliss1ConfigurationHandler> logger;

        /// <summary>
        /// grpcService and authenticationService go to the base class, which provides grpcService
        /// and GetToken; every other dependency is checked here and a null throws
        /// ArgumentNullException.
        /// </summary>
        public Bliss1ConfigurationHandler(IServiceProvider serviceProvider, AuthenticationService authenticationService, GrpcService grpcService, PlantDataCache plantDataCache, IPlatformService platformService, IKeyStore keyStore, IPlantStore plantStore, IHttpClientFactory httpClientFactory, IOptions<Bliss1ConfigurationOptions> options, ILogger<Bliss1ConfigurationHandler> logger) : base(grpcService, authenticationService)
        {
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
            this.keyStore = keyStore ?? throw new ArgumentNullException(nameof(keyStore));
            this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
            this.httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            // Both a null wrapper and a null Value end in ArgumentNullException.
            this.options = options?.Value ?? throw new ArgumentNullException(nameof(options));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // HandlerAction is compared with the constants in Bliss1ConfigurationHandlerActions.
            switch (message.HandlerAction)
            {
                case Bliss1ConfigurationHandlerActions.AddBliss1:
                    // The generic path gets the request's protobuf parser and a selector for the
                    // gRPC client method to call.
                    await this.HandleGenericMessage<AddBliss1Request, AddBliss1Response>(manager, message, AddBliss1Request.Parser, (client) => client.AddBliss1, cancellationToken);
                    break;
                
                case Bliss1ConfigurationHandlerActions.SearchSerialNumber:
                    await this.HandleSearchSerialNumber(manager, message, cancellationToken);
                    break;

                case Bliss1ConfigurationHandlerActions.AssociateBliss1:
                    await this.HandleAssociateBliss1(manager, message, cancellationToken);
                    break;

                case Bliss1ConfigurationHandlerActions.DeleteBliss1:
                    await this.HandleGenericMessage<DeleteBliss1Request, DeleteBliss1Response>(manager, message, DeleteBliss1Request.Parser, (client) => client.DeleteBliss1, cancellationToken);
                    break;

                case Bliss1ConfigurationHandlerActions.SetPin:
                    await this.HandleGenericMessage<SetPinCommandRequest, CommandResponse>(manager, message, SetPinCommandRequest.Parser, (client) => client.SetPin, cancellationToken);
                    break;

                case Bliss1ConfigurationHandlerActions.SetUpdateStep:
                    await this.HandleGenericMessage<SetUpdateStepCommandRequest, CommandResponse>(manager, message, SetUpdateStepCommandRequest.Parser, (client) => client.SetUpdateStep, cancellationToken);
                    break;

                default:
                    // An unknown action throws, and no reply is sent from this handler.
                    throw new ApplicationException($"Action not handled from {nameof(Bliss1ConfigurationHandler)}. Action=" + message.HandlerAction);
            }
        }

        private async Task HandleSearchSerialNumber(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Each attempt may take up to 5 s; a failed or timed-out attempt is only logged, and
            // the loop tries again at once with no pause.
            var httpRequestTimeout = TimeSpan.FromSeconds(5);

            var client = httpClientFactory.CreateClient();
            client.Timeout = httpRequestTimeout;
            string serialNumber = null;
            // The loop ends only on a regex match or on cancellation; if cancellation comes first,
            // serialNumber stays null and the reply carries a null serial number.
            while (!cancellationToken.IsCancellationRequested)
            {
                string data = null;
                try
                {
                    logger.LogDebug($"Looking for Bliss at {options.Address}");

                    // The token is not passed to this call, so cancellation is noticed only
                    // between attempts, at most about 5 s late.
                    data = await client.GetStringAsync(options.Address);
                }
                catch (Exception ex)
                {
                    logger.LogWarning(ex, $"Looking for Bliss: not found");
                }

                if (data != null)
                {
                    // Takes the digits after the label, so page text "Thermostat S/N: 12345" gives
                    // "12345"; a page without the label leads to another attempt.
                    var match = Regex.Match(data, @"Thermostat\sS/N:\s(\d+)");
                    if (match.Success)
                    {
                        serialNumber = match.Groups[1].Value;
                        logger.LogDebug($"Found Bliss with serial number {serialNumber}");
                        break;
                    }
                }
            }

            var searchSerialNumberResponse = new SearchSerialNumberResponse() { SerialNumber = serialNumber };

            // The payload is serialized in camel case, so the UI receives "serialNumber".
            var hostMessageData = new HostMessageData
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.Response,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(searchSerialNumberResponse, new JsonSerializerOptions 
                {
                    // We use camel case in the serialization
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                })
            };
 
            await manager.SendMessage(hostMessageData, cancellationToken);
        }

        private async Task HandleAssociateBliss1(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Case-insensitive matching lets the UI send either "ssid" or "Ssid".
            var args = JsonSerializer.Deserialize<AssociateBliss1Args>(message.Payload, new JsonSerializerOptions {PropertyNameCaseInsensitive = true});

            // This single HTTP call may take up to 10 s before it counts as a failure.
            var httpRequestTimeout = TimeSpan.FromSeconds(10);

            var client = httpClientFactory.CreateClient();
            client.Timeout = httpRequestTimeout;

            // The SSID and password are escaped so characters such as '&' stay inside their
            // values, e.g. SSID "a&b" is sent as "a%26b"; host and port are inserted as they are.
            var url = $"{options.Address}/form?SSI={Uri.EscapeDataString(args.Ssid)}&PWD={Uri.EscapeDataString(args.Password)}&HOST={options.MqttHost}&PORT={options.MqttPort}";
            try
            {
                // The logged URL matches the real one except that the password is replaced.
                logger.LogDebug($"Configuring Bliss1 at " + $"{options.Address}/form?SSI={Uri.EscapeDataString(args.Ssid)}&PWD={"(REDACTED)"}&HOST={options.MqttHost}&PORT={options.MqttPort}");

                await client.GetStringAsync(url);
            }
            catch (Exception ex)
            {
                // Any exception, including a timeout, is reported as BlissNotReachable, and the
                // method returns before any gRPC call.
                logger.LogWarning(ex, $"Configuring Bliss resulted in exception:");

                var hostMessageData = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Response,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(new AssociateBliss1Response() { IsSuccess = false, FailReason = AssociateBliss1FailReason.BlissNotReachable }, new JsonSerializerOptions
                    {
                        // We use camel case in the serialization
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                    })
                };

                await manager.SendMessage(hostMessageData, cancellationToken);

                return;
            }

            var grpcClient = await this.grpcService.GetClient(cancellationToken);

            var plant = plantDataCache.GetCurrentPlant();

            // Starts as the caller's DeviceId and is replaced by the id the service returns once
            // association succeeds.
            var associatedDeviceId = args.DeviceId;
            // Up to 20 tries; a closed notification channel or an Unavailable error each wait 3 s,
            // so the retries wait about 60 s at most.
            foreach (var i in Enumerable.Range(0, 20))
            {
                try
                {
                    // The association request is sent only while the notification channel is open;
                    // otherwise this try just waits.
                    if (grpcService.IsNotificationChannelOpen)
                    {
                        var response = await grpcClient.AssociateBliss1(new AssociateBliss1Request
                        {
                            PlantVersions = plantDataCache.GetCurrentPlantVersions(),
                            PlantId = plantDataCache.GetCurrentPlantId(),
                            DeviceId = args.DeviceId,
                            SerialNumber = args.SerialNumber,
                            Timezone = this.platformService.PlatformTimezone
                        }, await GetToken(cancellationToken), cancellationToken);

                        // An Error result is final: the UI gets AssociationFailed and no
                        // connection check is made.
                        if (response.RequestResult == RequestResult.Error)
                        {
                            logger.LogWarning("Error while associating Bliss1. SerialNumber={SerialNumber}, DeviceId={DeviceId}.", args.SerialNumber,
                                args.DeviceId);

                            // Send error to UI
                            var hostMessageData = new HostMessageData
                            {
                                HandlerAction = message.HandlerAction,
                                Action = HostMessageAction.Response,
                                HandlerId = message.HandlerId,
                                Id = message.Id,
                                Payload = JsonSerializer.Serialize(new AssociateBliss1Response() { IsSuccess = false, FailReason = AssociateBliss1FailReason.AssociationFailed }, new JsonSerializerOptions
                                {
                                    // We use camel case in the serialization
                                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                                })
                            };

                            await manager.SendMessage(hostMessageData, cancellationToken);
                            return;
                        }

                        associatedDeviceId = response.DeviceId;

                        logger.LogDebug("Correctly associated Blisss1. SerialNumber={SerialNumber}.", args.SerialNumber);

                        break;
                    }
                    else
                    {
                        await Task.Delay(TimeSpan.FromSeconds(3));
                    }
                }
                catch (Grpc.Core.RpcException rpcEx)
                {
                    // Only Unavailable is retried; any other gRPC status is rethrown out of the
                    // handler with no reply sent.
                    if (rpcEx.StatusCode == Grpc.Core.StatusCode.Unavailable)
                    {
                        logger.LogWarning(rpcEx, "Grpc service not reachable. Try n.{0}", i);
                        await Task.Delay(TimeSpan.FromSeconds(3));
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // Check connection in loop

            var start = DateTime.Now;
            bool connected = false;

            // Polls for about 90 s, pausing 5 s after each negative answer; with instant calls the
            // checks fall at 0, 5, …, 90 s, 19 in all, since the bound includes 90.
            while ((DateTime.Now - start).TotalSeconds <= 90)
            {
                var response = await grpcClient.CheckConnectionBliss1(new CheckConnectionBliss1Request
                {
                    PlantVersions = plantDataCache.GetCurrentPlantVersions(),
                    PlantId = plantDataCache.GetCurrentPlantId(),
                    SerialNumber = args.SerialNumber
                }, await GetToken(cancellationToken), cancellationToken);

                // A request error and a not-connected device are treated alike: both lead to
                // another check after the pause.
                if (response.RequestResult == RequestResult.Error || !response.IsConnected)
                {
                    logger.LogTrace("Check connection for Bliss1 failed. SerialNumber={SerialNumber}, RequestResult={RequestResult}, FailReason={FailReason}, IsConnected={IsConnected}.", args.SerialNumber, response.RequestResult, response.FailReason, response.IsConnected);
                    await Task.Delay(TimeSpan.FromSeconds(5));
                }
                else
                {
                    logger.LogTrace("Check connection for Bliss1 success. SerialNumber={SerialNumber}, RequestResult={RequestResult}, IsConnected={IsConnected}.", args.SerialNumber, response.RequestResult, response.IsConnected);
                    connected = true;
                    break;
                }
            }

            // A success reply carries the device id from association, and a timeout reply carries
            // ConnectionFailed.
            if (connected)
            {
                logger.LogInformation("Bliss1 correctly connected. SerialNumber={SerialNumber}.", args.SerialNumber);

                var hostMessageData = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Response,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(new AssociateBliss1Response() { IsSuccess = true, DeviceId = associatedDeviceId }, new JsonSerializerOptions
                    {
                        // We use camel case in the serialization
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                    })
                };

                await manager.SendMessage(hostMessageData, cancellationToken);
            }
            else
            {
                logger.LogInformation("Bliss1 not correctly connected. SerialNumber={SerialNumber}.", args.SerialNumber);

                var hostMessageData = new HostMessageData
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Response,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(new AssociateBliss1Response() { IsSuccess = false, FailReason = AssociateBliss1FailReason.ConnectionFailed }, new JsonSerializerOptions
                    {
                        // We use camel case in the serialization
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                    })
                };

                await manager.SendMessage(hostMessageData, cancellationToken);

            }
        }

        /// <summary>
        /// These strings are the values Handle compares with the incoming HandlerAction.
        /// </summary>
        public static class Bliss1ConfigurationHandlerActions
        {
            public const string AddBliss1 = "add-bliss1";
            public const string SearchSerialNumber = "search-serial-number";
            public const string AssociateBliss1 = "associate-bliss1";
            public const string DeleteBliss1 = "delete-bliss1";
            public const string SetPin = "set-pin";
            public const string SetUpdateStep = "set-update-step";
        }

        public class SearchSerialNumberResponse
        {
            public string SerialNumber { get; set; }
        }

        public class AssociateBliss1Args
        {
            public string DeviceId { get; set; }

            public string SerialNumber { get; set; }

            public string Ssid { get; set; }
            public string Password { get; set; }
        }

        /// <summary>
        /// Without a string converter System.Text.Json writes these as numbers, so
        /// BlissNotReachable reaches the UI as 0, AssociationFailed as 1 and ConnectionFailed as 2.
        /// </summary>
        public enum AssociateBliss1FailReason
        {
            BlissNotReachable = 0,
            AssociationFailed,
            ConnectionFailed
        }

        public class AssociateBliss1Response
        {
            public bool IsSuccess { get; set; }

            /// <summary>
            /// Nullable so that a success reply leaves it null.
            /// </summary>
            public AssociateBliss1FailReason? FailReason { get; set; }

            /// <summary>
            /// Set only on a success reply.
            /// </summary>
            public string DeviceId { get; set; }
        }
    }
}
