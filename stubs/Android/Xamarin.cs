// Stand-in for the Android host (no Android workload or emulator here): the Facebook SDK and Xamarin.Essentials calls the app makes.
// Facebook login answers with a token fetched from AndroidHost.SignInTokenUrl; preferences and secure storage are files in the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.SignIn;
using Android.OS;

namespace Xamarin.Facebook
{
    public class FacebookException : Exception
    {
        public FacebookException(string message) : base(message) { }
    }

    public interface IFacebookCallback
    {
        void OnCancel();
        void OnError(FacebookException error);
        void OnSuccess(Java.Lang.Object result);
    }

    public interface ICallbackManager
    {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new CallbackManager();
    }

    internal sealed class CallbackManager : ICallbackManager
    {
        internal const int LoginRequestCode = 64206;
        internal IFacebookCallback Callback { get; set; }

        public bool OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode != LoginRequestCode || Callback == null) return false;
            if (resultCode == (int)Result.Ok)
            {
                Callback.OnSuccess(new Login.LoginResult(new AccessToken(data.GetStringExtra(SignInActivity.ExtraToken))));
            }
            else
            {
                // Any result other than Ok counts as a cancel; OnError is never called here, while
                // the Facebook SDK reports failed sign-ins through it.
                Callback.OnCancel();
            }
            return true;
        }
    }

    public sealed class AccessToken : Java.Lang.Object
    {
        internal AccessToken(string token) { Token = token; }
        public string Token { get; }
    }
}

namespace Xamarin.Facebook.Login
{
    public sealed class LoginResult : Java.Lang.Object
    {
        internal LoginResult(AccessToken accessToken) { AccessToken = accessToken; }
        public AccessToken AccessToken { get; }
    }

    public sealed class LoginManager : Java.Lang.Object
    {
        private CallbackManager callbackManager;

        public static LoginManager Instance { get; } = new LoginManager();

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback)
        {
            this.callbackManager = (CallbackManager)callbackManager;
            this.callbackManager.Callback = callback;
        }

        /// <summary>
        /// permissions are ignored here, while the Facebook SDK asks for them at sign-in.
        /// </summary>
        public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions) =>
            activity.StartActivityForResult(new Intent(activity, typeof(SignInActivity)).PutExtra(SignInActivity.ExtraProvider, "facebook-access-token"), CallbackManager.LoginRequestCode);
    }
}

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        /// <summary>
        /// The action is always posted here; Xamarin.Essentials runs it at once when called on the
        /// main thread.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(action);
    }

    public static class Preferences
    {
        private static readonly KeyValueFile store = new KeyValueFile("preferences.json");
        public static string Get(string key, string defaultValue) => store.Get(key) ?? defaultValue;
        public static void Set(string key, string value) => store.Set(key, value);
    }

    // Stand-in: kept in a plain file of the app's data folder, not in a key store.
    public static class SecureStorage
    {
        private static readonly KeyValueFile store = new KeyValueFile("secure_storage.json");
        public static Task<string> GetAsync(string key) => Task.FromResult(store.Get(key));
        /// <summary>
        /// A null value removes the key here; Xamarin.Essentials throws ArgumentNullException for
        /// it.
        /// </summary>
        public static Task SetAsync(string key, string value) { store.Set(key, value); return Task.CompletedTask; }
    }

    public static class AppInfo
    {
        public static string Name => Application.Context?.PackageName;
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// Fixed strings here, where Xamarin.Essentials reads them from the device.
        /// </summary>
        public static string Manufacturer => "AndroidHost";
        public static string Model => "stand-in";
        public static string Platform => "Android";
        public static string VersionString => "12";
    }

    internal sealed class KeyValueFile
    {
        private readonly string name;
        public KeyValueFile(string name) { this.name = name; }
        private string FilePath => Path.Combine(AndroidHost.DataPath, name);

        public string Get(string key)
        {
            lock (this) return Read().TryGetValue(key, out var value) ? value : null;
        }

        public void Set(string key, string value)
        {
            lock (this)
            {
                var values = Read();
                if (value == null) values.Remove(key); else values[key] = value;
                Directory.CreateDirectory(AndroidHost.DataPath);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            }
        }

        private Dictionary<string, string> Read() =>
            File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
    }
}
