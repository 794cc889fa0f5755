/*
 * Defines the sign-in contract and a base for OAuth2 providers. The public calls on
 * OAuth2AuthenticationServiceBase forward to abstract methods that subclasses implement. Those
 * methods can finish through two helpers that take an HttpClient and a discovery document.
 * CompleteWithAccessTokenAsync reads the user's claims from the userinfo endpoint, and
 * CompleteWithRefreshTokenAsync redeems a refresh token first. From these helpers, null means the
 * sign-in failed and an Unreachable copy means the server could not be asked. Two TokenRequest
 * types carry custom grants for Google and Facebook tokens.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using IdentityModel.Client;
using Microsoft.Extensions.Logging;

namespace Velravo.WebApp
{
    public interface IAuthenticationService
    {
        string AuthenticationMethod { get; }
        bool TrackingPermissionNeeded { get; }
        Task<SigninResult> SigninAsync(SigninArguments args);
        Task<SigninResult> SignupAsync(SigninArguments args);
        Task<SigninResult> RefreshAsync(SigninResult lastSigninResult);
        Task SignoutAsync(SigninResult lastSigninResult);
    }

    public class SigninArguments
    {
        public string Method { get; set; }
        public string Scope { get; set; }
    }

    /// <summary>
    /// Tokens and user claims from one sign-in, plus flags for outcomes that brought no new token.
    /// </summary>
    public class SigninResult
    {
        public string Method { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string IdentityToken { get; set; }
        public string Scope { get; set; }
        public DateTimeOffset ExpiresAt { get; set; }
        public string UserId { get; set; }
        public string Email { get; set; }
        public string FullName { get; set; }
        public bool AbortedByUser { get; set; }
        public bool IsUnreachable { get; set; }

        /// <summary>
        /// True from the expiry instant on, so a result whose ExpiresAt equals now already counts
        /// as expired.
        /// </summary>
        public bool IsExpired => ExpiresAt <= DateTimeOffset.UtcNow;

        /// <summary>
        /// Checks only that an access token is present, not whether it has expired.
        /// </summary>
        public bool IsValid() => !string.IsNullOrEmpty(AccessToken);

        // The server could not be reached: the last result (if any) is kept, marked unreachable.
        public static SigninResult Unreachable(SigninResult lastSigninResult = null)
        {
            // MemberwiseClone is a shallow copy, so the caller's last result stays unflagged while
            // the copy keeps its tokens and claims.
            var result = (SigninResult)(lastSigninResult?.MemberwiseClone() ?? new SigninResult());
            result.IsUnreachable = true;
            return result;
        }
    }

    public class OAuth2AuthenticationServiceOptions
    {
        public string Authority { get; set; }
        public string EndPoint { get; set; }
        public string ClientId { get; set; }
        public string Scope { get; set; }

        /// <summary>
        /// Only Authority is checked; the method is virtual so derived options can check more.
        /// </summary>
        public virtual void Validate()
        {
            if (Authority == null) throw new NotSupportedException($"{nameof(Authority)} should not be null");
        }
    }

    public abstract class OAuth2AuthenticationServiceBase
    {
        protected OAuth2AuthenticationServiceBase(IServiceProvider serviceProvider, IHttpClientFactory httpClientFactory, ILogger logger)
        {
            ServiceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
            HttpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        protected IServiceProvider ServiceProvider { get; }
        protected IHttpClientFactory HttpClientFactory { get; }
        protected ILogger Logger { get; }

        public abstract string AuthenticationMethod { get; }

        /// <summary>
        /// The public methods only forward to the protected abstract ones, which providers
        /// implement.
        /// </summary>
        public Task<SigninResult> SigninAsync(SigninArguments args) => SigninWithArgsAsync(args);

        public Task<SigninResult> SignupAsync(SigninArguments args) => SignupWithArgsAsync(args);

        public Task<SigninResult> RefreshAsync(SigninResult lastSigninResult) => SigninWithRefreshTokenAsync(lastSigninResult);

        /// <summary>
        /// By default sign-out has nothing to do on the server and completes at once.
        /// </summary>
        public virtual Task SignoutAsync(SigninResult lastSigninResult) => Task.CompletedTask;

        protected abstract Task<SigninResult> SigninWithArgsAsync(SigninArguments args);
        protected abstract Task<SigninResult> SignupWithArgsAsync(SigninArguments args);
        protected abstract Task<SigninResult> SigninWithRefreshTokenAsync(SigninResult signinResult);

        // Keeps the tokens and reads the user (sub, email, name) from the userinfo endpoint; null when that fails.
        protected async Task<SigninResult> CompleteWithAccessTokenAsync(HttpClient client, OAuth2AuthenticationServiceOptions options, DiscoveryDocumentResponse disco, TokenResponse tokenResponse, string scope)
        {
            // Sends the new access token as the bearer token to the userinfo endpoint named in the
            // discovery document.
            var userInfo = await client.GetUserInfoAsync(new UserInfoRequest
            {
                Address = disco.UserInfoEndpoint,
                Token = tokenResponse.AccessToken,
            });

            // A token whose user info can't be read counts as a failed sign-in, even though the
            // token request succeeded.
            if (userInfo.IsError)
            {
                Logger.LogWarning(userInfo.Exception, "Error while reading user info: {Error}", userInfo.Error);
                return null;
            }

            // ExpiresIn counts seconds from now: 3600 gives an ExpiresAt one hour ahead, and 0
            // gives a result that is expired at once. Missing sub, email or name claims leave
            // those fields null, and the scope falls back to the requested one when the response
            // has none.
            return new SigninResult
            {
                Method = AuthenticationMethod,
                AccessToken = tokenResponse.AccessToken,
                RefreshToken = tokenResponse.RefreshToken,
                IdentityToken = tokenResponse.IdentityToken,
                Scope = tokenResponse.Scope ?? scope,
                ExpiresAt = DateTimeOffset.UtcNow.AddSeconds(tokenResponse.ExpiresIn),
                UserId = userInfo.Claims.FirstOrDefault(c => c.Type == "sub")?.Value,
                Email = userInfo.Claims.FirstOrDefault(c => c.Type == "email")?.Value,
                FullName = userInfo.Claims.FirstOrDefault(c => c.Type == "name")?.Value,
            };
        }

        // Null when the server refuses the refresh token; unreachable (keeping the last result) when it can't be asked.
        protected async Task<SigninResult> CompleteWithRefreshTokenAsync(HttpClient client, OAuth2AuthenticationServiceOptions options, DiscoveryDocumentResponse disco, SigninResult signinResult)
        {
            // Sends the client id from options with the stored refresh token to the token
            // endpoint.
            var tokenResponse = await client.RequestRefreshTokenAsync(new RefreshTokenRequest
            {
                Address = disco.TokenEndpoint,
                ClientId = options.ClientId,
                RefreshToken = signinResult.RefreshToken,
            });

            if (tokenResponse.IsError)
            {
                Logger.LogWarning(tokenResponse.Exception, "Error while refreshing the token: {Error}", tokenResponse.Error);
                // A protocol error means the server answered with an OAuth error such as a
                // rejected token, so null signals that a new sign-in is needed. HTTP or transport
                // errors return an Unreachable copy, so the caller keeps the old tokens.
                return tokenResponse.ErrorType == ResponseErrorType.Protocol ? null : SigninResult.Unreachable(signinResult);
            }

            var result = await CompleteWithAccessTokenAsync(client, options, disco, tokenResponse, signinResult.Scope);
            // A refresh response may carry no new refresh token; the old one is then kept, so the
            // next refresh still has one.
            if (result != null && result.RefreshToken == null)
            {
                result.RefreshToken = signinResult.RefreshToken;
            }
            return result;
        }
    }

    // Exchanges a Google id token for the service's tokens (grant_type google_id_token, id_token, scope).
    public class VelravoIdGoogleTokenRequest : TokenRequest
    {
        public VelravoIdGoogleTokenRequest()
        {
            // Custom grant type that the token endpoint has to recognise.
            GrantType = "google_id_token";
        }

        public string IdentityToken
        {
            // Returns null when the parameter was never set.
            get => Parameters.FirstOrDefault(p => p.Key == "id_token").Value;
            // AddRequired makes id_token mandatory, while Scope below uses AddOptional and is left
            // out when empty.
            set => Parameters.AddRequired("id_token", value);
        }

        public string Scope
        {
            get => Parameters.FirstOrDefault(p => p.Key == "scope").Value;
            set => Parameters.AddOptional("scope", value);
        }
    }

    // Exchanges a Facebook access token for the service's tokens (grant_type facebook_access_token, access_token, scope).
    public class VelravoIdFacebookTokenRequest : TokenRequest
    {
        public VelravoIdFacebookTokenRequest()
        {
            GrantType = "facebook_access_token";
        }

        public string AccessToken
        {
            get => Parameters.FirstOrDefault(p => p.Key == "access_token").Value;
            // Same pattern as the Google request, with the token sent as access_token.
            set => Parameters.AddRequired("access_token", value);
        }

        public string Scope
        {
            get => Parameters.FirstOrDefault(p => p.Key == "scope").Value;
            set => Parameters.AddOptional("scope", value);
        }
    }
}
