using System;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using PelraRio.Grpc.Common.Model.V1;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;

namespace PelraRio.Grpc.Client
{
    /// <summary>
    /// Abstract base class which represents a gRPC client.
    /// This class provides access to all commands available in the original plant REST API and brings a notification channel for all plant status changes.
    /// </summary>
    public abstract partial class ClientBase : IDisposable
    {
        private readonly Guid clientId;
        private readonly string application;
        private readonly int build;
        private readonly string platform;
        private readonly string model;
        private readonly int pingIntervalSeconds;

        private CancellationTokenSource notificationChannelCancellationTokenSource;
        private AsyncDuplexStreamingCall<OpenNotificationChannelRequest, PlantStatusResponse> notificationChannelCall;
        private TaskCompletionSource<bool> plantChangedTcs;
        private readonly SemaphoreSlim notificationWriteLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Gets the ready-to-use instance of the API client
        /// </summary>
        protected abstract global::PelraRio.Grpc.Common.Model.V1.PelraRio.PelraRioClient Client { get; }

        /// <summary>
        /// Event fired every time a plant status notification is received through the notification channel
        /// </summary>
        public event EventHandler<StateReceivedEventArgs> StateReceived;
        /// <summary>
        /// Event fired every time a generic message is logged by the client
        /// </summary>
        public event EventHandler<LogEventArgs> Log;
        /// <summary>
        /// Event fired every time the notification channel was closed on the client side
        /// </summary>
        public event EventHandler<NotificationChannelClosedEventArgs> NotificationChannelClosed;
        /// <summary>
        /// Event fired every time a force reload request is received through the notification channel
        /// </summary>
        public event EventHandler<ForceReloadEventArgs> ForceReloadPlant;

        /// <summary>
        /// Creates a new API client
        /// </summary>
        /// <param name="clientId">A unique identifier for the hosting application (a GUID is recommended)</param>
        /// <param name="application">The name of the client application (e.g. PelraRio)</param>
        /// <param name="build">The client build version (an integer number)</param>
        /// <param name="platform">The platform identifier (e.g. iOS-12.1, Android-23, UWP 10.0.17134.0...)</param>
        /// <param name="model">The client device model (e.g. iPhone X)</param>
        public ClientBase(Guid clientId, string application, int build, string platform, string model, int pingIntervalSeconds = 30)
        {
            if (string.IsNullOrWhiteSpace(application)) throw new ArgumentException($"'{nameof(application)}' cannot be null or whitespace.", nameof(application));
            if (string.IsNullOrWhiteSpace(platform)) throw new ArgumentException($"'{nameof(platform)}' cannot be null or whitespace.", nameof(platform));
            if (string.IsNullOrWhiteSpace(model)) throw new ArgumentException($"'{nameof(model)}' cannot be null or whitespace.", nameof(model));

            this.clientId = clientId;
            this.application = application;
            this.build = build;
            this.platform = platform;
            this.model = model;
            this.pingIntervalSeconds = pingIntervalSeconds;
        }

