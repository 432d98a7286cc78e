namespace Alrinor.Ct.Common.GalsaTra.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// defaultValue when value is null or empty, else value.
        /// </summary>
        public static string DefaultIfEmpty(this string value, string defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>
        /// value as one CSV field: in quotes, with its quotes doubled, when it holds a comma, a quote
        /// or a line break; else as it is.
        /// </summary>
        public static string ToCsvField(this string value)
        {
            return value != null && value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0
                ? "\"" + value.Replace("\"", "\"\"") + "\""
                : value;
        }
    }
}
