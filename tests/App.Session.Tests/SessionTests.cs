/*
 * Drives the authentication, platform, link, qrcode and webapp-platform handlers through the
 * shared AppHarness. It checks their effects on the Android side: services resolved from the
 * application's ServiceProvider, the configuration table in the app's SQLite file, the URLs
 * recorded in AndroidHost.BrowsedUrls, and the main activity. Most session tests sign in first
 * with Login, then read the state of GrpcService or AuthenticationService. RootBackLast orders the
 * test that finishes the activity after all the others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Android.App;
using Android.Content.PM;
using App.Tests;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using SyteRel.WebApp;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace App.Session.Tests
{
    // The session and platform jobs, each through the page of the started app; the back button at the root ends the activity, so it goes last.
    [TestCaseOrderer("App.Session.Tests.RootBackLast", "App.Session.Tests")]
    public class SessionTests
    {
        private readonly AppHarness app = AppHarness.Shared;

        /// <summary>
        /// Resolves services from the running application's own provider, so the tests see the same
        /// GrpcService and AuthenticationService instances the handlers use.
        /// </summary>
        private static IServiceProvider Services => ((Velravo.WebApp.MainApplication)Application.Context).ServiceProvider;

        /// <summary>
        /// Read anew on each use, because relaunching the app replaces the main activity.
        /// </summary>
        private static Velravo.WebApp.MainActivity MainActivity => Velravo.WebApp.MainApplication.Current.MainActivity;

        private JsonElement Login(string method) => app.Ask("authentication-handler", "login", new { method }).GetProperty("payload");

        /// <summary>
        /// Polls every 50 ms for up to 15 seconds; "what" becomes the failure message.
        /// </summary>
        private static void Eventually(Func<bool> condition, string what)
        {
            var end = DateTime.UtcNow.AddSeconds(15);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, what);
                Thread.Sleep(50);
            }
        }

        private static string StoredUserId()
        {
            // The connection is opened read-only and without pooling, so the test never writes to
            // the app's database, and disposing the connection releases the file.
            using var db = new SqliteConnection("Data Source=" + Path.Combine(Application.Context.FilesDir.AbsolutePath, "syterel.db") + ";Mode=ReadOnly;Pooling=False");
            db.Open();
            using var command = db.CreateCommand();
            command.CommandText = "SELECT user_id FROM configuration";
            // When there is no row, or user_id is NULL, the cast gives null; the logout test
            // relies on this.
            return command.ExecuteScalar() as string;
        }

        [Theory]
        [InlineData("oauth2-talvetor")]
        [InlineData("oauth2-google")]
        [InlineData("oauth2-facebook")]
        public void LoginSignsTheUserInOpensTheChannelAndStoresTheUser(string method)
        {
            // Each provider method must sign in as the harness's user.
            var result = Login(method);

            Assert.True(result.GetProperty("isAuthenticated").GetBoolean());
            Assert.Equal(app.User.Email, result.GetProperty("username").GetString());
            Assert.Equal(app.User.Name, result.GetProperty("fullname").GetString());
            Assert.True(Services.GetRequiredService<GrpcService>().IsNotificationChannelOpen);
            // The user id is written to the database after the reply, so the test polls for it.
            Eventually(() => StoredUserId() == app.User.Id, "the user id is stored");
        }

        [Theory]
        [InlineData("oauth2-unknown")]
        public void LoginWithAMethodNoProviderHasSignsNobodyIn(string method)
        {
            // A method with no provider behind it is answered signed out.
            Assert.False(Login(method).GetProperty("isAuthenticated").GetBoolean());
        }

        [Theory]
        [InlineData("login")]
        [InlineData("register")]
        public void ANotJsonPayloadIsAnsweredSignedOut(string action)
        {
            // A payload that is not JSON is answered signed out for both login and register.
            Assert.False(app.Ask("authentication-handler", action, "not json").GetProperty("payload").GetProperty("isAuthenticated").GetBoolean());
        }

        [Fact]
        public void LoginCancelledInTheProviderScreenSignsNobodyIn()
        {
            var url = AndroidHost.SignInTokenUrl;
            // Clearing SignInTokenUrl makes the provider screen return without a token, which is
            // how a cancelled login is simulated. The finally block restores it so later tests can
            // sign in again.
            AndroidHost.SignInTokenUrl = null;
            try
            {
                Assert.False(Login("oauth2-google").GetProperty("isAuthenticated").GetBoolean());
            }
            finally
            {
                AndroidHost.SignInTokenUrl = url;
            }
        }

        [Fact]
        public void RegisterOpensTheRegisterPageAndLeavesTheSignInToLogin()
        {
            var result = app.Ask("authentication-handler", "register", new { method = "oauth2-talvetor" }).GetProperty("payload");

            Assert.False(result.GetProperty("isAuthenticated").GetBoolean());
            // Register only opens the register page in the browser; the URL carries the client_id
            // and a language.
            Assert.Contains(AndroidHost.BrowsedUrls, u => u.StartsWith(app.Cloud.Authority + "/access/register?client_id=syterel&language="));
        }

        [Fact]
        public async System.Threading.Tasks.Task LoadRefreshesAnExpiredTokenAndAnswersSignedOutWhenTheRefreshIsRefused()
        {
            Assert.True(Login("oauth2-talvetor").GetProperty("isAuthenticated").GetBoolean());
            var authentication = Services.GetRequiredService<AuthenticationService>();
            var expired = await authentication.LoadAuthentication(CancellationToken.None);
            // The loaded authentication is made to expire a minute ago.
            expired.ExpiresAt = DateTimeOffset.UtcNow.AddMinutes(-1);

            // load must then refresh it and still answer signed in.
            var result = app.Ask("authentication-handler", "load").GetProperty("payload");

            Assert.True(result.GetProperty("isAuthenticated").GetBoolean());
            Assert.Equal(app.User.Email, result.GetProperty("username").GetString());
            var refreshed = await authentication.LoadAuthentication(CancellationToken.None);
            // The refresh must yield a different access token that is not expired.
            Assert.NotEqual(expired.AccessToken, refreshed.AccessToken);
            Assert.False(refreshed.IsExpired);

            refreshed.ExpiresAt = DateTimeOffset.UtcNow.AddMinutes(-1);
            // With an expired token and a refresh token that was never issued, the refresh is
            // refused, and load answers signed out.
            refreshed.RefreshToken = "not-issued";
            Assert.False(app.Ask("authentication-handler", "load").GetProperty("payload").GetProperty("isAuthenticated").GetBoolean());
        }

        [Fact]
        public void LogoutClearsTheStoreAndClosesTheChannel()
        {
            Assert.True(Login("oauth2-talvetor").GetProperty("isAuthenticated").GetBoolean());
            Eventually(() => StoredUserId() == app.User.Id, "the user id is stored");

            Assert.False(app.Ask("authentication-handler", "logout").GetProperty("payload").GetProperty("isAuthenticated").GetBoolean());

            // Logout clears user_id at once; the notification channel closes afterwards, hence the
            // polling.
            Assert.Null(StoredUserId());
            Eventually(() => !Services.GetRequiredService<GrpcService>().IsNotificationChannelOpen, "the channel is closed");
            Assert.False(app.Ask("authentication-handler", "load").GetProperty("payload").GetProperty("isAuthenticated").GetBoolean());
            // With nobody signed in, the notification channel cannot be opened.
            Assert.False(app.Ask("platform-handler", "open-notification-channel").GetProperty("payload").GetProperty("success").GetBoolean());
        }

        [Fact]
        public void DeleteOpensTheAccountPageWithALoginToken()
        {
            Assert.True(Login("oauth2-talvetor").GetProperty("isAuthenticated").GetBoolean());

            app.Post("authentication-handler", "delete");

            // The URL must be followed by a token; the length check rules out an empty one.
            var page = app.Cloud.Authority + "/_api/v1/auth/sign-in-with-token?token=";
            Eventually(() => AndroidHost.BrowsedUrls.Any(u => u.StartsWith(page) && u.Length > page.Length), "the account page is opened");
        }

        [Fact]
        public async System.Threading.Tasks.Task OpenNotificationChannelOpensTheStreamForTheSignedInUser()
        {
            Assert.True(Login("oauth2-talvetor").GetProperty("isAuthenticated").GetBoolean());
            var grpc = Services.GetRequiredService<GrpcService>();
            // The channel is closed first, so the open tested here is the one done by
            // open-notification-channel.
            await grpc.CloseNotificationChannelIfNeeded(CancellationToken.None);

            var reply = app.Ask("platform-handler", "open-notification-channel");

            Assert.Equal("Response", reply.GetProperty("action").GetString());
            Assert.True(reply.GetProperty("payload").GetProperty("success").GetBoolean());
            Assert.True(grpc.IsNotificationChannelOpen);
        }

        [Fact]
        public void PlatformCheckAsksTheCloud()
        {
            var reply = app.Ask("platform-handler", "platform-check");

            Assert.Equal("Response", reply.GetProperty("action").GetString());
            // Both values must be 0 in the cloud's answer.
            Assert.Equal(0, reply.GetProperty("payload").GetProperty("requestResult").GetInt32());
            Assert.Equal(0, reply.GetProperty("payload").GetProperty("failReason").GetInt32());
        }

        [Fact]
        public void RotateTurnsTheMainActivityAndRefusesAnUnknownMode()
        {
            app.Post("platform-handler", "rotate", new { orientation = "landscape" });
            Eventually(() => MainActivity.RequestedOrientation == ScreenOrientation.Landscape, "the activity turns to landscape");
            app.Post("platform-handler", "rotate", new { orientation = "portrait" });
            Eventually(() => MainActivity.RequestedOrientation == ScreenOrientation.Portrait, "the activity turns to portrait");

            // An unknown orientation is answered with Error and leaves the portrait orientation
            // set just before in place.
            var reply = app.Ask("platform-handler", "rotate", new { orientation = "sideways" });

            Assert.Equal("Error", reply.GetProperty("action").GetString());
            Assert.Equal(ScreenOrientation.Portrait, MainActivity.RequestedOrientation);
        }

        [Fact]
        public void LinkOpenShowsTheUrlInTheBrowser()
        {
            // The random query makes the URL unique, so only this test's open can match it.
            var url = app.Cloud.Authority + "/.well-known/openid-configuration?link=" + Guid.NewGuid().ToString("N");

            app.Post("link-handler", "open", new { url });

            Eventually(() => AndroidHost.BrowsedUrls.Contains(url), "the browser opens the link");
        }

        [Fact]
        public void ReadAnswersTheCodeTheCameraSees()
        {
            AndroidHost.CameraImagePath = Path.Combine(AppContext.BaseDirectory, "actuator-qr.png");

            var result = app.Ask("qrcode-handler", "read").GetProperty("payload");

            Assert.True(result.GetProperty("isSuccess").GetBoolean());
            // The expected text is the code printed in the image file in the test's base
            // directory.
            Assert.Equal("1321-8-230-S000 A4:C1:38:5E:21:0F", result.GetProperty("qrCode").GetString());
        }

        [Fact]
        public void ReadWifiAnswersTheNetworkOfAWifiCodeAndFailsOnAnyOther()
        {
            AndroidHost.CameraImagePath = Path.Combine(AppContext.BaseDirectory, "camera.png");

            var result = app.Ask("qrcode-handler", "read-wifi").GetProperty("payload");

            Assert.True(result.GetProperty("isSuccess").GetBoolean());
            Assert.Equal("Home Net", result.GetProperty("ssid").GetString());
            // The semicolon and space in the password must survive parsing.
            Assert.Equal("pa;ss word", result.GetProperty("password").GetString());
            Assert.Equal("WPA", result.GetProperty("security").GetString());

            AndroidHost.CameraImagePath = Path.Combine(AppContext.BaseDirectory, "actuator-qr.png");
            // An image holding a code that is not a Wi-Fi code makes read-wifi fail.
            Assert.False(app.Ask("qrcode-handler", "read-wifi").GetProperty("payload").GetProperty("isSuccess").GetBoolean());
        }

        [Fact]
        public void SetNavigationHidesTheSplashAndTheBackButtonPopsAPageOrEndsTheActivityAtTheRoot()
        {
            app.Post("webapp-platform-handler", "set-navigation", new { isRoot = false });
            // The view lookup runs through AndroidHost.Run; the splash view is gone once
            // navigation is set.
            Eventually(() => AndroidHost.Run(() => MainActivity.FindViewById(SyteRel.Resource.Id.splash)) == null, "the splash is gone");

            AndroidHost.Run(() => { MainActivity.OnBackPressed(); return 0; });
            // When the page is not at its root, back stays in the activity.
            Assert.False(MainActivity.IsFinishing);

            app.Post("webapp-platform-handler", "set-navigation", new { isRoot = true });
            // The set-navigation post may not be applied yet, so back is pressed again on each
            // poll until the activity finishes.
            Eventually(() => AndroidHost.Run(() => { MainActivity.OnBackPressed(); return MainActivity.IsFinishing; }), "the back button ends the activity");

            // Launched again, the app's main activity is the new one.
            var ended = MainActivity;
            // Starting the activity again replaces the finished one as the main activity.
            AndroidHost.Run(() => { Application.Context.StartActivity(typeof(SyteRel.MainActivity)); return 0; });
            Eventually(() => MainActivity != ended, "the new activity is the main activity");
        }
    }

    public class RootBackLast : ITestCaseOrderer
    {
        /// <summary>
        /// OrderBy on a bool puts false before true and keeps the order of equal keys, so the
        /// root-back test runs last and the rest keep their order.
        /// </summary>
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase =>
            testCases.OrderBy(c => c.TestMethod.Method.Name == nameof(SessionTests.SetNavigationHidesTheSplashAndTheBackButtonPopsAPageOrEndsTheActivityAtTheRoot));
    }
}
