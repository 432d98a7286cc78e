// Stand-in for the Android platform (Java.Lang.Object): the peer members the bindings (003) call.
using System;
using Android.Runtime;
using Java.Interop;
using Phone;

namespace Java.Lang
{
    public partial class Object : IJavaPeerable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public JniObjectReference PeerReference => new JniObjectReference(Handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// The handle a peer starts with: the Java object it wraps (activation), none for a binding type (its
        /// constructor creates its Java object and calls SetHandle), else a plain Java object of its own.
        /// </summary>
        IntPtr PeerHandle(IntPtr handle) => JavaVM.PeerHandle(this, handle);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            JavaVM.Bind(value, this);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
            => GetObject<T>(handle, transfer);

        /// <summary>The peer of the Java object, the same managed object each time.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            T peer = JavaVM.ToManaged<T>(JavaVM.Deref(handle));
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JavaVM.DeleteLocalRef(handle);
            return peer;
        }
    }
}
