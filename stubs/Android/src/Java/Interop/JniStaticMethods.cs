// Stand-in for the Android platform (Java.Interop: JniStaticMethods, JniStaticFields): only the members this project calls.
using Phone;

namespace Java.Interop
{
    /// <summary>Calls "name.signature" static members on the class object of the phone's JavaVM.</summary>
    public sealed class JniStaticMethods
    {
        readonly JniPeerMembers members;

        internal JniStaticMethods(JniPeerMembers members)
        {
            this.members = members;
        }

        public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters)
            => Call(encodedMember, parameters);

        public unsafe bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters)
            => (bool)Call(encodedMember, parameters);

        public unsafe int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters)
            => (int)Call(encodedMember, parameters);

        public unsafe float InvokeSingleMethod(string encodedMember, JniArgumentValue* parameters)
            => (float)Call(encodedMember, parameters);

        public unsafe double InvokeDoubleMethod(string encodedMember, JniArgumentValue* parameters)
            => (double)Call(encodedMember, parameters);

        public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
            => new JniObjectReference(JavaVM.NewLocalRef(Call(encodedMember, parameters)));

        /// <summary>
        /// Called by name on the JavaVM's class object, with no JNI method ID lookup as in
        /// Java.Interop.
        /// </summary>
        unsafe object Call(string encodedMember, JniArgumentValue* parameters)
            => JavaVM.Invoke(JavaVM.Class(members.JniPeerTypeName), encodedMember, parameters);
    }

    public sealed class JniStaticFields
    {
        readonly JniPeerMembers members;

        internal JniStaticFields(JniPeerMembers members)
        {
            this.members = members;
        }

        /// <summary>encodedMember is "NAME.descriptor"; a field nothing has set is null.</summary>
        public JniObjectReference GetObjectValue(string encodedMember)
        {
            // Only the name before '.' is used; Java.Interop also matches the descriptor.
            JavaVM.Class(members.JniPeerTypeName).Values.TryGetValue(encodedMember.Substring(0, encodedMember.IndexOf('.')), out object value);
            return new JniObjectReference(JavaVM.NewLocalRef(value));
        }
    }
}
