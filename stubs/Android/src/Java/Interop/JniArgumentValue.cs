// Stand-in for the Android platform (Java.Interop: JniArgumentValue): only the members this project calls.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
    /// <summary>One JNI call argument; which field is meant is told by the member's signature.</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)] bool z;
        [FieldOffset(0)] char c;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] float f;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] IntPtr l;

        public JniArgumentValue(bool value) : this() { z = value; }
        public JniArgumentValue(char value) : this() { c = value; }
        public JniArgumentValue(int value) : this() { i = value; }
        public JniArgumentValue(float value) : this() { f = value; }
        public JniArgumentValue(double value) : this() { d = value; }
        public JniArgumentValue(IntPtr value) : this() { l = value; }

        /// <summary>The value as the JNI type descriptor character names it ('L' and '[' give the handle).</summary>
        internal object Read(char descriptor) => descriptor switch
        {
            'Z' => z,
            'C' => c,
            'I' => i,
            'J' => j,
            'F' => f,
            'D' => d,
            _ => l,
        };
    }
}
