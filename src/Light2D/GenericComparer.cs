/*
 * Wraps a comparison delegate as an IComparer for use in sorting and ordered collections.
 */
using System;
using System.Collections.Generic;

namespace Light2D {
    internal class GenericComparer<T> : IComparer<T> {
        private Func<T, T, int> comparer;

        public GenericComparer(Func<T, T, int> comparer)
        {
            this.comparer = comparer;
        }

        public int Compare(T x, T y)
        {
            // The delegate's result is returned unchanged, so it must follow IComparer sign rules.
            return comparer(x, y);
        }
    }
}
