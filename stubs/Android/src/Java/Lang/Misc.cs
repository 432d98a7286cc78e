// Stand-in for the Android platform (Java.Lang: Math, Runnable, Thread, Throwable and exceptions).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public static partial class Math
    {
        public static int Abs(int value) => System.Math.Abs(value);
        public static long Abs(long value) => System.Math.Abs(value);
        public static float Abs(float value) => System.Math.Abs(value);
        public static double Abs(double value) => System.Math.Abs(value);
    }

    public partial interface IRunnable : IJavaObject
    {
        void Run();
    }

    public partial class Runnable : Object, IRunnable
    {
        readonly Action m_action;
        public Runnable() { }
        public Runnable(Action handler) { m_action = handler; }
        public virtual void Run() => m_action?.Invoke();
    }

    public partial class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception cause) : base(message, cause) { }
        public IntPtr Handle => IntPtr.Zero;
        public virtual string LocalizedMessage => Message;
        public void Dispose() { }
    }

    public partial class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception cause) : base(message, cause) { }
    }

    public partial class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, System.Exception cause) : base(message, cause) { }
    }

    public partial class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }

    public partial class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }
}
