using System;
using System.Linq;
using System.Reflection;

namespace Alrinor.Ct.Common.GalsaTra.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The attribute of type T on the enum member, or null when the value is no member or has none.
        /// </summary>
        public static T GetAttributeOfType<T>(this Enum enumValue) where T : Attribute
        {
            return enumValue.GetType().GetMember(enumValue.ToString()).FirstOrDefault()?.GetCustomAttribute<T>();
        }
    }
}
