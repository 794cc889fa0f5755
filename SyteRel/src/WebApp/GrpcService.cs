/*
 * Owns the app's single gRPC client and the plant session built on it. GetClient lazily creates
 * the client from platform details, and every call fetches a freshly refreshed access token.
 * IsNotificationChannelOpen tracks the notification channel through opening and closing.
 * ConnectToPlant picks a plant and, on success, sets a ManualResetEvent that WaitPlantReady blocks
 * on. Closing the channel resets that event, so plant-bound calls wait again until the next
 * successful connection.
 */
using PelraRio.Grpc.Common.Model.V1;
using PelraRio.Grpc.Client;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelraRio.Grpc.Common.Model;
using Microsoft.Extensions.Options;
using Velravo.WebApp;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    public class GrpcService
    {
        private readonly GrpcOptions options;
        private readonly IPlantStore plantStore;
        private readonly AuthenticationService authenticationService;
        private readonly IServiceProvider serviceProvider;
        private readonly IPlatformService platformService;
        private readonly ILogger<GrpcService> logger;
        /// <summary>
        /// Starts unset. A successful ConnectToPlant sets it and CloseNotificationChannelIfNeeded
        /// resets it.
        /// </summary>
        private readonly ManualResetEvent plantConnected;

        /// <summary>
        /// Null until the first GetClient, then reused for the life of this service. It is not
        /// cleared when the channel closes.
        /// </summary>
        private ClientBase? client;

        public bool IsNotificationChannelOpen { get; private set; }

        public GrpcService(
            AuthenticationService authenticationService,
            IServiceProvider serviceProvider,
            IPlantStore plantStore,
            IPlatformService platformService,
            IOptions<GrpcOptions> options,
            ILogger<GrpcService> logger)
        {
            this.options = options.Value;
            this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));

            plantConnected = new ManualResetEvent(false);
        }

        public async Task<ClientBase> GetClient(CancellationToken cancellationToken)
        {
            if (client == null)
            {
                string clientId = await platformService.GetClientId(cancellationToken);
                // The platform client id must be GUID text, otherwise the Guid constructor throws
                // FormatException.
                var clientIdUuid = new Guid(clientId);
                // Vendor, model and OS version joined by slashes, e.g. "V", "M" and "14" give
                // "V/M/14". The application name is likewise name and OS joined by a slash.
                var applicationMode = $"{platformService.PlatformVendor}/{platformService.PlatformModel}/{platformService.PlatformOsVersion}";
                var applicationName = $"{platformService.ApplicationName}/{platformService.PlatformOs}";

                logger.LogDebug("Platform info: ClientId={ClientId}, ApplicationName={ApplicationName}, ApplicationBuild={ApplicationBuild}, ApplicationVersion={ApplicationVersion}, ApplicationMode={ApplicationModel}",
                    clientIdUuid,
                    applicationName,
                    platformService.ApplicationBuild,
                    platformService.ApplicationVersion,
                    applicationMode);

                // UseNetClient picks ClientNet. Otherwise ClientCore is used, with the UseSSL flag
                // and a 30-second keep-alive.
                if (options.UseNetClient)
                {
                    client = new ClientNet(options.Address,
                    clientIdUuid,
                    applicationName,
                    int.Parse(platformService.ApplicationBuild),
                    platformService.ApplicationVersion,
                    applicationMode);
                }
                else
                {
                    client = new ClientCore(options.Address,
                        clientIdUuid,                     
                        applicationName,
                        int.Parse(platformService.ApplicationBuild),
                        platformService.ApplicationVersion,
                        applicationMode,
                        options.UseSSL ,
                        keepAliveInSeconds: 30);
                }

                // Client log events are forwarded to this logger at their own level.
                client.Log += (_, args) =>
                {
                    logger.Log(args.Level, args.Exception, args.Message);
                };
            }

            return client;
        }

        /// <summary>
        /// Returns null when no plant is selected. Otherwise it blocks until a plant connection has
        /// succeeded.
        /// </summary>
        public async Task<GetPlantResponse?> GetPlant(CancellationToken cancellationToken)
        {
            var plantId = await plantStore.GetCurrentPlantId(cancellationToken);

            if (plantId == null)
            {
                return null;
            }

            WaitPlantReady();

            var client = await GetClient(cancellationToken);
            var getPlantRequest = new GetPlantRequest()
            {
                PlantId = plantId.ToString()
            };

            var token = await GetToken(cancellationToken);
            return await client.GetPlant(getPlantRequest, token, cancellationToken);
        }

        /// <summary>
        /// Does not wait for plant readiness, so it works before any plant is connected.
        /// </summary>
        public async Task<GetUserPlantsResponse> GetPlants(CancellationToken cancellationToken)
        {
            var client = await GetClient(cancellationToken);
            var token = await GetToken(cancellationToken);
            return await client.GetUserPlants(token, cancellationToken);
        }

        /// <summary>
        /// Returns true without a call when already open. A null token returns false without
        /// touching the client. Failures are logged and leave the channel marked closed.
        /// </summary>
        public async Task<bool> OpenNotificationChannel(CancellationToken cancellationToken)
        {
            if (IsNotificationChannelOpen)
            {
                logger.LogWarning("Notification channel already opened.");
                return true;
            }

            logger.LogTrace("Executing open notification channel.");
            try
            {
                var token = await GetToken(cancellationToken);
                if (token != null)
                {
                    var client = await GetClient(cancellationToken);
                    var ret = await client.OpenNotificationChannel(token);
                    IsNotificationChannelOpen = ret;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Unexpected exception while opening notification channel");
                IsNotificationChannelOpen = false;                
            }

            return false;
        }

        /// <summary>
        /// Acts only when the channel is marked open. The result of TryCloseNotificationChannel is
        /// not checked.
        /// </summary>
        public async Task CloseNotificationChannelIfNeeded(CancellationToken cancellationToken)
        {
            if (IsNotificationChannelOpen)
            {
                logger.LogTrace("Executing Close notification channel.");
                var client = await GetClient(cancellationToken);
                client?.TryCloseNotificationChannel();
                IsNotificationChannelOpen = false;
                plantConnected.Reset();
            }            
        }

        /// <summary>
        /// Connects to the default plant selected on the user.
        /// </summary>
        public async Task<bool> ConnectToPlant(CancellationToken cancellationToken)
        {
            // The result of opening is not checked, so connection is attempted even if the channel
            // stayed closed.
            if (!IsNotificationChannelOpen)
            {
                logger.LogInformation("Notification channel is not open, opening it");
                await OpenNotificationChannel(cancellationToken);
            }

            logger.LogTrace("Executing ConnectToPlant.");
            var plantId = await plantStore.GetCurrentPlantId(cancellationToken);
            if (plantId == null)
            {
                // With no current plant, the first stored plant is chosen and saved. E.g. a store
                // holding two plants makes the first one current.
                var plants = await plantStore.GetPlants(cancellationToken);
                if (plants.Count() > 0)
                {
                    plantId = plants.First().PlantId;
                    await plantStore.SetCurrentPlant(plantId, cancellationToken);
                    logger.LogInformation("Selected plant programmatically {plantID}", plantId);
                }
                else
                {
                    logger.LogWarning("No plant has been found, connection not executed.");
                    return false;
                }
            }

            var client = await GetClient(cancellationToken);
            var req = new ConnectToPlantRequest()
            {
                PlantId = plantId
            };

            var token = await GetToken(cancellationToken);
            var ret = await client.ConnectToPlant(req, token);
            // Only success sets the ready signal. A failure leaves it as it was.
            if (ret)
            {
                this.plantConnected.Set();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// WaitOne has no timeout, so callers block until ConnectToPlant succeeds.
        /// </summary>
        public void WaitPlantReady()
        {
            this.plantConnected.WaitOne();            
        }

        /// <summary>
        /// Retreives the authentication token and refresh it. 
        /// </summary>
        private async Task<string?> GetToken(CancellationToken cancellationToken)
        {
            // Every call refreshes the session, and a null refresh result gives a null token.
            var signinRes = await authenticationService.RefreshAuthenitcationAsync(cancellationToken);
            return signinRes?.AccessToken;
        }
    }
}
