// Stand-in for the Android platform (Java.Lang boxed values: Integer, Long, Float).
namespace Java.Lang
{
    public sealed partial class Integer : Object
    {
        readonly int m_value;
        public Integer(int value) { m_value = value; }
        public int IntValue() => m_value;
        public override string ToString() => m_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Integer other && other.m_value == m_value;
        public override int GetHashCode() => m_value;
    }

    public sealed partial class Long : Object
    {
        readonly long m_value;
        public Long(long value) { m_value = value; }
        public long LongValue() => m_value;
        public override string ToString() => m_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Long other && other.m_value == m_value;
        public override int GetHashCode() => m_value.GetHashCode();
    }

    public sealed partial class Float : Object
    {
    }
}
