/*
 * Runs the service's web sign-in and registration as an OAuth2 authorization-code flow.
 * SigninWithArgsAsync and SignupWithArgsAsync build a URL and store it in signinRequest. They then
 * start TalvetorAuthenticationActivity on the main thread and wait on loginTcs until NotifySignIn
 * stores the response and completes it. After sign-in, the response's state is checked and
 * HandleTalvetorSignIn exchanges the code at the token endpoint found through discovery, handing the
 * tokens to the base class. SigninWithRefreshTokenAsync uses the same discovery step. The three
 * fields holding the current flow are replaced by every new sign-in or sign-up.
 */
using Velravo.WebApp;
using IdentityModel;
using IdentityModel.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using System;
using System.Net.Http;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace SyteRel {
    public class AndroidTalvetorSignInRequest {
        public string Url { get; set; }
        public string State { get; set; }
        public string CodeVerifier { get; set; }
    }

    public class AndroidTalvetorSignInResponse {
        public string Code { get; set; }
        public string Scope { get; set; }
        public string State { get; set; }
        public string Error { get; set; }
        public bool AbortedByUser { get; set; }
    }

    public class AndroidTalvetorAuthenticationServiceOptions : OAuth2AuthenticationServiceOptions {

        /// <summary>
        /// Runs the base checks first, then rejects a null ClientId or Scope, since both pass
        /// through Uri.EscapeDataString when the authorize URL is built and that call throws on
        /// null.
        /// </summary>
        public override void Validate() {
            base.Validate();
            if(this.ClientId == null) {
                throw new NotSupportedException("ClientId should not be null");
            }

            if(this.Scope == null) {
                throw new NotSupportedException("Scope should not be null");
            }
        }
    }

    public class AndroidTalvetorAuthenticationService : OAuth2AuthenticationServiceBase,IAuthenticationService {

        /// <summary>
        /// Appears escaped in the authorize URL and unescaped in the code exchange; OAuth2 requires
        /// the token request to carry the same redirect URI as the authorize request.
        /// </summary>
        public static string RedirectUri = "syterel://callback";

        private readonly AndroidActivityAccessor activityAccessor;


        private readonly AndroidTalvetorAuthenticationServiceOptions options;

        /// <summary>
        /// Completed by NotifySignIn; the sign-in and sign-up methods replace it at the start of
        /// each flow and then await it.
        /// </summary>
        private TaskCompletionSource<bool> loginTcs;

        private AndroidTalvetorSignInRequest signinRequest;

        private AndroidTalvetorSignInResponse signinResponse;





        public override string AuthenticationMethod => "oauth2-talvetor";
        public bool TrackingPermissionNeeded { get => false; }


        public AndroidTalvetorAuthenticationService(IServiceProvider serviceProvider, IHttpClientFactory httpClientFactory, IOptions<AndroidTalvetorAuthenticationServiceOptions> options, ILogger<AndroidTalvetorAuthenticationService> logger, AndroidActivityAccessor activityAccessor) : base(serviceProvider,httpClientFactory,logger) {
            this.options = options.Value ?? throw new ArgumentNullException(nameof(options));
            this.activityAccessor = activityAccessor ?? throw new ArgumentNullException(nameof(activityAccessor));
        }

        /// <summary>
        /// Throws until a flow has stored signinRequest, which happens on the main thread just
        /// before the authentication activity is started.
        /// </summary>
        public string GetAuthorizeUrl() {
            if (signinRequest == null)
                throw new InvalidOperationException("Sign in not initiated");

            return signinRequest.Url;
        }








        /// <summary>
        /// The response is stored before the task is completed, so the resumed sign-in reads it;
        /// with no flow pending, or with the task already completed, the call only overwrites the
        /// stored response.
        /// </summary>
        internal void NotifySignIn(AndroidTalvetorSignInResponse response) {
            this.signinResponse = response;
            this.loginTcs?.TrySetResult(true);
        }





        protected override async Task<SigninResult> SigninWithArgsAsync(SigninArguments args) {
            // Format "N" gives 32 hex digits with no hyphens, so the state needs no escaping in
            // the query string.
            var state = Guid.NewGuid().ToString("N");
            var redirectUri = Uri.EscapeDataString(RedirectUri);

            var codeVerifier = Base64Url.Encode(RandomNumberGenerator.GetBytes(32));
            var codeChallenge = Base64Url.Encode(SHA256.HashData(Encoding.ASCII.GetBytes(codeVerifier)));

            var platformService = ServiceProvider.GetRequiredService<IPlatformService>();
            // Takes the first two characters, e.g. "en-US" gives "&language=en"; a language string
            // shorter than two characters makes Substring throw.
            var language = $"&language={platformService.PlatformLanguage.Substring(0,2)}";

            var authUrl = $"{options.Authority}/connect/authorize?client_id={Uri.EscapeDataString(options.ClientId)}&response_type=code&state={state}&scope={Uri.EscapeDataString(options.Scope)}&redirect_uri={redirectUri}&code_challenge={codeChallenge}&code_challenge_method=S256{language}";

            var request = new AndroidTalvetorSignInRequest {
                Url = authUrl,
                State = state,
                CodeVerifier = codeVerifier
            };


            this.loginTcs = new TaskCompletionSource<bool>();

            MainThread.BeginInvokeOnMainThread(() => {
                this.signinRequest = request;
                activityAccessor.MainActivity.StartActivity(typeof(TalvetorAuthenticationActivity));
            });

            await this.loginTcs.Task;

            var response = this.signinResponse;
            // No stored response yields null, while a user abort yields a result flagged
            // AbortedByUser, so the two cases stay distinct.
            if (response == null) {
                return null;
            }
            if (response.AbortedByUser) {
                return new SigninResult() {
                    AbortedByUser = true,
                };
            }
            // A response whose state differs from the value sent with this request is rejected, as
            // is any response that carries an error.
            if (response.State != this.signinRequest.State) {
                return null;
            }
            if (response.Error != null) {
                return null;
            }


            return await this.HandleTalvetorSignIn(response);
        }




        /// <summary>
        /// Discovery uses EndPoint when set, otherwise Authority; the code is exchanged with the
        /// same ClientId and RedirectUri, and the granted scope goes to
        /// CompleteWithAccessTokenAsync. Every failure, including an exception, is logged and
        /// yields null.
        /// </summary>
        private async Task<SigninResult> HandleTalvetorSignIn(AndroidTalvetorSignInResponse response) {
            SigninResult signinResult = null;

            HttpClient httpClient = HttpClientFactory.CreateClient();


            DiscoveryDocumentResponse? disco = null;
            TokenResponse? tokenResponse = null;

            try {
                // discover endpoints from metadata
                disco = await httpClient.GetDiscoveryDocumentAsync(options.EndPoint ?? options.Authority);

                if (disco.IsError) {
                    Logger.LogWarning(disco.Exception, "Error while discovering authentication endpoint: {Error}", disco.Error);
                    return null;
                }

                tokenResponse = await httpClient.RequestAuthorizationCodeTokenAsync(new AuthorizationCodeTokenRequest {
                    Address = disco.TokenEndpoint,
                    ClientId = options.ClientId,
                    Code = response.Code,
                    RedirectUri = RedirectUri,
                    CodeVerifier = this.signinRequest?.CodeVerifier,
                });

                if (tokenResponse.IsError) {

                    Logger.LogWarning(tokenResponse.Exception, "Error while calling authentication endpoint: {Error}", tokenResponse.Error);
                    Logger.LogWarning(tokenResponse.Raw);
                    return null;
                }

                signinResult = await CompleteWithAccessTokenAsync(httpClient, options, disco, tokenResponse, response.Scope);




            }
            catch (Exception ex) {
                Logger.LogError(ex, "Unexpected exception");
            }

            return signinResult;
        }



        /// <summary>
        /// Uses the same discovery step as sign-in; the refresh itself is done by
        /// CompleteWithRefreshTokenAsync with the stored result, and any failure or exception
        /// yields null.
        /// </summary>
        protected async override Task<SigninResult> SigninWithRefreshTokenAsync(SigninResult signinResult) {
            HttpClient httpClient = HttpClientFactory.CreateClient();

            try {
                // discover endpoints from metadata
                DiscoveryDocumentResponse? disco = await httpClient.GetDiscoveryDocumentAsync(options.EndPoint ?? options.Authority);

                if (disco.IsError) {
                    Logger.LogWarning(disco.Exception, "Error while discovering authentication endpoint: {Error}", disco.Error);
                    return null;
                }

                return await CompleteWithRefreshTokenAsync(httpClient, options, disco, signinResult) ;

            }
            catch (Exception ex) {
                Logger.LogError(ex, "Unexpected exception");
            }
            return null;

        }

        /// <summary>
        /// Opens the registration page, which has no state or redirect URI, and waits for
        /// NotifySignIn; the stored response is not examined and an empty SigninResult is returned.
        /// </summary>
        protected override async Task<SigninResult> SignupWithArgsAsync(SigninArguments args) {
            var platformService = ServiceProvider.GetRequiredService<IPlatformService>();
            var language = $"&language={platformService.PlatformLanguage.Substring(0, 2)}";

            var authUrl = $"{options.Authority}/access/register?client_id={Uri.EscapeDataString(options.ClientId)}{language}";

            var request = new AndroidTalvetorSignInRequest {
                Url = authUrl,
            };


            this.loginTcs = new TaskCompletionSource<bool>();

            MainThread.BeginInvokeOnMainThread(() => {
                this.signinRequest = request;
                activityAccessor.MainActivity.StartActivity(typeof(TalvetorAuthenticationActivity));
            });

            await this.loginTcs.Task;


            return new SigninResult() ;
        }
    }
}
