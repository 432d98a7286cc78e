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
    }
}
