// Stand-in for the Android platform (Java-side helpers: string formats, wrapped managed values).
using System.Globalization;
using System.Text;

namespace Phone
{
    public static class JavaText
    {
        /// <summary>A Java format string (%s, %d, %1$s, %.2f, %%) applied to its arguments.</summary>
        public static string Format(string format, params global::Java.Lang.Object[] args)
        {
            var sb = new StringBuilder();
            int next = 0;
            for (int i = 0; i < format.Length; i++)
            {
                char c = format[i];
                if (c != '%' || i + 1 >= format.Length)
                {
                    sb.Append(c);
                    continue;
                }
                int j = i + 1;
                if (format[j] == '%') { sb.Append('%'); i = j; continue; }
                if (format[j] == 'n') { sb.Append('\n'); i = j; continue; }
                int start = j;
                while (j < format.Length && !char.IsLetter(format[j]))
                    j++;
                string spec = format.Substring(start, j - start);
                char conv = j < format.Length ? format[j] : 's';
                int index = next++;
                int dollar = spec.IndexOf('$');
                if (dollar > 0)
                {
                    index = int.Parse(spec.Substring(0, dollar)) - 1;
                    spec = spec.Substring(dollar + 1);
                    next--;
                }
                var arg = args != null && index < args.Length ? args[index] : null;
                string text = arg?.ToString() ?? "null";
                if ((conv == 'f' || conv == 'F') && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                {
                    int dot = spec.IndexOf('.');
                    int digits = dot >= 0 ? int.Parse(spec.Substring(dot + 1)) : 6;
                    text = d.ToString("F" + digits, CultureInfo.CurrentCulture);
                }
                sb.Append(text);
                i = j;
            }
            return sb.ToString();
        }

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
