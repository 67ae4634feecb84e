using System;
using System.Collections.Generic;
using System.Linq;

namespace Mivolix.DeviceAdmin.Agent.Utils.Extentions
{
    /// <summary> IEnumerable's extension for us. </summary>
    public static class IEnumerableExtension
    {
        /// <summary>
        /// Performs sorting by the specified key.
        /// </summary>
        /// <typeparam name="TSource">The type of the t source.</typeparam>
        /// <typeparam name="TKey">The type of the t key.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="keySelector">The key selector.</param>
        /// <param name="isDesc">If true, sort in descending order; otherwise, sort in ascending order.</param>
        /// <returns>IOrderedEnumerable&lt;TSource&gt;.</returns>
        public static IOrderedEnumerable<TSource> OrderOrThenBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, bool isDesc = false)
        {
            if (isDesc)
            {
                // An already ordered source gets this key as a secondary sort, so repeated calls
                // chain.
                if (source is IOrderedEnumerable<TSource>)
                {
                    return (source as IOrderedEnumerable<TSource>).ThenByDescending<TSource, TKey>(keySelector);
                }

                // Any other source starts a new ordering by this key.
                return source.OrderByDescending<TSource, TKey>(keySelector);
            }
            else
            {
                if (source is IOrderedEnumerable<TSource>)
                {
                    return (source as IOrderedEnumerable<TSource>).ThenBy<TSource, TKey>(keySelector);
                }

                return source.OrderBy<TSource, TKey>(keySelector);
            }
        }
    }
}
