using System;
using System.Collections.Generic;

namespace GenericFramework
{
    /// <summary>
    /// Compares two items with a predicate. The predicate gives no hash, so every item hashes alike
    /// and Distinct falls back to the predicate for each pair.
    /// </summary>
    public class PredicateEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> _predicate;

        public PredicateEqualityComparer(Func<T, T, bool> predicate)
        {
            _predicate = predicate;
        }

        public bool Equals(T x, T y)
        {
            return _predicate(x, y);
        }

        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
}
