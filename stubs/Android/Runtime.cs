// Stand-in for the Android host (no Android workload or emulator here): Android.Runtime and the Java.* types that the app uses.
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    /// <summary>
    /// JNI handles and ownership are accepted and ignored, and the Java types wrap .NET values such
    /// as Guid, CultureInfo and unmanaged memory.
    /// </summary>
    public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    // Names the app's Resource class; the host reads resource names and ids from it.
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Object() { }
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
    }
}

namespace Java.IO
{
    public interface ISerializable { }

    public class File : Java.Lang.Object
    {
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }
        public string AbsolutePath { get; }
    }
}

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object, Java.IO.ISerializable
    {
        private readonly Guid value;
        private UUID(Guid value) { this.value = value; }
        public static UUID FromString(string name) => new UUID(Guid.Parse(name));
        public override string ToString() => value.ToString("D");
        public override bool Equals(object obj) => obj is UUID other && other.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }

    public sealed class Locale : Java.Lang.Object
    {
        private readonly System.Globalization.CultureInfo culture;
        private Locale(System.Globalization.CultureInfo culture) { this.culture = culture; }
        public static Locale Default => new Locale(System.Globalization.CultureInfo.CurrentCulture);
        public string ToLanguageTag() => string.IsNullOrEmpty(culture.Name) ? "en-US" : culture.Name;
    }

    public sealed class TimeZone : Java.Lang.Object
    {
        public static TimeZone Default => new TimeZone();
        /// <summary>
        /// This gives the .NET zone id, which on Windows is a Windows name and not the IANA id that
        /// Java returns.
        /// </summary>
        public string ID => TimeZoneInfo.Local.Id;
    }
}

namespace Java.Nio
{
    // A direct buffer over unmanaged memory, so GetDirectBufferAddress is a real address.
    public sealed class ByteBuffer : Java.Lang.Object
    {
        private IntPtr address;
        private readonly int capacity;
        private int position;
        private int limit;

        private ByteBuffer(int capacity)
        {
            this.capacity = capacity;
            address = Marshal.AllocHGlobal(Math.Max(capacity, 1));
            limit = capacity;
        }

        public static ByteBuffer AllocateDirect(int capacity) => new ByteBuffer(capacity);

        public int Limit() => limit;
        public ByteBuffer Rewind() { position = 0; return this; }
        public ByteBuffer Clear() { position = 0; limit = capacity; return this; }
        public IntPtr GetDirectBufferAddress() => address;

        public ByteBuffer Put(ByteBuffer src)
        {
            var count = src.limit - src.position;
            // This stub throws InvalidOperationException where Java throws
            // java.nio.BufferOverflowException.
            if (count > limit - position) throw new InvalidOperationException("BufferOverflowException");
            var bytes = new byte[count];
            Marshal.Copy(src.address + src.position, bytes, 0, count);
            Marshal.Copy(bytes, 0, address + position, count);
            src.position += count;
            position += count;
            return this;
        }

        protected override void Dispose(bool disposing)
        {
            if (address != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(address);
                address = IntPtr.Zero;
            }
        }
    }
}
