/*
 * Settings for Google sign-in. Validate requires GoogleOAuth2ClientId, which requests the Google
 * ID token, and Scope, the fallback scope sent to the token server.
 */
using Android.Gms.Auth.Api.SignIn;
using System;

namespace Velravo.WebApp
{
    public class AndroidGoogleAuthenticationServiceOptions : OAuth2AuthenticationServiceOptions
    {
        public string GoogleOAuth2ClientId { get; set; }
        public override void Validate()
        {
            if (GoogleOAuth2ClientId == null) throw new NotSupportedException($"{nameof(GoogleOAuth2ClientId)} should not be null");
            if (Scope == null) throw new NotSupportedException($"{nameof(Scope)} should not be null");
        }
    }
}
