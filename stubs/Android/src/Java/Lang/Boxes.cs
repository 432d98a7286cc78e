// Stand-in for the Android platform (Java.Lang boxed values: Integer, Long, Boolean, Double, Float).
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

    public sealed partial class Boolean : Object
    {
        readonly bool m_value;
        public Boolean(bool value) { m_value = value; }
        public bool BooleanValue() => m_value;
        public override string ToString() => m_value ? "true" : "false";
        public override bool Equals(object obj) => obj is Boolean other && other.m_value == m_value;
        public override int GetHashCode() => m_value.GetHashCode();
    }

    public sealed partial class Double : Object
    {
        readonly double m_value;
        public Double(double value) { m_value = value; }
        public double DoubleValue() => m_value;
        public override string ToString() => m_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Double other && other.m_value == m_value;
        public override int GetHashCode() => m_value.GetHashCode();
    }

    public sealed partial class Float : Object
    {
        readonly float m_value;
        public Float(float value) { m_value = value; }
        public float FloatValue() => m_value;
        public override string ToString() => m_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Float other && other.m_value == m_value;
        public override int GetHashCode() => m_value.GetHashCode();
    }
}
