// Stand-in for the Android platform (Java.Lang: Math, Throwable and exceptions).
using System;
using Android.Runtime;

namespace Java.Lang
{
    public static partial class Math
    {
        public static float Abs(float value) => System.Math.Abs(value);
    }

    public partial class Throwable : System.Exception, IJavaObject
    {
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception cause) : base(message, cause) { }
        /// <summary>
        /// Always zero here: no Java throwable backs this exception, unlike the platform's
        /// Throwable.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { }
    }

    public partial class Exception : Throwable
    {
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception cause) : base(message, cause) { }
    }

    public partial class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, System.Exception cause) : base(message, cause) { }
    }

    public partial class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public partial class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }
}
