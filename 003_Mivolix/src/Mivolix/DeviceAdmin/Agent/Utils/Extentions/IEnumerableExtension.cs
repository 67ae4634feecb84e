/*
 * Lets callers add sort keys without tracking whether ordering has begun: the first key becomes
 * OrderBy and later keys become ThenBy, ascending or descending.
 */
using System.Collections.Generic;
using System.Linq;

namespace Mivolix.DeviceAdmin.Agent.Utils.Extentions
{
    public static class IEnumerableExtension
    {
        public static IOrderedEnumerable<TSource> OrderOrThenBy<TSource, TKey>(this IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector, bool isDesc = false)
        {
            if (isDesc)
            {
                // The check is on the runtime type, so any source that is already ordered, even by
                // an earlier unrelated OrderBy, gets this key only as a secondary key.
                return (source is IOrderedEnumerable<TSource>) ? (source as IOrderedEnumerable<TSource>).ThenByDescending(keySelector) : source.OrderByDescending(keySelector);
            }

            return (source is IOrderedEnumerable<TSource>) ? (source as IOrderedEnumerable<TSource>).ThenBy(keySelector) : source.OrderBy(keySelector);
        }
    }
}
