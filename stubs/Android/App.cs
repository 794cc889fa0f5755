// Stand-in for the Android host (no Android workload or emulator here): Android.App. AndroidHost starts the app as Android does
// from its manifest; activities run their lifecycle on the main looper, one stack, results handed back to the caller.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Loader;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public static class AndroidHost
    {
        // Folder that holds the app's AndroidManifest.xml, Assets/ and Resources/.
        public static string AppDirectory { get; set; } = AppContext.BaseDirectory;

        // Folder of the app's private data (FilesDir, preferences); defaults to AppDirectory/data.
        public static string DataDirectory { get; set; }

        internal static string DataPath => DataDirectory ?? System.IO.Path.Combine(AppDirectory, "data");

        // Seam for the Google and Facebook sign-in stand-ins: POST {SignInTokenUrl}/google-id-token|facebook-access-token answers the token as text.
        // Unset, sign-in ends as cancelled by the user.
        public static string SignInTokenUrl { get; set; }

        // Image file (PNG, JPEG, BMP) that the stand-in camera films; defaults to the ANDROID_CAMERA_IMAGE environment variable.
        // Unset, the camera yields no frames.
        public static string CameraImagePath { get; set; } = Environment.GetEnvironmentVariable("ANDROID_CAMERA_IMAGE");

        // What the browser was asked to open, in order.
        public static System.Collections.Concurrent.ConcurrentQueue<string> BrowsedUrls { get; } = new System.Collections.Concurrent.ConcurrentQueue<string>();

        public static T Start<T>() where T : Application => (T)Start(typeof(T));

        public static Application Start(Type type)
        {
            var app = (Application)Activator.CreateInstance(type, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Application.Context = app;
            return Run(() => { app.OnCreate(); return app; });
        }

        // Starts the app named by AppDirectory/AndroidManifest.xml: its <application> class, then its MAIN/LAUNCHER activity.
        public static Application Launch()
        {
            var application = ManifestApplication;
            var app = Start(TypeOf((string)application.Attribute(android + "name")));
            var launcher = application.Elements("activity")
                .First(a => a.Descendants("category").Any(c => (string)c.Attribute(android + "name") == "android.intent.category.LAUNCHER"));
            app.StartActivity(TypeOf((string)launcher.Attribute(android + "name")));
            return app;
        }

        internal static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        internal static XElement ManifestApplication => XDocument.Load(Path.Combine(AppDirectory, "AndroidManifest.xml")).Root.Element("application");

        // A manifest name is the type's full name, in any case; the app's assemblies are loaded from AppDirectory as from the APK.
        internal static Type TypeOf(string name, bool loaded = false)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false, true)).FirstOrDefault(t => t != null);
            if (type != null || loaded)
            {
                return type ?? throw new InvalidOperationException("No type for manifest name " + name);
            }
            foreach (var file in Directory.GetFiles(AppDirectory, "*.dll"))
            {
                try { AssemblyLoadContext.Default.LoadFromAssemblyPath(file); } catch (Exception) { }
            }
            return TypeOf(name, true);
        }

        // Runs func on the main looper after everything posted before it, and waits for its result.
        public static T Run<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Looper.MainLooper.Post(() =>
            {
                try { tcs.SetResult(func()); }
                catch (Exception ex) { tcs.SetException(ex); }
            });
            return tcs.Task.GetAwaiter().GetResult();
        }
    }

    public class Application : Context
    {
        private readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application(IntPtr javaReference, JniHandleOwnership transfer) { }

        public static Context Context { get; internal set; }

        public virtual void OnCreate() { }

        public virtual void OnTerminate() { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (callbacks) callbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (callbacks) callbacks.Remove(callback);
        }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] current;
            lock (callbacks) current = callbacks.ToArray();
            foreach (var callback in current) call(callback);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    public enum Result { Canceled = 0, Ok = -1 }

    public class Activity : Context
    {
        private static readonly List<Activity> stack = new List<Activity>();
        private Activity caller;
        private int requestCode = -1;
        private Result resultCode = Result.Canceled;
        private Intent resultData;
        private bool finishing;
        private View contentView;

        public Application Application => (Application)Application.Context;
        public Intent Intent { get; private set; }
        public bool IsFinishing => finishing;
        public Window Window { get; } = new Window();
        public IWindowManager WindowManager { get; } = new WindowManagerImpl();
        /// <summary>
        /// Only stored here; on Android, setting it can rotate the activity.
        /// </summary>
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        /// <summary>
        /// Does nothing here; on Android it applies the style resource to the views the activity
        /// then inflates.
        /// </summary>
        public void SetTheme(int resId) { }

        public void SetContentView(int layoutResId) => contentView = LayoutInflater.Inflate(this, layoutResId);

        public View FindViewById(int id) => contentView?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper) action();
            else Looper.MainLooper.Post(action);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode) => Launch(intent, this, requestCode);

        public void Finish()
        {
            if (finishing) return;
            finishing = true;
            Looper.MainLooper.Post(() =>
            {
                bool wasTop;
                Activity previous;
                lock (stack)
                {
                    wasTop = stack.Count > 0 && stack[stack.Count - 1] == this;
                    stack.Remove(this);
                    previous = stack.Count > 0 ? stack[stack.Count - 1] : null;
                }
                if (wasTop) OnPause();
                if (caller != null && requestCode >= 0) caller.OnActivityResult(requestCode, resultCode, resultData);
                if (wasTop && previous != null)
                {
                    previous.OnRestart();
                    previous.OnStart();
                    previous.OnResume();
                }
                OnStop();
                OnDestroy();
            });
        }

        internal static void Launch(Intent intent, Activity caller, int requestCode)
        {
            if (intent.ComponentType == null)
            {
                if (intent.Action == Intent.ActionView && (intent.Data?.Scheme == "http" || intent.Data?.Scheme == "https"))
                {
                    Browse(new System.Uri(intent.Data.ToString()));
                }
                else
                {
                    // An implicit intent other than an http or https view is only logged here,
                    // whereas Android's StartActivity throws ActivityNotFoundException when no
                    // activity resolves it.
                    Android.Util.Log.Info("AndroidHost", $"No activity for {intent.Action} {intent.Data}");
                }
                return;
            }
            Looper.MainLooper.Post(() =>
            {
                // Each start makes a new instance here, whatever the manifest's launchMode or the
                // intent's flags; on Android a singleTop activity already on top receives
                // OnNewIntent instead.
                var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
                activity.Intent = intent;
                activity.caller = caller;
                activity.requestCode = requestCode;
                Activity previous;
                lock (stack)
                {
                    previous = stack.Count > 0 ? stack[stack.Count - 1] : null;
                    stack.Add(activity);
                }
                previous?.OnPause();
                activity.OnCreate(null);
                activity.OnStart();
                activity.OnResume();
                previous?.OnStop();
            });
        }

        // The browser: follows the page's redirects; one to a scheme that an activity's intent filter names goes to that activity,
        // as a new intent when it is on top and singleTop.
        private static async void Browse(System.Uri uri)
        {
            AndroidHost.BrowsedUrls.Enqueue(uri.AbsoluteUri);
            var android = AndroidHost.android;
            try
            {
                using (var http = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { AllowAutoRedirect = false }))
                {
                    while (uri.Scheme == "http" || uri.Scheme == "https")
                    {
                        using var response = await http.GetAsync(uri);
                        if (response.Headers.Location == null)
                        {
                            Android.Util.Log.Info("AndroidHost", $"Browser shows {uri} ({(int)response.StatusCode})");
                            return;
                        }
                        uri = new System.Uri(uri, response.Headers.Location);
                    }
                }
                // Only the scheme and host of the data elements are matched here; Android also
                // matches the intent filter's action and categories.
                var target = AndroidHost.ManifestApplication.Elements("activity").FirstOrDefault(a => a.Descendants("data")
                    .Any(d => (string)d.Attribute(android + "scheme") == uri.Scheme && ((string)d.Attribute(android + "host") ?? uri.Host) == uri.Host));
                if (target == null)
                {
                    Android.Util.Log.Info("AndroidHost", $"No activity for {uri}");
                    return;
                }
                var view = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.AbsoluteUri)) { ComponentType = AndroidHost.TypeOf((string)target.Attribute(android + "name")) };
                Looper.MainLooper.Post(() =>
                {
                    Activity top;
                    lock (stack) top = stack.LastOrDefault();
                    if (top?.GetType() == view.ComponentType && (string)target.Attribute(android + "launchMode") == "singleTop")
                    {
                        top.OnPause();
                        top.OnNewIntent(view);
                        top.OnResume();
                    }
                    else
                    {
                        Launch(view, null, -1);
                    }
                });
            }
            catch (Exception ex)
            {
                Android.Util.Log.Warn("AndroidHost", "Browser: " + ex.Message);
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState) => Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        protected virtual void OnStart() => Application.Dispatch(c => c.OnActivityStarted(this));
        protected virtual void OnResume() => Application.Dispatch(c => c.OnActivityResumed(this));
        protected virtual void OnPause() => Application.Dispatch(c => c.OnActivityPaused(this));
        protected virtual void OnStop() => Application.Dispatch(c => c.OnActivityStopped(this));
        protected virtual void OnRestart() { }
        protected virtual void OnDestroy() => Application.Dispatch(c => c.OnActivityDestroyed(this));
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        private sealed class WindowManagerImpl : IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }
    }

    public class Service : Context
    {
        public virtual void OnCreate() { }
        public virtual IBinder OnBind(Intent intent) => null;
        public virtual bool OnUnbind(Intent intent) => false;
        public virtual void OnDestroy() { }
    }

    public class Dialog : Java.Lang.Object
    {
        /// <summary>
        /// Only logs here; on Android the dialog's window is displayed.
        /// </summary>
        public void Show() => Android.Util.Log.Info("AndroidHost", "Dialog shown");
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public bool NoHistory { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }
}
