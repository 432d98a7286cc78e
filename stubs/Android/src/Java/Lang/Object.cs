// Stand-in for the Android platform (Java.Lang.Object): a managed peer with a handle, as the bindings see it.
using System;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Object : IJavaObject, IDisposable
    {
        static long s_nextHandle = 0x1000;

        public Object()
        {
            Handle = PeerHandle(IntPtr.Zero);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = PeerHandle(handle);
        }

        public IntPtr Handle { get; private set; }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public virtual string ToString(string format) => ToString();

        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(long value) => new Long(value);
        public static implicit operator Object(bool value) => new Boolean(value);
        public static implicit operator Object(double value) => new Double(value);
        public static implicit operator Object(float value) => new Float(value);
        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static explicit operator int(Object value) => ((Integer)value).IntValue();
        public static explicit operator long(Object value) => ((Long)value).LongValue();
        public static explicit operator bool(Object value) => ((Boolean)value).BooleanValue();
        public static explicit operator double(Object value) => ((Double)value).DoubleValue();
        public static explicit operator string(Object value) => value?.ToString();
    }
}
