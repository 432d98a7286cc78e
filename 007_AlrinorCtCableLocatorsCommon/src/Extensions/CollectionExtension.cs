/*
 * Adds AddRange to any ICollection: a List uses its own AddRange, and any other collection
 * receives the items one at a time through Apply and Add.
 */
using System.Collections.Generic;

namespace Alrinor.Ct.CableLocators.Common.Extensions
{
    public static class CollectionExtension
    {

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection is List<T> list)
            {
                list.AddRange(items);
            }
            else
            {
                items.Apply(collection.Add);
            }
        }
    }
}
