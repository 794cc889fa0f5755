/*
 * Answers authentication requests that arrive as web messages from the page, dispatching on
 * HandlerAction to sign in, sign up, restore a saved session, sign out, or open a browser sign-in
 * link. Every reply is a HostMessageData with InvokeCallback that echoes the request's HandlerId,
 * Id and HandlerAction, so the page can match it to its pending call. The payload is a camel-cased
 * SignInResult. Sign-in opens the GrpcService notification channel, and sign-out closes it after
 * wiping PlantDataCache and the plant store. Login and register run detached from Handle and
 * report their own failures as an unauthenticated result.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Velravo.WebApp;
using Velravo.WebApp.WebMessage;
using GarlaVia;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace SyteRel.WebApp
{
    /// <summary>
    /// The base ApiClient receives the authentication service, and its inherited GetToken supplies
    /// the bearer token used in GetLoginToken.
    /// </summary>
    public class AuthenticationHandler : ApiClient, IWebMessageHandler
    {
        public const string Id = "authentication-handler";        

        /// <summary>
        /// Authority from these options is the base address both for requesting the login token and
        /// for the browser link that HandleDelete opens.
        /// </summary>
        private readonly AuthenticationHandlerOptions options;
        private readonly AuthenticationService authenticationService;
        private readonly PlantDataCache plantDataCache;
        private readonly ILogger<AuthenticationHandler> logger;
        private readonly IPlantStore plantStore;
        private readonly IHttpClientFactory httpClientFactory;
        private readonly IPlatformService platformService;
        private readonly GrpcService grpcService;

        public AuthenticationHandler(
            IOptions<AuthenticationHandlerOptions> options,
            AuthenticationService authenticationService,            
            PlantDataCache plantDataCache,
            GrpcService grpcService,
            IPlantStore plantStore,
            IHttpClientFactory httpClientFactory,
            IPlatformService platformService,
            ILogger<AuthenticationHandler> logger) : base(authenticationService)
        {
            this.options = options.Value;
            // Each service dependency throws ArgumentNullException here, so a missing registration
            // fails at construction instead of on the first message.
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));            
            this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
            this.grpcService = grpcService ?? throw new ArgumentNullException(nameof(grpcService));
            this.httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
            this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // An unknown action throws straight out of Handle instead of returning a faulted task,
            // because the switch runs before any task exists.
            return message.HandlerAction switch
            {
                "login" => HandleLogin(manager, message),
                "register" => HandleRegister(manager, message),
                "load" => HandleLoad(manager, message, cancellationToken),
                "logout" => HandleLogout(manager, message, cancellationToken),
                "delete" => HandleDelete(manager, message, cancellationToken),
                _ => throw new ApplicationException("Action not handled from AuthenticationHandler. Action=" + message.HandlerAction),
            };
        }

        /// <summary>
        /// Login is started but not awaited, so the returned task completes at once and the
        /// dispatcher does not wait for sign-in; the caller's token is not passed on, so sign-in
        /// cannot be cancelled from here.
        /// </summary>
        private Task HandleLogin(WebMessageManager manager, WebMessageData message)
        {
            Login(manager, message, CancellationToken.None);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Being async void, any exception escaping this method could not be observed by a caller,
        /// so the whole body is wrapped in the try/catch below.
        /// </summary>
        private async void Login(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // Tracks whether the success reply has gone out, so the catch block never sends a
            // second reply for the same request.
            var responded = false;
            try
            {
            // Case-insensitive binding lets the page send either "method" or "Method".
            var args = JsonSerializer.Deserialize<LoginArguments>(message.Payload, new JsonSerializerOptions()
            {
                
                PropertyNameCaseInsensitive = true,
            });

            logger.LogTrace("Executing login action with method={Method}", args.Method);
            // A null result is treated below as not authenticated rather than as an error.
            var result = await authenticationService.SigninAsync(new SigninArguments() { Method = args.Method }, cancellationToken);
            logger.LogTrace("Signin result: IsAuthenticated={IsAuthenticated}, Email={Email}, Fullname={Fullname}",
                result?.IsValid().ToString() ?? "null", result?.Email, result?.FullName);


            // IsAuthenticated comes from IsValid, falling back to false when result is null;
            // Username carries the Email value.
            var signInResult = new SignInResult()
            {
                IsAuthenticated = result?.IsValid() ?? false,
                Username = result?.Email,
                Fullname = result?.FullName
            };

            // after login we can open notification channel
            await grpcService.OpenNotificationChannel(cancellationToken);

            var responseMessage = new HostMessageData()
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.InvokeCallback,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(signInResult, new JsonSerializerOptions()
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                })
            };

            // Sent after the channel attempt, so the page only learns the outcome once the
            // notification channel has been tried.
            await manager.SendMessage(responseMessage, cancellationToken);
            responded = true;

            // The user id is stored whenever a result object exists, even one whose IsValid is
            // false; a failure here is only logged, since the reply was already sent.
            if (result != null)
            {
                await plantStore.SetCurrentUserId(result.UserId, cancellationToken);
            }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Unexpected error while executing login action.");
                // Only failures before the success reply (deserialisation, sign-in, channel, or
                // send) produce the failure reply.
                if (!responded)
                {
                    await SendFailedSignInResult(manager, message);
                }
            }
        }

        private Task HandleRegister(WebMessageManager manager, WebMessageData message)
        {
            Register(manager, message, CancellationToken.None);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Mirrors Login but calls SignupAsync, and neither opens the notification channel nor
        /// stores the user id.
        /// </summary>
        private async void Register(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            try
            {
            var args = JsonSerializer.Deserialize<LoginArguments>(message.Payload, new JsonSerializerOptions()
            {

                PropertyNameCaseInsensitive = true,
            });

            logger.LogTrace("Executing login action with method={Method}", args.Method);
            var result = await authenticationService.SignupAsync(new SigninArguments() { Method = args.Method }, cancellationToken);
            logger.LogTrace("Signin result: IsAuthenticated={IsAuthenticated}, Email={Email}, Fullname={Fullname}",
                result?.IsValid().ToString() ?? "null", result?.Email, result?.FullName);


            var signInResult = new SignInResult()
            {
                IsAuthenticated = result?.IsValid() ?? false,
                Username = result?.Email,
                Fullname = result?.FullName
            };

            var responseMessage = new HostMessageData()
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.InvokeCallback,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(signInResult, new JsonSerializerOptions()
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                })
            };

            await manager.SendMessage(responseMessage, cancellationToken);
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Unexpected error while executing register action.");
                // The failure reply is sent unconditionally, so if SendMessage itself threw, a
                // second send is attempted.
                await SendFailedSignInResult(manager, message);
            }
        }

        /// <summary>
        /// A default SignInResult serializes as isAuthenticated false with null username and
        /// fullname. Errors are swallowed and CancellationToken.None is used, so this never throws
        /// back into the catch blocks that call it.
        /// </summary>
        private async Task SendFailedSignInResult(WebMessageManager manager, WebMessageData message)
        {
            try
            {
                var responseMessage = new HostMessageData()
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.InvokeCallback,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(new SignInResult(), new JsonSerializerOptions()
                    {
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                    })
                };
                await manager.SendMessage(responseMessage, CancellationToken.None);
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Error while sending sign-in result.");
            }
        }

        /// <summary>
        /// Unlike login and register, this runs inside Handle's task with no try/catch, so its
        /// exceptions reach Handle's caller.
        /// </summary>
        private async Task HandleLoad(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            var result = await authenticationService.LoadAuthentication(cancellationToken);
            // A refresh is attempted only for an expired stored session. Its result replaces the
            // stored one, and a null refresh result is reported as not authenticated.
            if (result != null && result.IsExpired)
            {
                result = await authenticationService.RefreshAuthenitcationAsync(cancellationToken);
            }

            var signInResult = new SignInResult()
            {
                IsAuthenticated = result?.IsValid() ?? false,
                Username = result?.Email,
                Fullname = result?.FullName
            };

            logger.LogTrace("Signin result: IsAuthenticated={IsAuthenticated}, Username={Username}, Fullname={Fullname}",
                signInResult.IsAuthenticated, signInResult.Username, signInResult.Fullname);
            var responseMessage = new HostMessageData()
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.InvokeCallback,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(signInResult, new JsonSerializerOptions()
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                })
            };

            await manager.SendMessage(responseMessage, cancellationToken);
        }

        /// <summary>
        /// Runs in this order: sign out, clear cached and stored plant data, reply with an empty
        /// SignInResult, then close the notification channel.
        /// </summary>
        private async Task HandleLogout(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            await authenticationService.SignoutAsync(cancellationToken);

            var responseMessage = new HostMessageData()
            {
                HandlerAction = message.HandlerAction,
                Action = HostMessageAction.InvokeCallback,
                HandlerId = message.HandlerId,
                Id = message.Id,
                Payload = JsonSerializer.Serialize(new SignInResult(), new JsonSerializerOptions()
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                })
            };

            // on logout clear the cache
            plantDataCache.Clear();
            // The reply is built first but sent only after the local data is cleared.
            await plantStore.ClearDatabase(cancellationToken);
            await manager.SendMessage(responseMessage, cancellationToken);
            // Closing also resets the plant-ready signal, so later gRPC handlers block until a
            // plant is connected again.
            await grpcService.CloseNotificationChannelIfNeeded(cancellationToken);
        }

        /// <summary>
        /// Sends no reply message. When no login token is obtained, nothing happens.
        /// </summary>
        private async Task HandleDelete(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // create link to web site
            var token = await GetLoginToken(cancellationToken);
            if (token != null)
            {
                var relativeUri = $"/_api/v1/auth/sign-in-with-token?token={token}";
                // A relative path beginning with "/" replaces any path on Authority, keeping only
                // its scheme, host and port.
                await platformService.OpenUrlInBrowser(new Uri(new Uri(options.Authority), relativeUri).AbsoluteUri);
            }
        }

        /// <summary>
        /// Returns null on a non-success status or any exception, logging a warning in both cases.
        /// </summary>
        private async Task<string?> GetLoginToken(CancellationToken cancellationToken)
        {
            try
            {
                var token = await GetToken(cancellationToken);
                var client = httpClientFactory.CreateClient();
                client.BaseAddress = new Uri(options.Authority);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                // The request body is a JSON array with one scope string. The response is disposed
                // by the using declaration.
                using var resp = await client.PostJsonAsync(new Uri(client.BaseAddress, "/_api/v1/auth/generate-login-token"), new[] { "api.auth.v1" });
                if (resp.IsSuccessStatusCode)
                {
                    var content = await resp.Content.ReadAsStringAsync();
                    var apiResp = JsonSupport.Deserialize<ApiResponse<string>>(content);
                    // The token is taken from the Data field of the ApiResponse wrapper.
                    return apiResp.Data;
                }
                else
                {
                    logger.LogWarning("Error while retrieving accounts login token.");
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Unexpected error while retrieving login token.");
            }

            return null;
        }
    }

    /// <summary>
    /// Method is passed unchanged into SigninArguments for both sign-in and sign-up.
    /// </summary>
    public class LoginArguments
    {
        public string Method { get; set; }
    }

    /// <summary>
    /// A default instance stands for signed out or failed, and is sent by logout and by failure
    /// replies.
    /// </summary>
    public class SignInResult {
        public bool IsAuthenticated { get; set; }

        public string? Username { get; set; }

        public string? Fullname { get; set; }
    }
}
