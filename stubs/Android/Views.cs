// Stand-in for the Android host (no Android workload or emulator here): views, inflated from the app's Resources/layout XML
// with ids and names taken from the app's Resource class; plus Android.Util, .Text, .Net, .Graphics, .Widget.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags] public enum WindowManagerFlags { KeepScreenOn = 128 }

    [Flags] public enum SoftInput { StateHidden = 2, AdjustResize = 16 }

    public class View : Java.Lang.Object
    {
        public View(Context context) : this(context, null) { }
        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        /// <summary>
        /// Here attrs and both style arguments are ignored and only the context is kept, while
        /// Android reads the view's attributes and styles from them.
        /// </summary>
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) { Context = context; }
        /// <summary>
        /// Nothing is kept from the handle here, so Context stays null; in Xamarin.Android this
        /// constructor wraps an existing Java object.
        /// </summary>
        protected View(IntPtr javaReference, JniHandleOwnership transfer) { }

        public Context Context { get; }
        /// <summary>
        /// Starts at 0 here, where Android starts a view at View.NO_ID (-1), so FindViewById(0)
        /// finds any view without an id, while Android's findViewById(NO_ID) gives null.
        /// </summary>
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public ViewGroup Parent { get; internal set; }

        public virtual View FindViewById(int id) => Id == id ? this : null;

        public virtual InputMethods.IInputConnection OnCreateInputConnection(InputMethods.EditorInfo outAttrs) => null;
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// The child is added even when it already has a parent; Android's addView throws
        /// IllegalStateException in that case.
        /// </summary>
        public void AddView(View child)
        {
            children.Add(child);
            child.Parent = this;
        }

        public void RemoveView(View view)
        {
            if (children.Remove(view)) view.Parent = null;
        }

        public override View FindViewById(int id) => base.FindViewById(id) ?? children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
    }

    public sealed class Window : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; private set; }
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public sealed class Display : Java.Lang.Object
    {
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            var metrics = new DisplayMetrics();
            outMetrics.Density = metrics.Density;
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
        }
    }

    internal static class LayoutInflater
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        internal static View Inflate(Context context, int layoutResId)
        {
            var name = ResourceTable.NameOf("Layout", layoutResId);
            var path = Path.Combine(AndroidHost.AppDirectory, "Resources", "layout", name + ".xml");
            return Create(context, XDocument.Load(path).Root);
        }

        private static View Create(Context context, XElement element)
        {
            var view = (View)Activator.CreateInstance(ViewType(element.Name.LocalName), context, null);
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
            {
                view.Id = ResourceTable.IdOf("Id", id.Substring(id.IndexOf('/') + 1));
            }
            foreach (var child in element.Elements())
            {
                ((ViewGroup)view).AddView(Create(context, child));
            }
            return view;
        }

        // Framework names map to the stand-in's View, ViewGroup or WebView; qualified names to the app's [Register] or .NET type.
        private static Type ViewType(string name)
        {
            if (!name.Contains('.'))
            {
                return name == "WebView" ? typeof(Android.Webkit.WebView) : name.EndsWith("Layout", StringComparison.Ordinal) ? typeof(ViewGroup) : typeof(View);
            }
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && (t.GetCustomAttribute<RegisterAttribute>()?.Name == name || string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase)))
                ?? throw new InvalidOperationException("Unknown view type in layout: " + name);
        }
    }

    // The app's Resource class (named by its [assembly: ResourceDesigner]) gives the numeric ids of layouts, ids, styles.
    internal static class ResourceTable
    {
        private static IEnumerable<FieldInfo> Fields(string kind) => AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(a => a.GetCustomAttributes<ResourceDesignerAttribute>().Where(d => d.IsApplication).Select(d => a.GetType(d.FullName)))
            .Where(t => t != null)
            .Select(t => t.GetNestedType(kind))
            .Where(t => t != null)
            .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static));

        internal static string NameOf(string kind, int id) =>
            Fields(kind).FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name ?? throw new InvalidOperationException($"No {kind} resource 0x{id:x8}");

        internal static int IdOf(string kind, string name) => (int?)Fields(kind).FirstOrDefault(f => f.Name == name)?.GetValue(null) ?? 0;
    }
}

namespace Android.Views.InputMethods
{
    public interface IInputConnection { }

    public sealed class EditorInfo : Java.Lang.Object
    {
        public Android.Text.InputTypes InputType { get; set; }
    }
}

namespace Android.Util
{
    public interface IAttributeSet { }

    public static class Log
    {
        public static int Verbose(string tag, string msg) => Write("V", tag, msg);
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Debug(string tag, string format, params object[] args) => Write("D", tag, string.Format(format, args));
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Warn(string tag, string msg) => Write("W", tag, msg);
        public static int Warn(string tag, string format, params object[] args) => Write("W", tag, string.Format(format, args));
        public static int Error(string tag, string msg) => Write("E", tag, msg);

        // Like logcat: the log goes to standard error, so standard output stays the program's own.
        private static int Write(string level, string tag, string msg)
        {
            Console.Error.WriteLine($"{level}/{tag}: {msg}");
            // Returns 0, where Android's Log methods return the number of bytes written.
            return 0;
        }
    }

    public sealed class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// A new DisplayMetrics starts at density 2 and 1080 by 2160 here, where Android's
        /// constructor leaves every field at zero.
        /// </summary>
        public float Density { get; set; } = 2f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 2160;
    }

    public class SparseArray : Java.Lang.Object
    {
        private readonly SortedList<int, Java.Lang.Object> items = new SortedList<int, Java.Lang.Object>();
        public void Put(int key, Java.Lang.Object value) => items[key] = value;
        public int Size() => items.Count;
        public Java.Lang.Object ValueAt(int index) => items.Values[index];
    }
}

namespace Android.Text
{
    [Flags] public enum InputTypes { TextVariationPassword = 128 }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly System.Uri uri;
        private Uri(System.Uri uri) { this.uri = uri; }
        /// <summary>
        /// System.Uri throws UriFormatException for some strings that Android's Uri.parse accepts,
        /// since it does not check its input.
        /// </summary>
        public static Uri Parse(string uriString) => new Uri(new System.Uri(uriString, UriKind.RelativeOrAbsolute));
        public string Scheme => uri.IsAbsoluteUri ? uri.Scheme : null;
        public string Host => uri.IsAbsoluteUri ? uri.Host : null;
        /// <summary>
        /// AbsolutePath keeps percent escapes, which Android's getPath decodes, and a relative
        /// string comes back whole, query and fragment included.
        /// </summary>
        public string Path => uri.IsAbsoluteUri ? uri.AbsolutePath : uri.OriginalString;
        public override string ToString() => uri.OriginalString;
    }
}

namespace Android.Graphics
{
    public enum ImageFormatType { Nv21 = 17 }
}

namespace Android.Widget
{
    public sealed class Toast : Java.Lang.Object { }
}

namespace Android.Telephony { internal static class Namespace { } }

namespace Android.Provider { internal static class Namespace { } }

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
        }
    }
}
