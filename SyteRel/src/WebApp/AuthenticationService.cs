// Signs in through the provider that the method names, keeps the result in the secrets store and refreshes it once expired.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Velravo.WebApp;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    /// <summary>
    /// Holds one current sign-in result, cached in current and stored as JSON under
    /// SigninResultKey. Providers are matched by AuthenticationMethod, and the result keeps the
    /// method that made it, so refresh and sign-out go back to the same provider.
    /// </summary>
    public class AuthenticationService
    {
        private const string SigninResultKey = "signin-result";

        private readonly IEnumerable<IAuthenticationService> providers;
        private readonly ISecretsStore secretsStore;
        private readonly ILogger<AuthenticationService> logger;
        /// <summary>
        /// Only refresh takes this gate. Of two concurrent refreshes of an expired result, the
        /// second waits, then finds the saved fresh result unexpired and skips the provider.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        private SigninResult current;

        public AuthenticationService(IEnumerable<IAuthenticationService> providers, ISecretsStore secretsStore, ILogger<AuthenticationService> logger)
        {
            this.providers = providers ?? throw new ArgumentNullException(nameof(providers));
            this.secretsStore = secretsStore ?? throw new ArgumentNullException(nameof(secretsStore));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        // An unknown method signs nobody in (null).
        public async Task<SigninResult> SigninAsync(SigninArguments args, CancellationToken cancellationToken)
        {
            // The cancellation token is not passed on to the provider.
            var provider = FindProvider(args.Method);
            return provider == null ? null : await Save(await provider.SigninAsync(args), args.Method);
        }

        public async Task<SigninResult> SignupAsync(SigninArguments args, CancellationToken cancellationToken)
        {
            var provider = FindProvider(args.Method);
            return provider == null ? null : await Save(await provider.SignupAsync(args), args.Method);
        }

        /// <summary>
        /// The store is read lazily. An empty value, as written by SignoutAsync, leaves current
        /// null, so the store is read again on the next call.
        /// </summary>
        public async Task<SigninResult> LoadAuthentication(CancellationToken cancellationToken)
        {
            if (current == null)
            {
                var stored = await secretsStore.GetAsync(SigninResultKey);
                current = string.IsNullOrEmpty(stored) ? null : JsonSerializer.Deserialize<SigninResult>(stored);
            }
            return current;
        }

        public async Task<SigninResult> RefreshAuthenitcationAsync(CancellationToken cancellationToken)
        {
            await semaphore.WaitAsync(cancellationToken);
            try
            {
                var result = await LoadAuthentication(cancellationToken);
                // A missing or unexpired result is returned as is.
                if (result == null || !result.IsExpired)
                {
                    return result;
                }

                logger.LogDebug("Refreshing the expired authentication of method {Method}.", result.Method);
                var refreshed = await GetProvider(result.Method).RefreshAsync(result);
                // A null or unreachable refresh is returned without saving, so the old expired
                // result stays stored and a later refresh tries again.
                return refreshed == null || refreshed.IsUnreachable ? refreshed : await Save(refreshed, result.Method);
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// An unknown stored method throws NotSupportedException from GetProvider before anything
        /// is cleared.
        /// </summary>
        public async Task SignoutAsync(CancellationToken cancellationToken)
        {
            var result = await LoadAuthentication(cancellationToken);
            if (result != null)
            {
                await GetProvider(result.Method).SignoutAsync(result);
            }
            current = null;
            // An empty string is written rather than a deletion, and LoadAuthentication reads it
            // as signed out.
            await secretsStore.SetAsync(SigninResultKey, string.Empty);
        }

        private IAuthenticationService GetProvider(string method)
        {
            // Unlike FindProvider, an unknown method here throws, because refresh and sign-out
            // need a provider to continue.
            return FindProvider(method) ?? throw new NotSupportedException($"Authentication method {method} not supported");
        }

        private IAuthenticationService FindProvider(string method)
        {
            // With several providers for one method, the first registered wins.
            var provider = providers.FirstOrDefault(p => p.AuthenticationMethod == method);
            if (provider == null)
            {
                logger.LogWarning("Authentication method {Method} not supported", method);
            }
            return provider;
        }

        private async Task<SigninResult> Save(SigninResult result, string method)
        {
            // Only valid results become current and are stored; a null or invalid one is still
            // returned so the caller sees the failure.
            if (result?.IsValid() == true)
            {
                // A method already set by the provider is kept, and the requested method fills it
                // only when it is null.
                result.Method ??= method;
                current = result;
                await secretsStore.SetAsync(SigninResultKey, JsonSerializer.Serialize(result));
            }
            return result;
        }
    }
}
