/*
 * Apply runs an action on every item, in enumeration order and at once, and stops at the first
 * exception the action throws.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Ct.CableLocators.Common.Extensions
{
    public static class EnumerableExtensions
    {

        public static void Apply<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
            {
                action(item);
            }
        }
    }
}
