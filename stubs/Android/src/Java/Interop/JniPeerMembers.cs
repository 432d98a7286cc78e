// Stand-in for the Android platform (Java.Interop: JniPeerMembers, JniType): only the members this project calls.
using System;
using Phone;

namespace Java.Interop
{
    /// <summary>The Java class a binding calls, with its constructor, method and field invokers.</summary>
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
            JavaVM.RegisterBinding(jniPeerTypeName, managedPeerType);
        }

        public string JniPeerTypeName { get; }

        public Type ManagedPeerType { get; }

        public JniType JniPeerType { get; }

        public JniInstanceMethods InstanceMethods { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniStaticFields StaticFields { get; }
    }

    public sealed class JniType
    {
        internal JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JavaVM.ClassHandle(name));
        }

        public string Name { get; }

        public JniObjectReference PeerReference { get; }
    }
}
