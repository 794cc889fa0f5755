/*
 * Settings for Facebook sign-in; Validate requires FacebookOAuth2Scope, the space-separated string
 * split into Facebook read permissions at login.
 */
using System;

namespace Velravo.WebApp
{
    public class AndroidFacebookAuthenticationServiceOptions : OAuth2AuthenticationServiceOptions
    {
        public string FacebookOAuth2Scope { get; set; }
        public override void Validate()
        {
            if (FacebookOAuth2Scope == null) throw new NotSupportedException($"{nameof(FacebookOAuth2Scope)} should not be null");
        }
    }
}
