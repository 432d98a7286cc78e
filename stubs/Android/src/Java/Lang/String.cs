// Stand-in for the Android platform (Java.Lang.String and Java.Lang.ICharSequence).
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    public partial interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        int Length();
        string ToString();
    }

    public sealed partial class String : Object, ICharSequence
    {
        readonly string m_value;

        public String(string value) { m_value = value ?? ""; }

        public int Length() => m_value.Length;
        public override string ToString() => m_value;
        public override bool Equals(object obj) => obj is String other && other.m_value == m_value;
        public override int GetHashCode() => m_value.GetHashCode();
        public IEnumerator<char> GetEnumerator() => m_value.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => m_value.GetEnumerator();

        public static implicit operator String(string value) => value == null ? null : new String(value);
    }
}
