// Stand-in for the Android host (no Android workload or emulator here): the AndroidX helpers the app calls. Every permission
// is granted; window insets (a 24dp status bar and a 48dp navigation bar) are posted to the listener as Android does at layout.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// Always answers Granted here, whatever the permission; on Android the answer depends on
        /// what the user has granted.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
    }
}

namespace AndroidX.Core.Content.PM
{
    public static class PackageInfoCompat
    {
        public static long GetLongVersionCode(PackageInfo info) => info.LongVersionCode;
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => false;

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            var results = new Permission[permissions.Length];
            Looper.MainLooper.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, results));
        }
    }
}

namespace AndroidX.Core.View
{
    public interface IOnApplyWindowInsetsListener
    {
        WindowInsetsCompat OnApplyWindowInsets(Android.Views.View v, WindowInsetsCompat insets);
    }

    public sealed class WindowInsetsCompat : Java.Lang.Object
    {
        internal WindowInsetsCompat(int top, int bottom) { SystemWindowInsetTop = top; SystemWindowInsetBottom = bottom; }
        public int SystemWindowInsetTop { get; }
        public int SystemWindowInsetBottom { get; }
    }

    public static class ViewCompat
    {
        public static void SetOnApplyWindowInsetsListener(Android.Views.View v, IOnApplyWindowInsetsListener listener)
        {
            var density = v.Context.Resources.DisplayMetrics.Density;
            Looper.MainLooper.Post(() => listener.OnApplyWindowInsets(v, new WindowInsetsCompat((int)(24 * density), (int)(48 * density))));
        }
    }

    public static class WindowCompat
    {
        /// <summary>
        /// Does nothing here; on Android, passing false lets the app's content draw behind the
        /// system bars.
        /// </summary>
        public static void SetDecorFitsSystemWindows(Window window, bool decorFitsSystemWindows) { }
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Activity { }
}
