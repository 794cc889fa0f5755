/*
 * Supplies the Android side of the shared platform service. App version and build come from the
 * package manager through the current main activity, locale and time zone come from the Java
 * defaults, and preferences go through Xamarin.Essentials. It also offers a helper that runs work
 * on the UI thread. The version getters return null or an empty string while no main activity is
 * recorded, but UI-thread work and browser launches need one.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

using Java.Util;

using AndroidX.Core.Content.PM;

using Android.Content;
using Android.Net;

using Android.OS;
using Android.App;
using Android.Views;
using Android.Content.PM;

using Microsoft.Extensions.Logging;
using Android.Telephony;
using Android.Runtime;
using Android.Provider;

namespace Velravo.WebApp
{
    public class AndroidPlatformService : PlatformServiceBase<AndroidPlatformService>
    {
        protected readonly AndroidActivityAccessor ActivityAccessor;

        public AndroidPlatformService(
            AndroidActivityAccessor activityAccessor,
            ISecretsStore secretsStore,
            ILogger<AndroidPlatformService> logger
        ) : base(secretsStore, logger)
        {
            ActivityAccessor = activityAccessor ?? throw new ArgumentNullException(nameof(activityAccessor));
        }

        public override string ApplicationVersion => GetPackageInfo()?.VersionName;

        public override string ApplicationBuild
        {
            get
            {
                var packageInfo = GetPackageInfo();
                if (packageInfo != null)
                {
                    // The long code combines versionCode with versionCodeMajor, so the string is
                    // the decimal form of a 64-bit value.
                    return PackageInfoCompat.GetLongVersionCode(packageInfo).ToString();
                }
                return "";
            }
        }


        public override string PlatformLanguage => Locale.Default.ToLanguageTag();

        public override string PlatformTimezone => Java.Util.TimeZone.Default.ID;

        public override Task<T> RunOnUiThread<T>(Func<T> func)
        {
            // Comparing loopers detects the main thread. On it, func runs synchronously, and an
            // exception it throws leaves this method directly instead of being wrapped in the
            // task.
            if (Looper.MyLooper() == Looper.MainLooper)
            {
                // No need to marshall to UI thread if we're already on it.
                return Task.FromResult(func());
            }
            else
            {
                // Use TaskCompletionSource trick to create a task on main thread and return the value
                var tcs = new TaskCompletionSource<T>();
                // Off the main thread the work is queued to the activity, so MainActivity must be
                // set here. The returned task completes only when the queued call has run.
                ActivityAccessor.MainActivity.RunOnUiThread(() =>
                    {
                        try
                        {
                            tcs.SetResult(func());
                        }
                        catch (Exception exception)
                        {
                            Logger.LogWarning(exception, "Unexpected exception executing on UI thread:");
                            // Faults are logged and then surfaced through the task so the awaiting
                            // caller still sees them.
                            tcs.SetException(exception);
                        }
                    }
                );
                return tcs.Task;
            }
        }

        public override async Task SetKeepScreenOn(bool keepOn)
        {
            Logger.LogTrace("SetKeepScreen: {On}", keepOn);
            await RunOnUiThread(() => ActivityAccessor.MainActivity.SetKeepScreenOn(keepOn));
        }

        public override Task OpenUrlInBrowser(string url)
        {
            var uri = Android.Net.Uri.Parse(url);
            var intent = new Intent(Intent.ActionView, uri);
            // Runs on the caller's thread and lets the system choose a handler for the URI. It
            // throws if no installed app handles the view action.
            ActivityAccessor.MainActivity.StartActivity(intent);

            return Task.CompletedTask;
        }

        private PackageInfo GetPackageInfo()
        {
            PackageInfo pkgInfo = null;
            var activity = ActivityAccessor.MainActivity;
            if (activity != null)
            {
                pkgInfo = activity.PackageManager.GetPackageInfo(activity.PackageName, 0);
            } 
            return pkgInfo;
        }

        public override string GetPreference(string key)
        {
            // With null as the default, a missing key yields null.
            return Xamarin.Essentials.Preferences.Get(key, null);
        }

        public override void SetPreference(string key, string value)
        {
            Xamarin.Essentials.Preferences.Set(key, value);
        }
    }
}
