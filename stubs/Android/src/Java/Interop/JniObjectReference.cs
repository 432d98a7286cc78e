// Stand-in for the Android platform (Java.Interop: JniObjectReference): only the members this project calls.
using System;

namespace Java.Interop
{
    /// <summary>A reference to a Java-side value of the phone's JavaVM, named by its handle.</summary>
    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }
}
