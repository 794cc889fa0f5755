// Stand-in for the Android host (no Android workload or emulator here): Android.OS, with one main looper thread that runs posted work in order.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.OS
{
    /// <summary>
    /// This stub has only the one main looper thread, so MyLooper gives null on every other thread.
    /// </summary>
    public sealed class Looper
    {
        [ThreadStatic] private static Looper current;
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public static Looper MainLooper { get; } = StartMainLooper();

        public static Looper MyLooper() => current;

        private static Looper StartMainLooper()
        {
            var looper = new Looper();
            var thread = new Thread(() =>
            {
                current = looper;
                SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(looper));
                foreach (var action in looper.queue.GetConsumingEnumerable())
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        Android.Util.Log.Error("AndroidHost", "Uncaught exception on the main thread: " + ex);
                    }
                }
            }) { IsBackground = true, Name = "main" };
            thread.Start();
            return looper;
        }

        internal void Post(Action action) => queue.Add(action);

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper looper;
            public LooperSynchronizationContext(Looper looper) { this.looper = looper; }
            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper looper;
        public Handler(Looper looper) { this.looper = looper; }
        public bool Post(Action action) { looper.Post(action); return true; }
    }

    public sealed class Bundle : Java.Lang.Object { }

    public enum BuildVersionCodes { Q = 29, S = 31 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// The SDK level is fixed at S in this stub, whereas Android reports the device's own
            /// level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.S;
        }
    }

    public interface IBinder { }

    public class Binder : Java.Lang.Object, IBinder { }

    public sealed class ParcelUuid : Java.Lang.Object
    {
        public ParcelUuid(Java.Util.UUID uuid) { Uuid = uuid; }
        public Java.Util.UUID Uuid { get; }
    }
}
