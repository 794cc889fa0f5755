/*
 * Hosts the web app in one Android activity. OnCreate builds the layout through the subclass,
 * reads webapp/index.html from the assets and sets up the CustomWebView with a ProxyWebViewClient.
 * It then loads the homepage that the injected IMainActivityDelegate supplies. Lifecycle events
 * are logged and passed on to that delegate, and back presses either finish the activity or ask
 * the page to pop a layer. Other code asks for permissions and activity results through callback
 * lists kept here, which are matched when Android reports back. Window insets are turned into
 * safe-area values in dp and handed to the AndroidPlatformHandler from the service container.
 */
using Android.App;
using Android.Webkit;
using Android.Content.PM;
using Android.OS;
using Android.Content;
using Android.Runtime;
using Android.Views;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using System.Collections.Generic;
using System;
using AndroidX.Fragment.App;
using System.Linq;
using AndroidX.Core.View;
using Microsoft.Extensions.DependencyInjection;
using System.IO;
using Velravo.WebApp.WebMessage;

namespace Velravo.WebApp
{
    /// <summary>
    /// Receives the activity's lifecycle calls and supplies the first URL to load. It is resolved
    /// with GetRequiredService in OnCreate, so an implementation must be registered before the
    /// activity starts.
    /// </summary>
    public interface IMainActivityDelegate
    {
        /// <summary>
        /// Called once in OnCreate; its ToString() text is what LoadUrl receives.
        /// </summary>
        Uri HomepageUrl();
        void OnCreate(MainActivity mainActivity);
        void OnStart(MainActivity mainActivity);
        void OnStop(MainActivity mainActivity);
        void OnPause(MainActivity mainActivity);
        void OnResume(MainActivity mainActivity);
        void OnRestart(MainActivity mainActivity);
    }

    /// <summary>
    /// Subclasses supply the layout, theme and web view; the shared setup and callback routing live
    /// here.
    /// </summary>
    public abstract class MainActivity : FragmentActivity, IOnApplyWindowInsetsListener
    {
        private ProxyWebViewClient webViewClient;
        private IMainActivityDelegate activityDelegate;

        /// <summary>
        /// A permission callback returns true to be removed after a result it accepts; returning
        /// false keeps it for later results.
        /// </summary>
        private readonly List<Func<string, Permission, bool>> permissionGrantedCallbacks = new List<Func<string, Permission, bool>>();
        /// <summary>
        /// Request code sent with every permission request; incoming results are not filtered by
        /// it.
        /// </summary>
        private const int RequestPermissionsGrants = 1000;
        /// <summary>
        /// Next request code for StartActivityForResult, raised by one per call: the first call
        /// uses 2000, the next 2001.
        /// </summary>
        private int RequestCode = 2000;
        private readonly List<Func<bool, bool>> writeSettingsCallbacks = new List<Func<bool, bool>>();
        /// <summary>
        /// One-shot result callbacks keyed by request code, removed after they run.
        /// </summary>
        private readonly List<Tuple<int, Action<Intent, Result>>> activityResultCallbacks = new List<Tuple<int, Action<Intent, Result>>>();
        /// <summary>
        /// These see every activity result before the one-shot callbacks; returning true claims the
        /// result.
        /// </summary>
        private readonly List<Func<int, Result, Intent, bool>> persistentActivityResultCallbacks = new List<Func<int, Result, Intent, bool>>();

        /// <summary>
        /// -1 means not measured yet; the first insets seen are kept for the life of the activity.
        /// </summary>
        private int safeAreaTop = -1;
        private int safeAreaBottom = -1;

        protected abstract void SetupLayoutAndTheme();
        protected abstract void ClearLayout();
        protected abstract CustomWebView FindCustomWebView();

        public CustomWebView WebView { get; private set; }

        /// <summary>
        /// Cleared in OnPause; setting it to true is left to other code.
        /// </summary>
        public bool CanUpdateUI { get; set; }

        /// <summary>
        /// Casts Application, so the app's Application class must be MainApplication or derive from
        /// it, else an InvalidCastException is thrown.
        /// </summary>
        public IServiceProvider ServiceProvider => ((MainApplication)Application).ServiceProvider;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Runs before the web view is fetched, so the subclass has created its content first.
            SetupLayoutAndTheme();

            // Remote debugging of the page is on only in debuggable builds.
            Android.Webkit.WebView.SetWebContentsDebuggingEnabled((ApplicationInfo.Flags & ApplicationInfoFlags.Debuggable) != 0);
            
