/*
 * Wraps a comparer for the portable sort and search methods so that a null operand of a reference
 * type throws SpcfUnsupportedOperationException. Strings with no comparer are compared ordinally,
 * and other types use the given comparer or Comparer<T>.Default. Both type flags are worked out
 * once, in the constructor.
 */
using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    [Serializable()]
    internal class SpcfNullCheckComparatorDecorator<T> : IComparer<T>
    {
        private readonly bool isValueType;
        private readonly bool isStringType;
        private readonly IComparer<T> comparer;

        public SpcfNullCheckComparatorDecorator()
        {
            isValueType = typeof(T).IsValueType;
            isStringType = typeof(T).Equals(typeof(String)) || typeof(T).IsSubclassOf(typeof(String));

            // A null comparer for strings tells Compare to use ordinal comparison instead of the
            // culture-sensitive default.
            if (isStringType)
            {
                comparer = null;
            }
            else
            {
                comparer = Comparer<T>.Default;
            }
        }

        public SpcfNullCheckComparatorDecorator(IComparer<T> c)
        {
            isValueType = typeof(T).IsValueType;
            isStringType = typeof(T).Equals(typeof(String)) || typeof(T).IsSubclassOf(typeof(String));
            comparer = c;
        }

        public int Compare(T x, T y)
        {
            // Nullable<T> is a value type too, so its nulls skip this check.
            if (!isValueType)
            {
                if (x == null || y == null)
                {
                    throw new SpcfUnsupportedOperationException("Null compare is not supported in portable sort/searching collection methods.");
                }
            }
            // Ordinal order compares UTF-16 code units, so "B" (66) sorts before "a" (97).
            if (isStringType
                && comparer == null)
                return StringComparer.Ordinal.Compare(x, y);
            return comparer.Compare(x, y);
        }
    }
}
