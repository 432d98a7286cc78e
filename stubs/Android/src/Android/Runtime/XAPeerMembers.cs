// Stand-in for the Android platform (Android.Runtime.XAPeerMembers, JNINativeWrapper): only the members this project calls.
using System;
using Java.Interop;

namespace Android.Runtime
{
    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    /// <summary>Java never calls into managed overrides on the phone, so the callback delegates stay as they are.</summary>
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }
}
