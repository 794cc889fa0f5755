/*
 * Hosts the web app and hands it the Bluetooth service on demand. GetBluetoothService checks the
 * runtime permissions for the device's Android level and requests any that are missing. Once all
 * are granted, it binds BluetoothService. The caller gets a task that the connection callbacks
 * later complete, fault or cancel. The layout overrides replace the splash theme with the app
 * theme and remove the splash view.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.Core.View;

using Velravo.WebApp;

using GarlaVia.Android;
using GarlaVia.Mobile;

using Permission = Android.Content.PM.Permission;

namespace SyteRel
{
    [Activity(
        Label = "@string/app_name",
        MainLauncher = true,
        Theme = "@style/Splash",
        ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustResize | SoftInput.StateHidden,
        ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MainActivity : Velravo.WebApp.MainActivity, IBluetoothServiceConsumer
    {
        /// <summary>
        /// Used below Android 12 (BuildVersionCodes.S); from S on, the three runtime Bluetooth
        /// permissions below are checked instead.
        /// </summary>
        private static readonly string[] requiredPermissionsLegacy = new string[]
        {
            "android.permission.ACCESS_FINE_LOCATION",
            "android.permission.BLUETOOTH_ADMIN",
        };

        private static readonly string[] requiredPermissionsNew = new string[]
        {
            "android.permission.BLUETOOTH_SCAN",
            "android.permission.BLUETOOTH_ADVERTISE",
            "android.permission.BLUETOOTH_CONNECT",
        };

        private BluetoothServiceConnection bluetoothServiceConnection;
        private IBluetoothService bluetoothService;
        private TaskCompletionSource<IBluetoothService> bluetoothServiceCompletionSource;

        /// <summary>
        /// -1 means not checked yet. A positive value counts permission requests still awaiting an
        /// answer, and 0 means all are granted. A denial resets it to -1 so the next call checks
        /// again.
        /// </summary>
        private int missingPermissionsCount = -1;

        /// <summary>
        /// The activity starts on the Splash theme from its attribute, and the app theme is set
        /// before inflating so the views pick it up.
        /// </summary>
        protected override void SetupLayoutAndTheme()
        {
            SetTheme(SyteRel.Resource.Style.AppTheme);

            SetContentView(SyteRel.Resource.Layout.activity_main);

            ViewCompat.SetOnApplyWindowInsetsListener(
                FindViewById(SyteRel.Resource.Id.main),
                this);

            // From Android 10 (Q) on, the decor fits the system windows, so content is laid out
            // inside the system bars.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
            {
                WindowCompat.SetDecorFitsSystemWindows(Window, true);
            }
        }

        protected override void ClearLayout()
        {
            View splash = FindViewById(Resource.Id.splash);
            if (splash != null)
            {
                splash.Visibility = ViewStates.Gone;
                (splash.Parent as ViewGroup)?.RemoveView(splash);
            }
        }

        protected override CustomWebView FindCustomWebView()
        {
            return FindViewById<CustomWebView>(Resource.Id.custom_web_view);
        }

        public Task<IBluetoothService> GetBluetoothService()
        {
            // A bound service is returned directly only when no request is pending; while one is,
            // callers share the pending task.
            if (this.bluetoothService != null && this.bluetoothServiceCompletionSource == null)
            {
                return Task.FromResult(this.bluetoothService);
            }

            string[] missingPermissions = null;
            if (this.missingPermissionsCount < 0)
            {
                string[] requiredPermissions = Build.VERSION.SdkInt switch
                {
                    >= BuildVersionCodes.S => requiredPermissionsNew,
                    _ => requiredPermissionsLegacy
                };
                missingPermissions = requiredPermissions.Where(p => ContextCompat.CheckSelfPermission(this, p) != Permission.Granted).ToArray();
                this.missingPermissionsCount = missingPermissions.Count();
            }

            // On a repeat call while requests are unanswered, missingPermissions is still null, so
            // nothing is requested again. Example on API 31 with all three permissions missing:
            // the count becomes 3 and three requests go out.
            if (this.missingPermissionsCount > 0)
            {
                foreach (string permission in missingPermissions ?? Array.Empty<string>())
                {
                    CheckPermission(permission, this.OnCheckPermissionsResult);
                }
            }
            else
            {
                this.BindService();
            }

            try
            {
                // The task is created only if absent, so every caller during one permission or
                // bind round awaits the same task.
                this.bluetoothServiceCompletionSource ??= new TaskCompletionSource<IBluetoothService>();
                return this.bluetoothServiceCompletionSource.Task;
            }
            catch
            {
                return Task.FromResult<IBluetoothService>(null);
            }
        }

        /// <summary>
        /// Each grant counts down, and reaching 0 binds the service; in the API 31 example, the
        /// grants take the count 3, 2, 1, 0. Any denial faults the pending task and drops it.
        /// </summary>
        private bool OnCheckPermissionsResult(string permissionName, Permission grantResult)
        {
            if (grantResult == Permission.Granted)
            {
                this.missingPermissionsCount--;
            }
            else
            {
                this.missingPermissionsCount = -1;
                this.bluetoothServiceCompletionSource?.TrySetException(new InvalidOperationException("Bluetooth permission was not granted."));
                this.bluetoothServiceCompletionSource = null;
            }

            if (this.missingPermissionsCount == 0)
            {
                this.BindService();
            }

            return true;
        }

        private void BindService()
        {
            // The connection field also serves as the bound flag, so repeated calls bind only once
            // and OnDestroy knows what to unbind.
            if (this.bluetoothServiceConnection == null)
            {
                var serviceConnection = new BluetoothServiceConnection(this);
                this.bluetoothServiceConnection = serviceConnection;
                BindService(
                    new Intent(this, typeof(BluetoothService)),
                    serviceConnection,
                    Bind.AutoCreate);
            }
        }

        protected override void OnDestroy()
        {
            if (this.bluetoothServiceConnection != null)
            {
                UnbindService(this.bluetoothServiceConnection);
                this.bluetoothServiceConnection = null;
                this.bluetoothService = null;
            }

            base.OnDestroy();
        }

        Activity IBluetoothServiceConsumer.Activity => this;

        void IBluetoothServiceConsumer.OnServiceConnected(IBluetoothService service)
        {
            // The service is cached and handed out only after Initialize succeeds. On failure, the
            // pending task faults and the binding is dropped, so a later call binds again.
            if (((BluetoothServiceBinder)service).Initialize(this))
            {
                this.bluetoothService = service;
                this.bluetoothServiceCompletionSource?.SetResult(service);
            }
            else
            {
                this.bluetoothServiceCompletionSource?.SetException(new InvalidOperationException("Could not initialize BLE service."));
                if (this.bluetoothServiceConnection != null)
                {
                    UnbindService(this.bluetoothServiceConnection);
                    this.bluetoothServiceConnection = null;
                }
            }

            // Clearing the pending task lets the next GetBluetoothService return the cached
            // service directly.
            this.bluetoothServiceCompletionSource = null;
        }

        void IBluetoothServiceConsumer.OnServiceDisconnected()
        {
            this.bluetoothService = null;

            // A pending caller sees cancellation; the binding itself is kept.
            this.bluetoothServiceCompletionSource?.TrySetCanceled();
            this.bluetoothServiceCompletionSource = null;
        }
    }
}