        /// <summary>
        /// Check if the specified application is authorized and if the specified version of the client is supported in the plant infrastructure
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PlatformCheckResponse> PlatformCheck(CancellationToken cancellationToken)
        {
            var request = new PlatformCheckRequest();
            AddClientInfoToRequest(request);

            return await Client.PlatformCheckAsync(request, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Gets the plants and rooms associated with the specified user
        /// </summary>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetUserPlantsResponse> GetUserPlants(string token, CancellationToken cancellationToken)
        {
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            var request = new GetUserPlantsRequest();
            AddClientInfoToRequest(request);

            return await Client.GetUserPlantsAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        #region NotificationChannel
        /// <summary>
        /// Closes the notification channel for all plants
        /// </summary>
        public void CloseNotificationChannel()
        {
            if (notificationChannelCancellationTokenSource == null) throw new InvalidOperationException("Notification channel is not open");
            TryCloseNotificationChannel();
        }

        /// <summary>
        /// Closes the notification channel for all plants, if open
        /// </summary>
        public void TryCloseNotificationChannel()
        {
            if (notificationChannelCancellationTokenSource != null)
            {
                notificationChannelCancellationTokenSource.Cancel();
                notificationChannelCancellationTokenSource = null;
            }
        }

        /// <summary>
        /// Opens the notification channel to receive plant status updates for all plants
        /// </summary>
        /// <param name="token">The authentication token</param>
        /// <returns>True if opened, false otherwise</returns>
        public async Task<bool> OpenNotificationChannel(string token)
        {
            if (notificationChannelCancellationTokenSource != null) throw new InvalidOperationException("Another notification channel is already open");

            var request = new OpenNotificationChannelRequest
            {
                RequestType = NotificationRequestType.OpenChannel
            };

            AddClientInfoToRequest(request);

            var channelCorrectlyOpenedTcs = new TaskCompletionSource<bool>();
            var channelCancellationTokenSource = new CancellationTokenSource();

            try
            {
                notificationChannelCancellationTokenSource = channelCancellationTokenSource;
                notificationChannelCall = Client.OpenNotificationChannel(CreateHeaders(token), cancellationToken: notificationChannelCancellationTokenSource.Token);
                plantChangedTcs = null;

                try
                {
                    Task.Run(async () => await ReceiveNotificationChannelResponseCallback(notificationChannelCall), notificationChannelCancellationTokenSource.Token);
                }
                catch (TaskCanceledException ex)
                {
                    Log?.Invoke(this, new LogEventArgs { Exception = ex, Message = "Notification channel correctly closed.", Level = LogLevel.Debug });
                }

                await WriteNotificationRequest(notificationChannelCall, request);

                return await channelCorrectlyOpenedTcs.Task;
            }
            catch (Exception ex)
            {
                Log?.Invoke(this, new LogEventArgs { Exception = ex, Message = $"Exception handling notification channel.", Level = LogLevel.Error });

                // Only this channel's source is cancelled and cleared: a channel opened since keeps its own.
                channelCancellationTokenSource.Cancel();
                Interlocked.CompareExchange(ref notificationChannelCancellationTokenSource, null, channelCancellationTokenSource);
                NotificationChannelClosed?.Invoke(this, new NotificationChannelClosedEventArgs { Reason = NotificationChannelClosedEventArgs.CloseReason.Error });

                return false;
            }

            async Task ReceiveNotificationChannelResponseCallback(AsyncDuplexStreamingCall<OpenNotificationChannelRequest, PlantStatusResponse> call)
            {
                Timer keepAliveTimer = null;

                var responseStream = call.ResponseStream;

                try
                {
                    await foreach (var plantStatusResponse in responseStream.ReadAllAsync())
                    {
                        try
                        {
                            if (plantStatusResponse == null)
                            {
                                Log?.Invoke(this, new LogEventArgs { Level = LogLevel.Error, Message = "Received null object into notification stream." });
                                continue;
                            }

                            switch (plantStatusResponse.ResponseType)
                            {
                                case NotificationResponseType.ChannelOpened:
                                    Log?.Invoke(this, new LogEventArgs { Level = LogLevel.Debug, Message = "Notification channel correctly opened." });

                                    var dueTime = TimeSpan.Zero;
                                    var interval = TimeSpan.FromSeconds(pingIntervalSeconds);
                                    keepAliveTimer = new Timer(async _ =>
                                    {
                                        var keepAliveRequest = new OpenNotificationChannelRequest
                                        {
                                            RequestType = NotificationRequestType.KeepAlive,
                                        };
                                        AddClientInfoToRequest(keepAliveRequest);
                                        try
                                        {
                                            await WriteNotificationRequest(call, keepAliveRequest);
                                        }
                                        catch (Exception ex)
                                        {
                                            Log?.Invoke(this, new LogEventArgs { Exception = ex, Message = "Keep alive not sent.", Level = LogLevel.Warning });
                                        }
                                    }, null, dueTime, interval);

                                    channelCorrectlyOpenedTcs.TrySetResult(true);
                                    break;

                                case NotificationResponseType.PlantStateChanged:
                                    StateReceived?.Invoke(this, new StateReceivedEventArgs { StatusResponse = plantStatusResponse });
                                    break;

                                case NotificationResponseType.Notification:
                                    Log?.Invoke(this, new LogEventArgs { Level = LogLevel.Debug, Message = $"Server sent {plantStatusResponse.ResponseType}." });
                                    break;

                                case NotificationResponseType.ChangePlant:
                                    if (plantStatusResponse.RequestResult == RequestResult.Ok)
                                    {
                                        Log?.Invoke(this, new LogEventArgs { Level = LogLevel.Trace, Message = $"Plant successfully changed." });
                                    }
                                    else
                                    {
                                        Log?.Invoke(this, new LogEventArgs { Level = LogLevel.Warning, Message = $"Plant change failed. {plantStatusResponse.FailReason}" });
                                    }

                                    plantChangedTcs?.TrySetResult(plantStatusResponse.RequestResult == RequestResult.Ok);

                                    break;

                                case NotificationResponseType.ForceReload:
                                    ForceReloadPlant?.Invoke(this, new ForceReloadEventArgs());
                                    break;

                                default:
                                    Log?.Invoke(this, new LogEventArgs { Level = LogLevel.Error, Message = $"Message not handled {plantStatusResponse.ResponseType}." });
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            Log?.Invoke(this, new LogEventArgs { Level = LogLevel.Error, Message = $"Unexpected error into response loop.", Exception = ex });
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    channelCorrectlyOpenedTcs.TrySetException(ex);
                    NotificationChannelClosed?.Invoke(this, new NotificationChannelClosedEventArgs { Reason = NotificationChannelClosedEventArgs.CloseReason.Error });
                    Interlocked.CompareExchange(ref notificationChannelCancellationTokenSource, null, channelCancellationTokenSource);
                    keepAliveTimer?.Dispose();
                    return;
                }

                keepAliveTimer?.Dispose();
                Log?.Invoke(this, new LogEventArgs { Level = LogLevel.Information, Message = $"Stream closed." });
                Interlocked.CompareExchange(ref notificationChannelCancellationTokenSource, null, channelCancellationTokenSource);
                NotificationChannelClosed?.Invoke(this, new NotificationChannelClosedEventArgs { Reason = NotificationChannelClosedEventArgs.CloseReason.Gracefully });
                channelCorrectlyOpenedTcs.TrySetResult(false);
            }
        }

        /// <summary>
        /// Tell the notification channel to switch to a different plant, stopping receiving updates from the current one
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<bool> ConnectToPlant(ConnectToPlantRequest request, string token)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            if (notificationChannelCall == null)
            {
                Log?.Invoke(this, new LogEventArgs { Level = LogLevel.Warning, Message = "Called connect to plant, but stream is not open." });
                return false;
            }

            var notificationHubRequest = new OpenNotificationChannelRequest
            {
                RequestType = NotificationRequestType.ChangePlant,
                PlantId = request.PlantId,
            };
            AddClientInfoToRequest(notificationHubRequest);

            // A call made while another waits shares its answer: the channel answers each change in turn, so neither waits for an answer the other took.
            if (plantChangedTcs?.Task.IsCompleted != false)
            {
                plantChangedTcs = new TaskCompletionSource<bool>();
            }

            // Tell the channel to change plant
            await WriteNotificationRequest(notificationChannelCall, notificationHubRequest);

            return await plantChangedTcs.Task;
        }

        #endregion

        /// <summary>
        /// Gets the device descriptions and the settings configured for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetDeviceConfigurationResponse> GetDeviceConfiguration(GetDeviceConfigurationRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            return await Client.GetDeviceConfigurationAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Gets the plant and related configuration, including name, timezone, rooms, devices and remotes.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<GetPlantResponse> GetPlant(GetPlantRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            AddClientInfoToRequest(request);

            return await Client.GetPlantAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Clears the queue of the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> ClearQueue(ClearQueueCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            return await Client.ClearQueueAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Advances the queue for the specified device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CommandResponse> AdvanceQueue(AdvanceQueueCommandRequest request, string token, CancellationToken cancellationToken)
        {
            if (request is null) throw new ArgumentNullException(nameof(request));
            if (string.IsNullOrWhiteSpace(token)) throw new ArgumentException($"'{nameof(token)}' cannot be null or whitespace.", nameof(token));

            return await Client.AdvanceQueueAsync(request, CreateHeaders(token), cancellationToken: cancellationToken);
        }

        // The request stream takes one write at a time, and the keep-alive timer writes to it beside the other writes.
        private async Task WriteNotificationRequest(AsyncDuplexStreamingCall<OpenNotificationChannelRequest, PlantStatusResponse> call, OpenNotificationChannelRequest request)
        {
            await notificationWriteLock.WaitAsync();
            try
            {
                await call.RequestStream.WriteAsync(request);
            }
            finally
            {
                notificationWriteLock.Release();
            }
        }

        private Metadata CreateHeaders(string token)
        {
            return new Metadata
            {
                { "Authorization", "Bearer " + token }
            };
        }

        private void AddClientInfoToRequest(IEntityWithClientInfo entity)
        {
            entity.ClientInfo = new ClientInfo
            {
                ClientId = clientId.ToString(),
                ClientApplication = application,
                ClientBuild = build,
                Platform = platform,
                Model = model
            };
        }

        #region IDisposable Support
        /// <summary>
        /// Disposes the client
        /// </summary>
        public virtual void Dispose()
        {
            notificationChannelCancellationTokenSource?.Cancel();
        }
        #endregion
    }
}
