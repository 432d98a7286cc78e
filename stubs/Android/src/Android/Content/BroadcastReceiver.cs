// Stand-in for the Android platform (Android.Content: BroadcastReceiver, IntentFilter, Context.RegisterReceiver): broadcasts reach the receivers registered for their action.
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Content
{
    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public partial class IntentFilter : Java.Lang.Object
    {
        readonly List<string> m_actions = new List<string>();

        public IntentFilter() { }

        public void AddAction(string action) => m_actions.Add(action);
        public bool HasAction(string action) => m_actions.Contains(action);
    }

    public abstract partial class Context
    {
        static readonly List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> s_receivers = new List<(Context, BroadcastReceiver, IntentFilter)>();

        static Context() => Phone.Device.Broadcast += Deliver;

        /// <summary>The receiver gets each matching broadcast on the UI thread, as on Android.</summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (s_receivers)
                s_receivers.Add((this, receiver, filter));
            // Always returns null, whereas Android returns the current sticky broadcast that
            // matches the filter, if there is one.
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (s_receivers)
                if (s_receivers.RemoveAll(r => r.receiver == receiver) == 0)
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
        }

        static void Deliver(Context from, Intent intent)
        {
            (Context context, BroadcastReceiver receiver, IntentFilter filter)[] matching;
            lock (s_receivers)
                matching = s_receivers.Where(r => r.filter.HasAction(intent.Action)).ToArray();
            foreach (var r in matching)
                new Handler(Looper.MainLooper).Post(() =>
                {
                    // Skipped when unregistered in the meantime.
                    lock (s_receivers)
                        if (!s_receivers.Contains(r))
                            return;
                    r.receiver.OnReceive(r.context, intent);
                });
        }
    }
}