            activityDelegate = ServiceProvider.GetRequiredService<IMainActivityDelegate>();

            // Register as the platform implementation
            var webChannel = ServiceProvider.GetRequiredService<IWebChannel<HostMessageData, WebMessageData>>();

            var indexHtml = "";
            // Lists the webapp asset folder, picks index.html and reads the whole file into a
            // string for the web view client.
            using (var stream = Assets.Open("webapp/" + Assets.List("webapp").Where(filename => filename == "index.html").SingleOrDefault()))
            using (var streamReader = new StreamReader(stream))
            {
                indexHtml = streamReader.ReadToEnd();
            }

            var androidPlatformHandler = ServiceProvider.GetRequiredService<AndroidPlatformHandler>();
            // Registers ClearLayout with the platform handler's OnAppLoaded as a callback.
            androidPlatformHandler.OnAppLoaded(ClearLayout);

            webViewClient = new ProxyWebViewClient(this, indexHtml);

            WebView = FindCustomWebView();

            WebView.Settings.AllowContentAccess = true;
            WebView.Settings.AllowFileAccess = true;
            WebView.Settings.AllowFileAccessFromFileURLs = true;  // Biometric Requires
            // JavaScript is needed both by the page and by the EvaluateJavascript calls in this
            // class.
            WebView.Settings.JavaScriptEnabled = true;

            // Security options
            WebView.Settings.SaveFormData = false;
            // Drops any form data and history the web view still holds before the first load.
            WebView.ClearFormData();
            WebView.ClearHistory();

            // The client is set before LoadUrl so it sees the first navigation.
            WebView.SetWebViewClient(webViewClient);
            WebView.LoadUrl(activityDelegate.HomepageUrl().ToString());

            // The delegate's OnCreate runs last, once WebView is set and loading.
            activityDelegate.OnCreate(this);
        }

