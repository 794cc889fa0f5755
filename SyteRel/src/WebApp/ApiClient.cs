/*
 * Supplies subclasses with an access token: GetToken asks the shared AuthenticationService to
 * refresh authentication and returns the token it reports.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Velravo.WebApp;

namespace SyteRel.WebApp
{
    /// <summary>
    /// Base class for API clients that require authentication
    /// </summary>
    public abstract class ApiClient
    {
        private readonly AuthenticationService authenticationService;

        public ApiClient(AuthenticationService authenticationService)
        {
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        protected async Task<string> GetToken(CancellationToken cancellationToken)
        {
            // Every call goes through the refresh method, so subclasses keep no token of their
            // own.
            var authInfo = await authenticationService.RefreshAuthenitcationAsync(cancellationToken);
            return authInfo.AccessToken;
        }
    }
}
