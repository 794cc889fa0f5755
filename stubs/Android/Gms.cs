// Stand-in for the Android host (no Android workload or emulator here): Google Play Services sign-in, availability and vision.
// Sign-in answers with a token fetched from AndroidHost.SignInTokenUrl; the camera and barcode detector are in Camera.cs.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;

namespace Android.Gms.Auth.Api.SignIn
{
    /// <summary>
    /// The builder drops every sign-in option, so asking for email, profile or an ID token for a
    /// server client has no effect on the token that comes back.
    /// </summary>
    public sealed class GoogleSignInOptions : Java.Lang.Object
    {
        public static GoogleSignInOptions DefaultSignIn { get; } = new GoogleSignInOptions();

        public sealed class Builder : Java.Lang.Object
        {
            public Builder(GoogleSignInOptions options) { }
            public Builder RequestEmail() => this;
            public Builder RequestProfile() => this;
            public Builder RequestIdToken(string serverClientId) => this;
            public GoogleSignInOptions Build() => new GoogleSignInOptions();
        }
    }

    public sealed class GoogleSignInAccount : Java.Lang.Object
    {
        public string IdToken { get; internal set; }
    }

    public sealed class GoogleSignInClient : Java.Lang.Object
    {
        internal Activity Activity { get; set; }
        public Intent SignInIntent => new Intent(Activity, typeof(SignInActivity)).PutExtra(SignInActivity.ExtraProvider, "google-id-token");
        /// <summary>
        /// Signing out does nothing in this stub and completes at once, whereas Play Services
        /// clears the signed-in account.
        /// </summary>
        public Task SignOutAsync() => Task.CompletedTask;
    }

    public static class GoogleSignIn
    {
        public static GoogleSignInClient GetClient(Activity activity, GoogleSignInOptions options) => new GoogleSignInClient { Activity = activity };

        public static Task<GoogleSignInAccount> GetSignedInAccountFromIntentAsync(Intent data)
        {
            var token = data?.GetStringExtra(SignInActivity.ExtraToken);
            return Task.FromResult(token == null ? null : new GoogleSignInAccount { IdToken = token });
        }
    }

    // The provider's sign-in screen: fetches a token for the provider and returns it as the activity result.
    internal sealed class SignInActivity : Activity
    {
        internal const string ExtraProvider = "provider";
        internal const string ExtraToken = "token";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var provider = Intent.GetStringExtra(ExtraProvider);
            Task.Run(async () =>
            {
                string token = null;
                if (AndroidHost.SignInTokenUrl != null)
                {
                    try
                    {
                        using var http = new HttpClient();
                        var response = (await http.PostAsync($"{AndroidHost.SignInTokenUrl}/{provider}", null)).EnsureSuccessStatusCode();
                        token = (await response.Content.ReadAsStringAsync()).Trim();
                    }
                    catch (Exception ex)
                    {
                        Log.Warn("AndroidHost", $"{provider} sign-in failed: {ex.Message}");
                    }
                }
                RunOnUiThread(() =>
                {
                    SetResult(token == null ? Result.Canceled : Result.Ok, new Intent().PutExtra(ExtraToken, token));
                    Finish();
                });
            });
        }
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
    }

    public sealed class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        /// <summary>
        /// Play Services always counts as available in this stub, whereas the real check reports
        /// services that are missing, disabled or out of date.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
        public Dialog GetErrorDialog(Activity activity, int errorCode, int requestCode) => new Dialog();
    }
}

namespace Android.Gms.Vision
{
    public enum CameraFacing { Back = 0, Front = 1 }

    public abstract class Detector : Java.Lang.Object
    {
        protected IProcessor Processor { get; private set; }

        public virtual SparseArray Detect(Frame frame) => new SparseArray();
        public virtual bool IsOperational => true;
        public virtual bool SetFocus(int id) => false;
        public virtual void Release() { }
        public void SetProcessor(IProcessor processor) => Processor = processor;

        // What the camera does with each frame: detect, and hand the detections to the processor.
        internal void ReceiveFrame(Frame frame) => Processor?.ReceiveDetections(new Detections { DetectedItems = Detect(frame) });

        public interface IProcessor
        {
            void ReceiveDetections(Detections detections);
            void Release();
        }

        public sealed class Detections : Java.Lang.Object
        {
            public SparseArray DetectedItems { get; internal set; }
        }
    }

    public sealed class Frame : Java.Lang.Object
    {
        private readonly Metadata metadata = new Metadata();
        public Java.Nio.ByteBuffer GrayscaleImageData { get; private set; }
        public Metadata GetMetadata() => metadata;

        public sealed class Metadata : Java.Lang.Object
        {
            public int Width { get; internal set; }
            public int Height { get; internal set; }
        }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly Frame frame = new Frame();

            public Builder SetImageData(Java.Nio.ByteBuffer data, int width, int height, ImageFormatType format)
            {
                frame.GrayscaleImageData = data;
                frame.metadata.Width = width;
                frame.metadata.Height = height;
                return this;
            }

            public Frame Build() => frame;
        }
    }
}
