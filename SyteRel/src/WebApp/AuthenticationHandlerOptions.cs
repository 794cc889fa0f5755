/*
 * Adds nothing to the OAuth2 service options; AuthenticationHandler reads Authority from it.
 */
using Velravo.WebApp;

namespace SyteRel.WebApp
{
    public class AuthenticationHandlerOptions : OAuth2AuthenticationServiceOptions
    { }
}
