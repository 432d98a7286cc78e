// Stand-in for the Android platform (Java.Util.UUID): only the members this project calls.
namespace Java.Util
{
    public sealed partial class UUID : Java.Lang.Object
    {
        readonly System.Guid m_value;

        UUID(System.Guid value) { m_value = value; }

        public static UUID FromString(string name) => new UUID(System.Guid.Parse(name));

        public override string ToString() => m_value.ToString();
    }
}
