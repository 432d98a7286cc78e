// Stand-in for the Android platform (Android.Media.MediaPlayer): the sound output prints "SOUND: source" and completes on the looper.
using System;
using Android.OS;

namespace Android.Media
{
    public partial class MediaPlayer : Java.Lang.Object
    {
        enum State { Idle, Initialized, Prepared, Started, Completed }

        State m_state = State.Idle;
        string m_source;
        readonly Handler m_handler = new Handler(Looper.MyLooper() ?? Looper.MainLooper ?? throw new Java.Lang.IllegalStateException("The phone's UI thread is not running"));

        public MediaPlayer() { }

        public event EventHandler Completion;

        void Expect(params State[] states)
        {
            if (Array.IndexOf(states, m_state) < 0)
                throw new Java.Lang.IllegalStateException($"MediaPlayer in state {m_state}");
        }

        public void Reset()
        {
            Expect(State.Idle, State.Initialized, State.Prepared, State.Started, State.Completed);
            m_state = State.Idle;
            m_source = null;
        }

        /// <summary>A local path must name an existing file.</summary>
        public void SetDataSource(string path)
        {
            Expect(State.Idle);
            if (!path.Contains("://") && !System.IO.File.Exists(path))
                throw new Java.IO.IOException("setDataSource failed.: status=0x80000000");
            m_source = path;
            m_state = State.Initialized;
        }

        public void SetDataSource(Java.IO.FileDescriptor fd, long offset, long length)
        {
            Expect(State.Idle);
            if (fd == null || !fd.Valid())
                throw new Java.Lang.IllegalArgumentException("fd");
            // The offset and length are ignored here; only the descriptor is kept as the source.
            m_source = fd.ToString();
            m_state = State.Initialized;
        }

        public void Prepare()
        {
            Expect(State.Initialized);
            m_state = State.Prepared;
        }

        /// <summary>Plays at once; the completion comes from the looper of the thread that made the player.</summary>
        public void Start()
        {
            // Calling Start again while Started throws here, while Android accepts start() in the
            // Started state.
            Expect(State.Prepared, State.Completed);
            m_state = State.Started;
            Phone.Device.Print("SOUND: " + m_source);
            var source = m_source;
            // Completion follows as soon as the looper runs this action, with no playback time,
            // unlike Android where it comes when the media ends.
            m_handler.Post(() =>
            {
                if (m_state != State.Started || m_source != source)
                    return;
                m_state = State.Completed;
                Completion?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}
