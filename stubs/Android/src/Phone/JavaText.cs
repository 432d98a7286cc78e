// Stand-in for the Android platform (Java-side helpers: string formats, wrapped managed values).

namespace Phone
{
    public static class JavaText
    {
        /// <summary>A managed value seen as a Java object.</summary>
        public static global::Java.Lang.Object Wrap(object value) => value == null ? null : new Wrapper(value);

        sealed class Wrapper : global::Java.Lang.Object
        {
            public Wrapper(object value) { Value = value; }
            public object Value { get; }
            public override string ToString() => Value.ToString();
            public override bool Equals(object obj) => obj is Wrapper w && Equals(w.Value, Value);
            public override int GetHashCode() => Value.GetHashCode();
        }
    }
}
