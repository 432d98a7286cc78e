// Stand-in for the Android platform (Android.OS: Looper, Handler, Message): one message queue per looper thread.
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
            s_main = t_looper;
        }

        public static void Loop()
        {
            var me = t_looper ?? throw new Java.Lang.RuntimeException("No Looper; Looper.prepare() wasn't called on this thread.");
            me.Queue.Loop();
        }

        public void Quit() => Queue.Quit();
        public void QuitSafely() => Queue.Quit();
    }

    public partial class Message : Java.Lang.Object
    {
        public int What;
        public int Arg1;
        public int Arg2;
        public Java.Lang.Object Obj;
        public Handler Target { get; internal set; }
        public static Message Obtain() => new Message();
        public void SendToTarget() => Target.SendMessage(this);
    }

    public partial class Handler : Java.Lang.Object
    {
        readonly Looper m_looper;
        readonly Action<Message> m_callback;

        public Handler() : this(Looper.MyLooper() ?? throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()")) { }
        public Handler(Looper looper) { m_looper = looper ?? throw new ArgumentNullException(nameof(looper)); }
        public Handler(Looper looper, Action<Message> handler) : this(looper) { m_callback = handler; }
        public Handler(Action<Message> handler) : this() { m_callback = handler; }

        public Looper Looper => m_looper;

        public bool Post(Action action) { m_looper.Queue.Enqueue(action, 0, this); return true; }
        public bool Post(Java.Lang.IRunnable r) { m_looper.Queue.Enqueue(r.Run, 0, r); return true; }
        public bool PostDelayed(Action action, long delayMillis) { m_looper.Queue.Enqueue(action, delayMillis, this); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) { m_looper.Queue.Enqueue(r.Run, delayMillis, r); return true; }
        public void RemoveCallbacks(Java.Lang.IRunnable r) => m_looper.Queue.Remove(r);
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => m_looper.Queue.Remove(token ?? this);

        public Message ObtainMessage() => new Message { Target = this };
        public Message ObtainMessage(int what) => new Message { Target = this, What = what };
        public Message ObtainMessage(int what, Java.Lang.Object obj) => new Message { Target = this, What = what, Obj = obj };
        public bool SendMessage(Message msg) => SendMessageDelayed(msg, 0);
        public bool SendEmptyMessage(int what) => SendMessage(ObtainMessage(what));
        public bool SendMessageDelayed(Message msg, long delayMillis)
        {
            msg.Target = this;
            m_looper.Queue.Enqueue(() => DispatchMessage(msg), delayMillis, this);
            return true;
        }

        public virtual void DispatchMessage(Message msg)
        {
            if (m_callback != null)
                m_callback(msg);
            else
                HandleMessage(msg);
        }

        public virtual void HandleMessage(Message msg) { }
    }
}
