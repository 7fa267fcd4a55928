using System;
using System.Collections.Generic;

namespace VmApp.DataModel
{
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// Merges two sequences that are each ordered by key into one ordered sequence. Where both
        /// hold the same key, the item from second replaces the one from first.
        /// </summary>
        public static IEnumerable<T> MergeSorted<T, TKey>(this IEnumerable<T> first, IEnumerable<T> second, Func<T, TKey> keySelector)
        {
            var comparer = Comparer<TKey>.Default;
            using (IEnumerator<T> a = first.GetEnumerator(), b = second.GetEnumerator())
            {
                bool moreA = a.MoveNext(), moreB = b.MoveNext();
                while (moreA || moreB)
                {
                    int diff = !moreA ? 1 : !moreB ? -1 : comparer.Compare(keySelector(a.Current), keySelector(b.Current));
                    if (diff < 0)
                    {
                        yield return a.Current;
                        moreA = a.MoveNext();
                        continue;
                    }
                    if (diff == 0)
                        moreA = a.MoveNext();
                    yield return b.Current;
                    moreB = b.MoveNext();
                }
            }
        }

        public static IEnumerable<T> AppendIfNotNull<T>(this IEnumerable<T> source, T item) where T : class
        {
            return item == null ? source : System.Linq.Enumerable.Append(source, item);
        }
    }
}
