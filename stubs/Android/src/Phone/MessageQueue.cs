// Stand-in for the Android platform (the looper's message queue): messages run in time order on one thread.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Phone
{
    internal sealed class MessageQueue
    {
        sealed class Item
        {
            public long When;
            public long Seq;
            public Action Action;
            public object Token;
        }

        readonly object m_lock = new object();
        readonly List<Item> m_items = new List<Item>();
        long m_seq;
        bool m_busy;

        static long Now => Android.OS.SystemClock.UptimeMillis();

        public void Enqueue(Action action, long delayMs, object token)
        {
            lock (m_lock)
            {
                var item = new Item { When = Now + Math.Max(0, delayMs), Seq = ++m_seq, Action = action, Token = token };
                int i = m_items.Count;
                while (i > 0 && (m_items[i - 1].When > item.When))
                    i--;
                m_items.Insert(i, item);
                Monitor.PulseAll(m_lock);
            }
        }

        public void Remove(object token)
        {
            lock (m_lock)
                m_items.RemoveAll(i => Equals(i.Token, token));
        }

        public void Loop()
        {
            // Android's Looper.loop returns after quit, but this loop has no exit.
            while (true)
            {
                Item next;
                lock (m_lock)
                {
                    while (true)
                    {
                        if (m_items.Count > 0 && m_items[0].When <= Now)
                        {
                            next = m_items[0];
                            m_items.RemoveAt(0);
                            m_busy = true;
                            break;
                        }
                        Monitor.PulseAll(m_lock);
                        int wait = m_items.Count > 0 ? (int)Math.Max(1, m_items[0].When - Now) : Timeout.Infinite;
                        Monitor.Wait(m_lock, wait);
                    }
                }
                try
                {
                    next.Action();
                }
                catch (Exception e)
                {
                    // On Android, an exception thrown by a message leaves Looper.loop and ends the
                    // thread, but here it is caught and passed to Device.ReportCrash, and the loop
                    // goes on once that returns.
                    Device.ReportCrash(e);
                }
                finally
                {
                    lock (m_lock)
                    {
                        m_busy = false;
                        Monitor.PulseAll(m_lock);
                    }
                }
            }
        }

        /// <summary>Waits until no message is running or due (delayed ones may remain).</summary>
        public bool WaitIdle(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            lock (m_lock)
            {
                while (m_busy || (m_items.Count > 0 && m_items[0].When <= Now))
                {
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return false;
                    Monitor.Wait(m_lock, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50));
                }
                return true;
            }
        }
    }

    /// <summary>Posts to the looper, so "await" on the UI thread comes back to it.</summary>
    internal sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Android.OS.Looper m_looper;

        public LooperSynchronizationContext(Android.OS.Looper looper) { m_looper = looper; }

        public override void Post(SendOrPostCallback d, object state) => m_looper.Queue.Enqueue(() => d(state), 0, null);

        public override void Send(SendOrPostCallback d, object state)
        {
            if (m_looper.IsCurrentThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                m_looper.Queue.Enqueue(() => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } }, 0, null);
                done.Wait();
                if (error != null)
                    throw error;
            }
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
