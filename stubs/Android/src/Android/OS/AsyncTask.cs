// Stand-in for the Android platform (Android.OS.AsyncTask): background work on a worker thread, the rest on the UI thread.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Android.OS
{
    public enum AsyncTaskStatus
    {
        Pending = 0, Running = 1, Finished = 2,
    }

    public abstract partial class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
    {
        readonly Handler m_ui = new Handler(Looper.MainLooper ?? throw new Java.Lang.IllegalStateException("The phone's UI thread is not running"));
        int m_cancelled;

        protected AsyncTask() { }

        public AsyncTaskStatus Status { get; private set; } = AsyncTaskStatus.Pending;
        public bool IsCancelled => m_cancelled != 0;

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            if (Status != AsyncTaskStatus.Pending)
                throw new Java.Lang.IllegalStateException("Cannot execute task: the task is already running or finished.");
            Status = AsyncTaskStatus.Running;
            OnPreExecute();
            Task.Run(() =>
            {
                TResult result = default(TResult);
                Exception error = null;
                try { result = RunInBackground(@params); }
                catch (Exception e) { error = e; }
                m_ui.Post(() =>
                {
                    // Status is Finished before OnPostExecute or OnCancelled runs, whereas Android
                    // sets it after them.
                    Status = AsyncTaskStatus.Finished;
                    // The failure is rethrown on the UI thread, where Android throws it on the
                    // worker thread.
                    if (error != null)
                        throw new Java.Lang.RuntimeException("An error occurred while executing doInBackground()", error);
                    if (IsCancelled)
                        OnCancelled(result);
                    else
                        OnPostExecute(result);
                });
            });
            return this;
        }

        public bool Cancel(bool mayInterruptIfRunning)
        {
            if (Status == AsyncTaskStatus.Finished)
                return false;
            // mayInterruptIfRunning is ignored: only the flag is set and the worker thread is
            // never interrupted.
            return Interlocked.Exchange(ref m_cancelled, 1) == 0;
        }

        protected virtual void OnPreExecute() { }
        protected abstract TResult RunInBackground(params TParams[] @params);
        protected virtual void OnProgressUpdate(params TProgress[] values) { }
        protected virtual void OnPostExecute(TResult result) { }
        protected virtual void OnCancelled(TResult result) => OnCancelled();
        protected virtual void OnCancelled() { }
    }
}
