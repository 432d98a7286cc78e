// Stand-in for the Android platform (Java.Interop: JniInstanceMethods): only the members this project calls.
using System;
using Phone;

namespace Java.Interop
{
    /// <summary>Creates Java objects of the class and calls "name.signature" members on them.</summary>
    public sealed class JniInstanceMethods
    {
        readonly JniPeerMembers members;

        internal JniInstanceMethods(JniPeerMembers members)
        {
            this.members = members;
        }

        public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            => new JniObjectReference(JavaVM.NewObject(members.JniPeerTypeName, constructorSignature, declaringType, parameters));

        /// <summary>The stand-in object is complete after StartCreateInstance.</summary>
        public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
        }

        public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => Call(encodedMember, self, parameters);

        public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => (bool)Call(encodedMember, self, parameters);

        public unsafe char InvokeVirtualCharMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => (char)Call(encodedMember, self, parameters);

        public unsafe int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => (int)Call(encodedMember, self, parameters);

        public unsafe float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => (float)Call(encodedMember, self, parameters);

        public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => new JniObjectReference(JavaVM.NewLocalRef(Call(encodedMember, self, parameters)));

        /// <summary>
        /// The encoded member goes to JavaVM.Invoke by name, with no JNI method ID lookup such as
        /// Java.Interop performs.
        /// </summary>
        unsafe object Call(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            => JavaVM.Invoke(JavaVM.Deref(self.PeerReference.Handle), encodedMember, parameters);
    }
}
