// Stand-in for the Android platform (Android.Runtime.JNIEnv): only the members this project calls.
using System;
using Phone;

namespace Android.Runtime
{
    /// <summary>Handles, arrays and strings of the phone's JavaVM.</summary>
    public static class JNIEnv
    {
        /// <summary>A new Java array holding a copy of the managed one; the Java side writes only into the copy.</summary>
        public static IntPtr NewArray(char[] array) => array == null ? IntPtr.Zero : JavaVM.NewLocalRef(array.Clone());

        public static void CopyArray(IntPtr src, char[] dest) => Array.Copy((char[])JavaVM.Deref(src), dest, dest.Length);

        public static void CopyArray(char[] src, IntPtr dest) => Array.Copy(src, (char[])JavaVM.Deref(dest), src.Length);

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            if (array_ptr == IntPtr.Zero)
                return null;
            var array = (Array)((Array)JavaVM.Deref(array_ptr)).Clone();
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(array_ptr);
            return array;
        }

        public static void DeleteLocalRef(IntPtr jobject) => JavaVM.DeleteLocalRef(jobject);

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : JavaVM.NewLocalRef(JavaVM.Deref(value.Handle));

        public static IntPtr NewString(string text) => JavaVM.NewLocalRef(text);

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = (string)JavaVM.Deref(value);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(value);
            return text;
        }
    }
}
