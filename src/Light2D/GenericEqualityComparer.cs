using System;
using System.Collections.Generic;

namespace Light2D {
    /// <summary>
    /// Equality comparer that allows using custom equality and hash
    /// functions passed as lambdas.
    /// </summary>
    internal class GenericEqualityComparer<T> : IEqualityComparer<T> {
        // The custom equality function.
        private Func<T, T, bool> equality;

        // The custom hash function.
        private Func<T, int> hash;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Light2D.
        /// GenericEqualityComparer`1"/> class.
        /// </summary>
        /// <param name="equality">The custom equality function.</param>
        /// <param name="hash">The custom hash function.</param>
        public GenericEqualityComparer(Func<T, T, bool> equality,
            Func<T, int> hash)
        {
            this.equality = equality;
            this.hash = hash;
        }

        /// <summary>
        /// Determines whether the specified objects are the same reference,
        /// or are both non-null and pass the custom equality function.
        /// </summary>
        /// <param name="x">The first object.</param>
        /// <param name="y">The second object.</param>
        /// <returns><c>true</c> if the specified objects <paramref name=
        /// "x"/> and <paramref name="y"/> are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(T x, T y)
        {
            // Two nulls are the same reference, so they compare equal here.
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            // Exactly one null is never equal, so equality never receives null. Non-nullable value
            // types are boxed by both checks and always fall through to equality.
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
            {
                return false;
            }
            return this.equality(x, y);
        }

        /// <summary>
        /// Serves as a hash function for the specified object with the
        /// custom hash function.
        /// </summary>
        /// <returns>A hash code for the specified object.</returns>
        /// <param name="obj">The object for which a hash code is to be
        /// returned.</param>
        public int GetHashCode(T obj)
        {
            // obj is passed through as given, possibly null. Values that equality treats as equal
            // must produce the same hash.
            return hash(obj);
        }
    }
}
