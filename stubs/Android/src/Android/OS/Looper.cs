// Stand-in for the Android platform (Android.OS: Looper, Handler): one message queue per looper thread.
using System;
using System.Threading;

namespace Android.OS
{
    public sealed partial class Looper : Java.Lang.Object
    {
        [ThreadStatic] static Looper t_looper;
        static Looper s_main;

        internal readonly Phone.MessageQueue Queue = new Phone.MessageQueue();

        Looper() { Thread = Thread.CurrentThread; }

        public Thread Thread { get; }
        public bool IsCurrentThread => Thread == Thread.CurrentThread;
        public static Looper MainLooper => s_main;

        public static Looper MyLooper() => t_looper;

        public static void Prepare()
        {
            if (t_looper != null)
                throw new Java.Lang.RuntimeException("Only one Looper may be created per thread");
            t_looper = new Looper();
        }

        internal static void PrepareMainLooper()
        {
            Prepare();
            // A call from another thread replaces the main looper here, whereas Android throws
            // once the main looper is already prepared.
            s_main = t_looper;
        }

        public static void Loop()
        {
            var me = t_looper ?? throw new Java.Lang.RuntimeException("No Looper; Looper.prepare() wasn't called on this thread.");
            me.Queue.Loop();
        }
    }

    public partial class Handler : Java.Lang.Object
    {
        readonly Looper m_looper;

        public Handler(Looper looper) { m_looper = looper ?? throw new ArgumentNullException(nameof(looper)); }

        public bool Post(Action action) { m_looper.Queue.Enqueue(action, 0, this); return true; }
        public bool PostDelayed(Action action, long delayMillis) { m_looper.Queue.Enqueue(action, delayMillis, this); return true; }
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => m_looper.Queue.Remove(token ?? this);
    }
}
