namespace GenericFramework
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Extended methods for IEnumerable Class.
    /// </summary>
    public static class IEnumerableExtension
    {
        #region Public Methods

        /// <summary>
        /// Gets the values as string from a collection with delimiter.
        /// </summary>
        /// <typeparam name="T">The type of collection which extended here.</typeparam>
        /// <param name="list">The collection.</param>
        /// <returns>Values each followed by a | delimiter</returns>
        public static string GetValuesAsString<T>(this IEnumerable<T> list)
        {
            var builder = new StringBuilder();
            foreach (var item in list)
            {
                // Every item, including the last one, is followed by "|", so the result ends with
                // the delimiter; an empty list gives "".
                builder.Append(item + "|");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Convert collection to Data Table.
        /// </summary>
        /// <typeparam name="T">The collection type to be converted to data table.</typeparam>
        /// <param name="items">The items.</param>
        /// <returns>Resultant Data Table</returns>
        public static DataTable ToDataTable<T>(this IEnumerable<T> items)
        {
            var tb = new DataTable(typeof(T).Name);

            // Only public instance properties become columns, taken in reflection order, and
            // values are later read in that same order.
            var props = typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            foreach (var prop in props)
            {
                // Nullable value types map to their underlying type, because DataTable columns
                // cannot be typed as Nullable<T>.
                var t = IEnumerableExtension.GetCoreType(prop.PropertyType);
                tb.Columns.Add(prop.Name, t);
            }

            foreach (var item in items)
            {
                var values = new object[props.Length];

                for (var i = 0; i < props.Length; i++)
                {
                    // A null value from a property is stored as DBNull by DataTable.
                    values[i] = props[i].GetValue(item, null);
                }

                tb.Rows.Add(values);
            }

            return tb;
        }

        /// <summary>
        /// Distincts from a collection with a selector delegate.
        /// </summary>
        /// <typeparam name="TSource">The collection type.</typeparam>
        /// <typeparam name="TKey">The selector property type.</typeparam>
        /// <param name="source">The collection.</param>
        /// <param name="keySelector">The property selector.</param>
        /// <returns>Distinct Values from selector from the collection</returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            return source.DistinctBy(keySelector, EqualityComparer<TKey>.Default);
        }

        /// <summary>
        /// Distincts from a collection with a selector delegate, comparer.
        /// </summary>
        /// <typeparam name="TSource">The collection type.</typeparam>
        /// <typeparam name="TKey">The selector property type.</typeparam>
        /// <param name="source">The collection.</param>
        /// <param name="keySelector">The property selector.</param>
        /// <param name="comparer">Comparer for Equality.</param>
        /// <returns>Distinct Values from selector from the collection</returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            // The checks run at once on the call, because the lazy iteration lives in a separate
            // method.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (keySelector == null)
            {
                throw new ArgumentNullException("keySelector");
            }

            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            return IEnumerableExtension.DistinctByImpl(source, keySelector, comparer);
        }

        /// <summary>
        /// Gets distinct with a predicate.
        /// </summary>
        /// <typeparam name="TSource">The collection type.</typeparam>
        /// <param name="source">The source collection.</param>
        /// <param name="predicate">The predicate.</param>
        /// <returns>Distinct With predicate</returns>
        public static IEnumerable<TSource> Distinct<TSource>(this IEnumerable<TSource> source, Func<TSource, TSource, bool> predicate)
        {
            // Distinct also calls GetHashCode, so this only finds duplicates if
            // PredicateEqualityComparer hashes equal items alike.
            return source.Distinct(new PredicateEqualityComparer<TSource>(predicate));
        }

        /// <summary>
        /// Updates the target with source collection using the given equality provider and property updater.
        /// </summary>
        /// <typeparam name="T">The target collection.</typeparam>
        /// <typeparam name="U">The source collection.</typeparam>
        /// <param name="target">The target collection.</param>
        /// <param name="source">The source collection.</param>
        /// <param name="equalityProvider">The equality provider delegate.</param>
        /// <param name="propertyUpdater">The property updater delegate.</param>
        /// <returns>Target collection.</returns>
        public static IEnumerable<T> Update<T, U>(this IEnumerable<T> target, IEnumerable<U> source, Func<T, IEnumerable<U>, U> equalityProvider, Func<T, U, T> propertyUpdater)
        {
            // Runs eagerly, and target is returned as given; for a lazy target, enumerating the
            // result again runs its query again.
            foreach (var item in target)
            {
                U match = equalityProvider(item, source);
                propertyUpdater(item, match);
            }

            return target;
        }

        /// <summary>
        /// Runs an action on all the items in a collection.
        /// </summary>
        /// <typeparam name="T">Type of item inside the collection.</typeparam>
        /// <param name="iEnumerable">An IEnumerable to iterate over.</param>
        /// <param name="action">The Action delegate to run with.</param>
        /// <returns>The same collection.</returns>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> iEnumerable, Action<T> action)
        {
            // A null collection is returned as null rather than throwing.
            if (iEnumerable == null)
            {
                return iEnumerable;
            }

            foreach (var item in iEnumerable)
            {
                action(item);
            }

            return iEnumerable;
        }

        /// <summary>
        /// Recursively flattens a tree rooted on a single object.
        /// </summary>
        /// <typeparam name="T">Flattenable type.</typeparam>
        /// <param name="source">Root node of the tree.</param>
        /// <param name="selector">Function to retrieve child nodes.</param>
        /// <returns>Flattened tree.</returns>
        public static IEnumerable<T> Flatten<T>(this T source, Func<T, IEnumerable<T>> selector) where T : IFlattenable
        {
            // Yields depth-first pre-order: each node comes before its children. A selector that
            // returns null marks a leaf.
            yield return source;
            var children = selector(source);

            if (children != null)
            {
                foreach (var t in children.Flatten(selector))
                {
                    yield return t;
                }
            }
        }

        /// <summary>
        /// Recursively flattens a tree the collection as roots.
        /// </summary>
        /// <typeparam name="T">Flattenable type.</typeparam>
        /// <param name="source">Collection of the root nodes of the tree.</param>
        /// <param name="selector">Function to retrieve child nodes.</param>
        /// <returns>Flattened tree collection.</returns>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> selector)
        {
            // Recursion depth follows tree depth, and a cycle in the children never ends.
            foreach (var item in source)
            {
                yield return item;

                var children = selector(item);
                if (children != null)
                {
                    foreach (var i in children.Flatten(selector))
                    {
                        yield return i;
                    }
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Determines whether the specified type is nullable.
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>True if nullable else false</returns>
        private static bool IsNullable(Type t)
        {
            // Reference types and Nullable<T> count as nullable; plain value types do not.
            return !t.IsValueType || (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(Nullable<>)));
        }

        /// <summary>
        /// Gets the type of the core.
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns>Core type if nullable else actual type.</returns>
        private static Type GetCoreType(Type t)
        {
            if (t != null && IsNullable(t))
            {
                if (!t.IsValueType)
                {
                    return t;
                }
                else
                {
                    // For Nullable<T> this gives T, e.g. int? gives int.
                    return Nullable.GetUnderlyingType(t);
                }
            }
            else
            {
                return t;
            }
        }

        /// <summary>
        /// Distincts from a collection with a selector delegate, comparer impl.
        /// </summary>
        /// <typeparam name="TSource">The collection type.</typeparam>
        /// <typeparam name="TKey">The selector property type.</typeparam>
        /// <param name="source">The collection.</param>
        /// <param name="keySelector">The property selector.</param>
        /// <param name="comparer">Comparer for Equality.</param>
        /// <returns>Distinct Values from selector from the collection</returns>
        private static IEnumerable<TSource> DistinctByImpl<TSource, TKey>(IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            // Keeps the first item seen for each key, in source order. Filtering is lazy and
            // happens during enumeration.
            var knownKeys = new HashSet<TKey>(comparer);
            foreach (var oneItem in source)
            {
                if (knownKeys.Add(keySelector(oneItem)))
                {
                    yield return oneItem;
                }
            }
        }
        #endregion Private Methods
    }
}