        /// <summary>
        /// Resolves the handler on each press, so the current IsRoot value decides.
        /// </summary>
        public override void OnBackPressed()
        {
            var androidPlatformHandler = ServiceProvider.GetRequiredService<AndroidPlatformHandler>();
            if (androidPlatformHandler.IsRoot)
            {
                // If current page is the root page of the stack, then close the app
                this.Finish();
            }
            else
            {
                // Otherwise, consume this event, and send a message to the app (it'll pop a layer)
                WebView.EvaluateJavascript("window.onBack()", null);
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
        }

        protected override void OnStart()
        {
            base.OnStart();
            Android.Util.Log.Debug("WEBAPP", $"MainActivity.OnStart()");
            activityDelegate.OnStart(this);
        }

        protected override void OnStop()
        {
            base.OnStop();
            Android.Util.Log.Debug("WEBAPP", $"MainActivity.OnStop()");
            activityDelegate.OnStop(this);
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Cleared before the delegate runs, so the delegate already sees the paused state.
            CanUpdateUI = false;
            Android.Util.Log.Debug("WEBAPP", $"MainActivity.OnPause()");
            activityDelegate.OnPause(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            Android.Util.Log.Debug("WEBAPP", $"MainActivity.OnResume()");
            activityDelegate.OnResume(this);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            Android.Util.Log.Debug("WEBAPP", $"MainActivity.OnRestart()");
            activityDelegate.OnRestart(this);
        }

        /// <summary>
        /// Each permission in the result is offered to every registered callback in turn, whatever
        /// the request code. The list is copied with ToArray before each pass, because callbacks
        /// that return true are removed during the loop.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            for (int i = 0; i<permissions.Length; ++i)
            {
                Android.Util.Log.Debug("WEBAPP", $"MainActivity.OnRequestPermissionsResult(): {permissions[i]} = {grantResults[i]}");

                foreach(var permissionGrantedCallback in permissionGrantedCallbacks.ToArray())
                {
                    // Auto-remove the callback when it signals an ACK.
                    if (permissionGrantedCallback(permissions[i], grantResults[i]))
                    {
                        permissionGrantedCallbacks.Remove(permissionGrantedCallback);
                    }
                }
            }
        }

        /// <summary>
        /// If the permission is already held, the callback runs at once with Granted. Otherwise the
        /// callback is registered and Android is asked, and the answer arrives in
        /// OnRequestPermissionsResult. Both inner branches do the same thing, so no rationale is
        /// shown here. Null arguments throw ArgumentNullException.
        /// </summary>
        public void CheckPermission(string permissionName, Func<string, Permission, bool> permissionGrantedCallback)
        {
            if (permissionName == null)
                throw new ArgumentNullException(nameof(permissionName));
            if (permissionGrantedCallback == null)
                throw new ArgumentNullException(nameof(permissionGrantedCallback));

            if (ContextCompat.CheckSelfPermission(this, permissionName) != Permission.Granted)
            {
                // Permission is not granted.
                // Should we show an explanation to the user?
                if (ActivityCompat.ShouldShowRequestPermissionRationale(this, permissionName))
                {
                    permissionGrantedCallbacks.Add(permissionGrantedCallback);
                    ActivityCompat.RequestPermissions(this, new[] { permissionName }, RequestPermissionsGrants);
                }
                else
                {
                    // No explanation needed, we can request the permission.
                    // Register callback handler
                    permissionGrantedCallbacks.Add(permissionGrantedCallback);
                    // and then request the permission from the user.
                    ActivityCompat.RequestPermissions(this, new[] { permissionName }, RequestPermissionsGrants);
                }
            }
            else
            {
                // Permission is granted already
                permissionGrantedCallback(permissionName, Permission.Granted);
            }
        }

        /// <summary>
        /// Takes the next request code, stores the callback under it and starts the activity;
        /// OnActivityResult calls the callback once and then drops it.
        /// </summary>
        public void StartActivityForResult(Intent intent, Action<Intent, Result> callback)
        {
            var requestCode = RequestCode++;
            activityResultCallbacks.Add(new Tuple<int, Action<Intent, Result>>(requestCode, callback));
            StartActivityForResult(intent, requestCode);
        }

        /// <summary>
        /// Never removed; OnActivityResult explains how these take precedence.
        /// </summary>
        public void AddOnActivityResultCallback(Func<int, Result, Intent, bool> callback)
        {
            persistentActivityResultCallbacks.Add(callback);
        }

        /// <summary>
        /// Persistent callbacks run in order until one returns true; then the one-shot callback for
        /// this code is skipped and stays stored. Otherwise the matching one-shot callback runs,
        /// any exception it throws is logged, and it is removed either way. Example:
        /// StartActivityForResult used 2000; result 2000 arrives, no persistent callback claims it,
        /// the stored action gets (data, resultCode) and its entry is removed.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            var callbackResult = false;
            foreach (var activityResultCallback in persistentActivityResultCallbacks) 
            {
                callbackResult = activityResultCallback(requestCode, resultCode, data);
                if (callbackResult)
                {
                    break;
                }
            }
            if (!callbackResult)
            {
                var result = activityResultCallbacks.SingleOrDefault(x => x.Item1 == requestCode);
                if (result != null)
                {
                    try
                    {
                        result.Item2(data, resultCode);
                    }
                    catch (Exception ex)
                    {
                        Android.Util.Log.Warn("WEBAPP", "MainActivity.OnActivityResult(): exception while calling callback: " + ex);
                    }
                    activityResultCallbacks.Remove(result);
                }
            }
        }

        /// <summary>
        /// Adds or clears the window's keep-screen-on flag.
        /// </summary>
        public void SetKeepScreenOn(bool keepScreenOn)
        {
            if (keepScreenOn) {
                Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            } else {
                Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        /// <summary>
        /// Posts the script to the UI thread and returns at once. True means the script was queued,
        /// not that it ran; false means OnCreate has not set WebView yet.
        /// </summary>
        public bool EvaluateJavascript(string command)
        {
            if (WebView != null)
            {
                RunOnUiThread(() => WebView.EvaluateJavascript(command, null));
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Converts the top and bottom system insets from pixels to dp, rounding to nearest by
        /// adding 0.5 before truncating: 80 px at density 3 gives 26.67 + 0.5, so 27. The values
        /// are fixed after the first call. Every call still passes them to the platform handler and
        /// returns the insets unchanged.
        /// </summary>
        WindowInsetsCompat IOnApplyWindowInsetsListener.OnApplyWindowInsets(Android.Views.View v, WindowInsetsCompat insets)
        {
            var windowInsets = insets;
            if (safeAreaTop == -1)
            {
                safeAreaTop = (int)(insets.SystemWindowInsetTop / Resources.DisplayMetrics.Density + 0.5f);
            }
            if (safeAreaBottom == -1)
            {
                safeAreaBottom = (int)(insets.SystemWindowInsetBottom / Resources.DisplayMetrics.Density + 0.5f);
            }

            var androidPlatformHandler = ServiceProvider.GetRequiredService<AndroidPlatformHandler>();
            androidPlatformHandler.SetSafeArea((uint)safeAreaTop, (uint)safeAreaBottom);

            return windowInsets;
        }
    }
}
