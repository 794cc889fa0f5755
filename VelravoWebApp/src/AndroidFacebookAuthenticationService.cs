/*
 * Signs the user in through the Facebook SDK login and exchanges the Facebook access token for
 * tokens from the app's own OAuth2 server. SigninWithArgsAsync creates a callback manager once and
 * routes the main activity's activity results into it. It then registers a FacebookCallback
 * holding a TaskCompletionSource and starts the login; the returned task completes only when that
 * callback fires. On success the callback fetches the discovery document, posts a token request to
 * its token endpoint and finishes through the base class. Refresh uses the discovery document and
 * the base class refresh helper, and signup runs the same flow as signin.
 */
using Android.Content;
using IdentityModel.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;

namespace Velravo.WebApp
{
    public class AndroidFacebookAuthenticationService : OAuth2AuthenticationServiceBase, IAuthenticationService

    {
        private readonly AndroidFacebookAuthenticationServiceOptions options;
        /// <summary>
        /// Created on the first signin and kept, so the activity-result hook on the main activity
        /// is added only once.
        /// </summary>
        private ICallbackManager callbackManager;

        public override string AuthenticationMethod => "oauth2-facebook";

        public bool TrackingPermissionNeeded => false;

        public AndroidFacebookAuthenticationService(IServiceProvider serviceProvider, IHttpClientFactory httpClientFactory, IOptions<AndroidFacebookAuthenticationServiceOptions> options, ILogger<AndroidFacebookAuthenticationService> logger) : base(serviceProvider, httpClientFactory, logger)
        {
            this.options = options.Value ?? throw new ArgumentNullException(nameof(options));
        }

        protected override Task<SigninResult> SigninWithArgsAsync(SigninArguments args)
        {
            TaskCompletionSource<SigninResult> tcs = new TaskCompletionSource<SigninResult>();
            var activityAccessor = ServiceProvider.GetRequiredService<AndroidActivityAccessor>();

            if (this.callbackManager == null)
            {
                this.callbackManager = CallbackManagerFactory.Create();
                // Forwards results of the login activity to the SDK, which then invokes the
                // registered FacebookCallback.
                activityAccessor.MainActivity.AddOnActivityResultCallback((requestCode,resultCode,data) => this.callbackManager.OnActivityResult(requestCode, (int)resultCode, data));
            }

            string scope = this.options.FacebookOAuth2Scope;

            // A new callback is registered on each signin, so the SDK result completes the task
            // created for this call.
            Xamarin.Facebook.Login.LoginManager.Instance.RegisterCallback(this.callbackManager, new FacebookCallback(this,scope,tcs));
            // The configured scope is space separated, so "email public_profile" becomes two read
            // permissions. Validate rejects a null FacebookOAuth2Scope, which would fail at this
            // split.
            Xamarin.Facebook.Login.LoginManager.Instance.LogInWithReadPermissions(activityAccessor.CurrentActivity, scope.Split(' '));

            return tcs.Task;
        }

        protected override async Task<SigninResult> SigninWithRefreshTokenAsync(SigninResult signinResult)
        {
            var client = this.HttpClientFactory.CreateClient();

            try
            {
                // EndPoint, when set, takes precedence over Authority as the discovery address.
                var disco = await client.GetDiscoveryDocumentAsync(this.options.EndPoint ?? this.options.Authority);

                if (disco.IsError)
                {
                    this.Logger.LogWarning(disco.Exception, "Error while discovering authentication endpoint: {Error}", disco.Error);
                    // Discovery failure and any exception both yield Unreachable built from the
                    // previous result instead of throwing.
                    return SigninResult.Unreachable(signinResult);
                }

                return await CompleteWithRefreshTokenAsync(client, this.options, disco, signinResult);
            }
            catch (Exception ex)
            {
                this.Logger.LogError(ex, "Unexpected exception");
                return SigninResult.Unreachable(signinResult);
            }
        }

        protected override Task<SigninResult> SignupWithArgsAsync(SigninArguments args)
        {
            return SigninWithArgsAsync(args);
        }

        /// <summary>
        /// Bridges the Java SDK callbacks to the task: cancel gives AbortedByUser, an error gives
        /// null, and success gives the exchanged token result.
        /// </summary>
        private class FacebookCallback : Java.Lang.Object, IFacebookCallback
        {
            private readonly AndroidFacebookAuthenticationService service;
            private readonly TaskCompletionSource<SigninResult> tcs;
            private readonly string scope;

            public FacebookCallback(AndroidFacebookAuthenticationService service, string scope, TaskCompletionSource<SigninResult> tcs)
            {
                this.service = service;
                this.scope = scope;
                this.tcs = tcs;
            }

            public void OnCancel()
            {
                this.service.Logger.LogDebug("ACCESS - Facebook CANCEL");
                this.tcs.TrySetResult(new SigninResult { AbortedByUser = true });
            }

            public void OnError(FacebookException error)
            {
                this.service.Logger.LogDebug(error, "ACCESS - Facebook CANCEL: " + error.Message);
                this.tcs.TrySetResult(null);
            }

            /// <summary>
            /// This is async void because the Java interface method returns void; exceptions in the
            /// exchange are caught so the task still gets a result.
            /// </summary>
            public async void OnSuccess(Java.Lang.Object obj)
            {
                SigninResult signinResult = null;

                var token = ((LoginResult)obj).AccessToken.Token;

                HttpClient client = this.service.HttpClientFactory.CreateClient();

                try
                {
                    var disco = await client.GetDiscoveryDocumentAsync(this.service.options.EndPoint ?? this.service.options.Authority);

                    if (disco.IsError)
                    {
                        this.service.Logger.LogWarning(disco.Exception, "Error while discovering authentication endpoint: {Error}", disco.Error);
                        signinResult = SigninResult.Unreachable();
                    }
                    else
                    {
                        var tokenResponse = await client.RequestTokenAsync(new VelravoIdFacebookTokenRequest
                        {
                            Address = disco.TokenEndpoint,
                            ClientId = this.service.options.ClientId,
                            AccessToken = token,
                            Scope = this.service.options.Scope,
                        });

                        // A rejected token request is logged with its raw body and leaves
                        // signinResult null, so the task completes with null.
                        if (tokenResponse.IsError)
                        {
                            this.service.Logger.LogWarning(tokenResponse.Exception, "Error while calling authentication endpoint: {Error}", tokenResponse.Error);
                            this.service.Logger.LogWarning(tokenResponse.Raw);
                        }
                        else
                        {
                            // this.scope is the Facebook permission string captured at login, not
                            // the options.Scope sent in the token request.
                            signinResult = await this.service.CompleteWithAccessTokenAsync(client, this.service.options, disco, tokenResponse, this.scope);
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.service.Logger.LogError(ex, "Unexpected exception");
                    signinResult = SigninResult.Unreachable();
                }

                this.tcs.SetResult(signinResult);
            }
        }
    }
}
