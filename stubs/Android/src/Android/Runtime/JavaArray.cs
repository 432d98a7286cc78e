// Stand-in for the Android platform (Android.Runtime.JavaArray<T>): only the members this project calls.
using System;
using System.Collections.ObjectModel;
using Phone;

namespace Android.Runtime
{
    /// <summary>A managed view of a Java array of the phone's JavaVM (fixed size, as in Java).</summary>
    public sealed class JavaArray<T> : Collection<T>
    {
        JavaArray(T[] java) : base(java)
        {
        }

        public static JavaArray<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return null;
            var array = new JavaArray<T>((T[])JavaVM.Deref(handle));
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JNIEnv.DeleteLocalRef(handle);
            return array;
        }
    }
}
