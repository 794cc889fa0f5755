// Stand-in for the Android host (no Android workload or emulator here): Android.Content. Broadcasts go to the receivers whose
// filter names the action, and service connections are handed the binder, both posted on the main looper as Android does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Bluetooth;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    /// <summary>
    /// Receivers and service bindings sit in static lists that every context shares. Broadcast
    /// delivery and binding are queued on the main looper, so a caller returns before any receiver
    /// or service sees the call.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string BluetoothService = "bluetooth";

        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> receivers = new List<(BroadcastReceiver, IntentFilter)>();
        private static readonly Dictionary<IServiceConnection, (Service Instance, Intent Intent)> bound = new Dictionary<IServiceConnection, (Service, Intent)>();

        public AssetManager Assets { get; } = new AssetManager();
        public Resources Resources { get; } = new Resources();
        public Context ApplicationContext => Application.Context;
        public PackageManager PackageManager => PackageManager.Instance;
        public ApplicationInfo ApplicationInfo => new ApplicationInfo { Flags = PackageManager.Instance.Debuggable ? ApplicationInfoFlags.Debuggable : 0 };
        public string PackageName => PackageManager.Instance.PackageName;
        public Looper MainLooper => Looper.MainLooper;

        public Java.IO.File FilesDir
        {
            get
            {
                var dir = Path.Combine(AndroidHost.DataPath, "files");
                Directory.CreateDirectory(dir);
                return new Java.IO.File(dir);
            }
        }

        /// <summary>
        /// Only the Bluetooth service exists in this stub, and any other name gives null, whereas
        /// Android returns a service for each system service name it knows.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name == BluetoothService ? BluetoothManager.Instance : null;

        /// <summary>
        /// Sticky broadcasts are not kept here, so this always returns null, which Android does
        /// only when no sticky intent matches.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers) receivers.Add((receiver, filter));
            return null;
        }

        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (receivers) receivers.RemoveAll(r => r.Receiver == receiver);
        }

        /// <summary>
        /// A filter matches on its action alone in this stub, whereas Android also checks the
        /// filter's categories and data against the intent.
        /// </summary>
        public void SendBroadcast(Intent intent)
        {
            lock (receivers)
            {
                foreach (var (receiver, filter) in receivers.Where(r => r.Filter.Actions.Contains(intent.Action)))
                {
                    Looper.MainLooper.Post(() => receiver.OnReceive(this, intent));
                }
            }
        }

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public void StartActivity(Intent intent) => Activity.Launch(intent, null, -1);

        /// <summary>
        /// This stub ignores the flags and always returns true. It also creates a new service
        /// instance for each binding, whereas Android shares one running instance among its
        /// bindings and creates it only when AutoCreate is set.
        /// </summary>
        public bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            Looper.MainLooper.Post(() =>
            {
                var instance = (Service)Activator.CreateInstance(service.ComponentType);
                lock (bound) bound[conn] = (instance, service);
                instance.OnCreate();
                var binder = instance.OnBind(service);
                conn.OnServiceConnected(new ComponentName(PackageName, service.ComponentType.FullName), binder);
            });
            return true;
        }

        // Each binding has its own service instance here, so unbinding it also destroys that instance.
        public void UnbindService(IServiceConnection conn)
        {
            Looper.MainLooper.Post(() =>
            {
                (Service Instance, Intent Intent) binding;
                lock (bound) if (!bound.Remove(conn, out binding)) return;
                binding.Instance.OnUnbind(binding.Intent);
                binding.Instance.OnDestroy();
            });
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public string Action { get; set; }

        // Every receiver here is the app's own, so a package restriction leaves them all.
        public Intent SetPackage(string packageName) => this;
        public Android.Net.Uri Data { get; }
        internal Type ComponentType { get; set; }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, byte[] value) => Put(name, value);
        public Intent PutExtra(string name, Java.IO.ISerializable value) => Put(name, value);

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        public byte[] GetByteArrayExtra(string name) => extras.TryGetValue(name, out var v) ? v as byte[] : null;
        public Java.IO.ISerializable GetSerializableExtra(string name) => extras.TryGetValue(name, out var v) ? v as Java.IO.ISerializable : null;

        private Intent Put(string name, object value)
        {
            extras[name] = value;
            return this;
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> Actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { Actions.Add(action); }
        public void AddAction(string action) => Actions.Add(action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [Flags]
    public enum Bind { AutoCreate = 1 }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
    [Flags] public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1 }
    [Flags] public enum ApplicationInfoFlags { Debuggable = 2 }

    public sealed class ApplicationInfo : Java.Lang.Object
    {
        public ApplicationInfoFlags Flags { get; internal set; }
    }

    public sealed class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
        public long LongVersionCode { get; internal set; }
    }

    // Package data comes from the app's AndroidManifest.xml (package, android:versionCode, android:versionName).
    public sealed class PackageManager : Java.Lang.Object
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        internal static readonly PackageManager Instance = new PackageManager();
        private XElement manifest;

        private XElement Manifest
        {
            get
            {
                if (manifest == null)
                {
                    var path = Path.Combine(AndroidHost.AppDirectory, "AndroidManifest.xml");
                    manifest = File.Exists(path) ? XDocument.Load(path).Root : new XElement("manifest");
                }
                return manifest;
            }
        }

        internal string PackageName => (string)Manifest.Attribute("package") ?? "app";
        internal bool Debuggable => (string)Manifest.Element("application")?.Attribute(AndroidNs + "debuggable") == "true";

        /// <summary>
        /// This stub ignores the package name and flags and always describes the app's own
        /// manifest, whereas Android throws for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => new PackageInfo
        {
            VersionName = (string)Manifest.Attribute(AndroidNs + "versionName"),
            LongVersionCode = long.TryParse((string)Manifest.Attribute(AndroidNs + "versionCode"), out var code) ? code : 0,
        };
    }
}

namespace Android.Content.Res
{
    // Reads the app's Assets folder, as the APK's assets.
    public sealed class AssetManager : Java.Lang.Object
    {
        private static string Root => Path.Combine(AndroidHost.AppDirectory, "Assets");

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Root, fileName));

        public string[] List(string path)
        {
            var dir = Path.Combine(Root, path ?? "");
            return Directory.Exists(dir)
                ? Directory.EnumerateFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray()
                : new string[0];
        }
    }

    public sealed class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}
