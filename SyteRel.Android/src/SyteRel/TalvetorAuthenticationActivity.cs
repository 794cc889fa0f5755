/*
 * OnCreate takes the sign-in service from the application's container and opens its authorize URL
 * in the browser. SingleTop launch mode lets the redirect reach this same instance through
 * OnNewIntent, which turns its query into the response. Complete reports once and finishes the
 * activity.
 */
using System.Web;
using Android.App;
using Android.Content;
using Android.OS;
using Microsoft.Extensions.DependencyInjection;

namespace SyteRel {
    /// <summary>
    /// Opens the sign-in page in the browser and hands what comes back on syterel://callback to the
    /// sign-in service; coming back without it counts as aborted by the user.
    /// </summary>
    [Activity(Label = "@string/app_name",
        Theme = "@style/AppTheme",
        LaunchMode = global::Android.Content.PM.LaunchMode.SingleTop,
        Exported = true)]
    public class TalvetorAuthenticationActivity : Activity {
        private AndroidTalvetorAuthenticationService authenticationService;
        private bool browserOpened;
        private bool completed;

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            authenticationService = ((MainApplication)Application).ServiceProvider.GetRequiredService<AndroidTalvetorAuthenticationService>();
            StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(authenticationService.GetAuthorizeUrl())));
        }

        protected override void OnNewIntent(Intent intent) {
            base.OnNewIntent(intent);

            // Keys absent from the query come through as null in the response.
            var query = HttpUtility.ParseQueryString(new System.Uri(intent.Data.ToString()).Query);
            Complete(new AndroidTalvetorSignInResponse {
                Code = query["code"],
                Scope = query["scope"],
                State = query["state"],
                Error = query["error"],
            });
        }

        /// <summary>
        /// The first OnResume, right after OnCreate, only marks the browser as opened. On a return
        /// with the callback, OnNewIntent runs before OnResume, so the real response wins and the
        /// completed flag drops the abort. Without the callback, that later OnResume reports
        /// AbortedByUser.
        /// </summary>
        protected override void OnResume() {
            base.OnResume();

            if (browserOpened) {
                Complete(new AndroidTalvetorSignInResponse { AbortedByUser = true });
            }
            browserOpened = true;
        }

        private void Complete(AndroidTalvetorSignInResponse response) {
            if (completed) {
                return;
            }
            completed = true;
            authenticationService.NotifySignIn(response);
            Finish();
        }
    }
}
