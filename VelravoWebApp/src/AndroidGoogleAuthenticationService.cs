/*
 * Signs the user in with Google Sign-In on Android and exchanges the returned ID token for tokens
 * from the app's own OAuth2 server. SigninWithArgsAsync builds a GoogleSignInClient once, signs
 * out of any earlier Google session, and launches the sign-in intent through the main activity.
 * The activity result goes to HandleGoogleSignin, which completes the TaskCompletionSource
 * returned to the caller. HandleGoogleSignin reads the account, fetches the discovery document,
 * requests tokens with the ID token and finishes through the base class. Refresh uses the base
 * class refresh helper, signout reuses or creates the same client, and signup runs the same flow
 * as signin.
 */
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.SignIn;
using IdentityModel.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Facebook;

namespace Velravo.WebApp
{
    public class AndroidGoogleAuthenticationService : OAuth2AuthenticationServiceBase, IAuthenticationService
    {
        private readonly AndroidGoogleAuthenticationServiceOptions options;
        /// <summary>
        /// Shared by signin and signout; whichever runs first creates it from the current activity.
        /// </summary>
        private GoogleSignInClient googleSignInClient;

        public override string AuthenticationMethod => "oauth2-google";

        public bool TrackingPermissionNeeded => false;

        public AndroidGoogleAuthenticationService(IServiceProvider serviceProvider, IHttpClientFactory httpClientFactory, IOptions<AndroidGoogleAuthenticationServiceOptions> options, ILogger<AndroidGoogleAuthenticationService> logger) : base(serviceProvider, httpClientFactory,logger)
        {
            this.options = options.Value ?? throw new ArgumentNullException(nameof(options));
        }

        protected override Task<SigninResult> SigninWithArgsAsync(SigninArguments args)
        {
            TaskCompletionSource<SigninResult> tcs = new TaskCompletionSource<SigninResult>();
            var activityAccessor = ServiceProvider.GetRequiredService<AndroidActivityAccessor>();

            if (this.googleSignInClient == null)
            {
                // RequestIdToken with the configured client ID makes the returned account carry an
                // ID token, which is later sent to the token server.
                GoogleSignInOptions gso = new GoogleSignInOptions.Builder(GoogleSignInOptions.DefaultSignIn)
               .RequestEmail()
               .RequestProfile()
               .RequestIdToken(this.options.GoogleOAuth2ClientId)
               .Build();

                this.googleSignInClient = GoogleSignIn.GetClient(activityAccessor.CurrentActivity, gso);
            }

            // Clears any Google account left from an earlier sign-in, blocking until that
            // finishes, before the intent is launched.
            GoogleSignOutAsync(googleSignInClient).Wait();

            var signInIntent = this.googleSignInClient.SignInIntent;
            activityAccessor.MainActivity.StartActivityForResult(signInIntent, new Action<Intent, Result>
                ((Intent data, Result resultCode) =>
                    {
                        // The scope sent to the token server is the caller's args.Scope when
                        // given, otherwise options.Scope.
                        HandleGoogleSignin(data, resultCode, args.Scope ?? this.options.Scope,tcs);
                    }
                )
            );

            return tcs.Task;
        }

        private async Task HandleGoogleSignin(Intent data, Result resultCode, string scope,  TaskCompletionSource<SigninResult> tcs)
        {
            SigninResult signinResult = null;

            // A cancelled activity yields AbortedByUser without contacting any server.
            if (resultCode == Result.Canceled)
                signinResult = new SigninResult {AbortedByUser=true };
            else
            { 
                var signin = await GoogleSignIn.GetSignedInAccountFromIntentAsync(data);
                // A null account leaves signinResult null, so the task completes with null.
                if (signin != null)
                {
                    HttpClient client = this.HttpClientFactory.CreateClient();
                    try
                    {
                        var disco = await client.GetDiscoveryDocumentAsync(this.options.EndPoint ?? this.options.Authority);

                        if (disco.IsError)
                        {
                            this.Logger.LogWarning(disco.Exception, "Error while discovering authentication endpoint: {Error}", disco.Error);
                            signinResult = SigninResult.Unreachable();
                        }
                        else
                        {
                            var tokenResponse = await client.RequestTokenAsync(new VelravoIdGoogleTokenRequest
                            {
                                Address = disco.TokenEndpoint,
                                ClientId = this.options.ClientId,
                                IdentityToken = signin.IdToken,
                                Scope = scope,
                            });

                            // A rejected token request is logged with its raw body and also leaves
                            // the result null.
                            if (tokenResponse.IsError)
                            {
                                this.Logger.LogWarning(tokenResponse.Exception, "Error while calling authentication endpoint: {Error}", tokenResponse.Error);
                                this.Logger.LogWarning(tokenResponse.Raw);
                            }
                            else
                            {
                                signinResult = await CompleteWithAccessTokenAsync(client, this.options, disco, tokenResponse,scope);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Logger.LogError(ex, "Unexpected exception");
                        signinResult = SigninResult.Unreachable();
                    }
                }
            }

            // Completes the task that SigninWithArgsAsync returned, using whichever result was
            // reached above.
            tcs.SetResult(signinResult);
        }

        protected override async Task<SigninResult> SigninWithRefreshTokenAsync(SigninResult signinResult)
        {
            var client = HttpClientFactory.CreateClient();

            try
            {
                var disco = await client.GetDiscoveryDocumentAsync(this.options.EndPoint ?? this.options.Authority);

                if (disco.IsError)
                {
                    Logger.LogWarning(disco.Exception, "Error while discovering authentication endpoint: {Error}", disco.Error);
                    // Discovery failure and exceptions return Unreachable built from the previous
                    // result instead of throwing.
                    return SigninResult.Unreachable(signinResult);
                }

                return await CompleteWithRefreshTokenAsync(client, this.options, disco, signinResult);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Unexpected exception");
                return SigninResult.Unreachable(signinResult);
            }
        }

        public override async Task SignoutAsync(SigninResult lastSigninResult)
        {
            if (lastSigninResult == null) throw new ArgumentNullException(nameof(lastSigninResult));

            // Signout can run before any signin on this instance, so the client is built here with
            // the same options.
            if (googleSignInClient == null)
            {
                GoogleSignInOptions gso = new GoogleSignInOptions.Builder(GoogleSignInOptions.DefaultSignIn)
                   .RequestEmail()
                   .RequestProfile()
                   .RequestIdToken(this.options.GoogleOAuth2ClientId)
                   .Build();

                var activityAccessor = ServiceProvider.GetRequiredService<AndroidActivityAccessor>();

                googleSignInClient = GoogleSignIn.GetClient(activityAccessor.CurrentActivity, gso);
            }
            await GoogleSignOutAsync(googleSignInClient);
        }

        /// <summary>
        /// Wraps the Play Services sign-out as an awaitable task, used by both signin and signout.
        /// </summary>
        private Task GoogleSignOutAsync(GoogleSignInClient googleSignInClient)
        {
            return googleSignInClient.SignOutAsync();
        }

        protected override Task<SigninResult> SignupWithArgsAsync(SigninArguments args)
        {
            return SigninWithArgsAsync(args);
        }
    }
}
