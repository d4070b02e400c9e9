/*
 * Implements the portable array helpers with System.Array and LINQ, turning .NET argument, cast
 * and rank exceptions into the matching Spcf exceptions. The object sorts use the same default
 * comparator that RBTree uses when it has no comparator, and they fall back to it when the
 * comparator given is null. The object searches do the same. Primitive arrays are sorted and
 * searched with Array.Sort and Array.BinarySearch in their natural order. Equality and fill share
 * one generic helper each across all element types.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// Array helpers over System.Array. Object sorts are stable and reject null elements, as the
    /// list sorts do; the binary searches return -(insertion point) - 1 for a missing item.
    /// </summary>
    public class SpcfArraysUtilImpl : SpcfArraysUtil
    {
        public SpcfArraysUtilImpl()
        {
        }

        #region Copy and resize

        protected override void DoCopy(Object sourceArray, int sourceArrayStartPosition, Object destinationArray, int destinationArrayStartPosition, int count)
        {
            try
            {
                // A source or destination that is not an array fails in the cast inside the try
                // and is reported as a class cast error; a null one passes the cast and Array.Copy
                // reports it as ArgumentNullException.
                Array.Copy((Array)sourceArray, sourceArrayStartPosition, (Array)destinationArray, destinationArrayStartPosition, count);
            }
            catch (ArgumentNullException e)
            {
                // This catch must stay before the ArgumentException one, because
                // ArgumentNullException derives from it and would otherwise be reported as an
                // index error.
                throw new SpcfNullPointerException(e);
            }
            catch (ArgumentException e)
            {
                // Also covers ArgumentOutOfRangeException: a negative position or count, or a
                // range past the end of either array.
                throw new SpcfIndexOutOfBoundsException(e);
            }
            catch (InvalidCastException e)
            {
                throw new SpcfClassCastException(e);
            }
            catch (ArrayTypeMismatchException e)
            {
                throw new SpcfClassCastException(e);
            }
            catch (RankException e)
            {
                // Array.Copy throws RankException when the two arrays have different numbers of
                // dimensions.
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// Always a new array; the first Min(old length, newSize) items are copied over and a null
        /// oldArray counts as empty.
        /// </summary>
        protected override T[] DoResize<T>(T[] oldArray, int newSize)
        {
            // A negative size is rejected here, before any array is allocated.
            SpcfParamValidator.CheckIsNonNegative(newSize, "newSize");
            T[] newArray = new T[newSize];
            if (oldArray != null)
            {
                // For example, a 5-item array resized to 3 keeps items 0 to 2; resized to 8, it
                // keeps all 5, and items 5 to 7 hold default(T).
                Array.Copy(oldArray, newArray, Math.Min(oldArray.Length, newSize));
            }
            return newArray;
        }

        #endregion Copy and resize

        #region Sort

        protected override void DoSort<T>(T[] a)
        {
            SortStable(a, new SpcfNullCheckComparatorDecorator<T>());
        }

        protected override void DoSort<T>(T[] a, ISpcfComparator<T> comparator)
        {
            if (comparator == null)
            {
                // A null comparator means natural order, so both overloads sort the same way.
                DoSort(a);
            }
            else
            {
                SortStable(a, comparator);
            }
        }

        protected override void DoSort(long[] a) { SortPrimitive(a); }
        protected override void DoSort(int[] a) { SortPrimitive(a); }
        protected override void DoSort(short[] a) { SortPrimitive(a); }
        protected override void DoSort(char[] a) { SortPrimitive(a); }
        protected override void DoSort(byte[] a) { SortPrimitive(a); }
        protected override void DoSort(double[] a) { SortPrimitive(a); }
        protected override void DoSort(float[] a) { SortPrimitive(a); }

        /// <summary>
        /// OrderBy keeps equal items in their original order, as the portable sort promises.
        /// </summary>
        private static void SortStable<T>(T[] a, IComparer<T> comparer)
        {
            SpcfParamValidator.CheckIsNotNull(a, "array");
            try
            {
                // The sorted result is fully built before anything is written back, so a
                // comparison that throws leaves the caller's array unchanged. Copying back into a
                // keeps the sort in place for the caller.
                T[] sorted = a.OrderBy(item => item, comparer).ToArray();
                Array.Copy(sorted, a, a.Length);
            }
            catch (ArgumentException e)
            {
                // The elements do not implement IComparable.
                throw new SpcfClassCastException(e);
            }
        }

        private static void SortPrimitive<T>(T[] a)
        {
            SpcfParamValidator.CheckIsNotNull(a, "array");
            // Sorts in place in the element type's default order.
            Array.Sort(a);
        }

        #endregion Sort

        #region Search

        protected override int DoSearch<T>(T[] a, T obj)
        {
            SpcfParamValidator.CheckIsNotNull(a, "array");
            try
            {
                // The array must already be sorted in this same order. A match returns its index;
                // a miss returns the bitwise complement of the insertion point, e.g. searching 4
                // in {1, 3, 5} gives insertion point 2 and returns -3.
                return Array.BinarySearch(a, obj, new SpcfNullCheckComparatorDecorator<T>());
            }
            catch (InvalidOperationException e)
            {
                // Array.BinarySearch wraps an exception thrown by the comparer in
                // InvalidOperationException, so a SpcfUnsupportedOperationException from the
                // comparator is unwrapped and rethrown as it is. Any other comparer failure is
                // reported as a class cast.
                if (e.InnerException is SpcfUnsupportedOperationException)
                {
                    throw (SpcfUnsupportedOperationException)e.InnerException;
                }
                throw new SpcfClassCastException(e);
            }
        }

        protected override int DoSearch<T>(T[] a, T obj, ISpcfComparator<T> comparator)
        {
            if (comparator == null)
            {
                return DoSearch(a, obj);
            }
            SpcfParamValidator.CheckIsNotNull(a, "array");
            // With a caller-supplied comparator, exceptions from the search are not translated.
            return Array.BinarySearch(a, obj, comparator);
        }

        protected override int DoSearch(long[] a, long obj) { return SearchPrimitive(a, obj); }
        protected override int DoSearch(int[] a, int obj) { return SearchPrimitive(a, obj); }
        protected override int DoSearch(short[] a, short obj) { return SearchPrimitive(a, obj); }
        protected override int DoSearch(char[] a, char obj) { return SearchPrimitive(a, obj); }
        protected override int DoSearch(byte[] a, byte obj) { return SearchPrimitive(a, obj); }
        protected override int DoSearch(float[] a, float obj) { return SearchPrimitive(a, obj); }
        protected override int DoSearch(double[] a, double obj) { return SearchPrimitive(a, obj); }

        private static int SearchPrimitive<T>(T[] a, T obj)
        {
            SpcfParamValidator.CheckIsNotNull(a, "array");
            // Uses the element type's default order; the result follows the same found/complement
            // rule as the object search.
            return Array.BinarySearch(a, obj);
        }

        #endregion Search

        #region Equals

        protected override bool DoEquals<T>(T[] thisArray, T[] thatArray) { return ArraysEqual(thisArray, thatArray); }
        protected override bool DoEquals(long[] a, long[] a2) { return ArraysEqual(a, a2); }
        protected override bool DoEquals(int[] a, int[] a2) { return ArraysEqual(a, a2); }
        protected override bool DoEquals(short[] a, short[] a2) { return ArraysEqual(a, a2); }
        protected override bool DoEquals(char[] a, char[] a2) { return ArraysEqual(a, a2); }
        protected override bool DoEquals(byte[] a, byte[] a2) { return ArraysEqual(a, a2); }
        protected override bool DoEquals(bool[] a, bool[] a2) { return ArraysEqual(a, a2); }
        protected override bool DoEquals(double[] a, double[] a2) { return ArraysEqual(a, a2); }
        protected override bool DoEquals(float[] a, float[] a2) { return ArraysEqual(a, a2); }

        /// <summary>
        /// Two null arrays are equal; otherwise the lengths and the items in order must match.
        /// </summary>
        private static bool ArraysEqual<T>(T[] a, T[] a2)
        {
            // Covers two null arrays and an array compared with itself in one test.
            if (a == a2)
            {
                return true;
            }
            if (a == null || a2 == null || a.Length != a2.Length)
            {
                return false;
            }
            // Uses IEquatable<T> or Equals, so for double[] NaN equals NaN. For nested arrays such
            // as int[][], the inner arrays are compared by reference, not by their contents.
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < a.Length; i++)
            {
                if (!comparer.Equals(a[i], a2[i]))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion Equals

        #region Fill

        protected override void DoFill<T>(T[] a, int fromIndex, int toIndex, T val) { FillRange(a, fromIndex, toIndex, val); }
        protected override void DoFill(long[] a, int fromIndex, int toIndex, long val) { FillRange(a, fromIndex, toIndex, val); }
        protected override void DoFill(int[] a, int fromIndex, int toIndex, int val) { FillRange(a, fromIndex, toIndex, val); }
        protected override void DoFill(short[] a, int fromIndex, int toIndex, short val) { FillRange(a, fromIndex, toIndex, val); }
        protected override void DoFill(char[] a, int fromIndex, int toIndex, char val) { FillRange(a, fromIndex, toIndex, val); }
        protected override void DoFill(byte[] a, int fromIndex, int toIndex, byte val) { FillRange(a, fromIndex, toIndex, val); }
        protected override void DoFill(bool[] a, int fromIndex, int toIndex, bool val) { FillRange(a, fromIndex, toIndex, val); }
        protected override void DoFill(double[] a, int fromIndex, int toIndex, double val) { FillRange(a, fromIndex, toIndex, val); }
        protected override void DoFill(float[] a, int fromIndex, int toIndex, float val) { FillRange(a, fromIndex, toIndex, val); }

        /// <summary>
        /// Fills the half-open range [fromIndex, toIndex).
        /// </summary>
        private static void FillRange<T>(T[] a, int fromIndex, int toIndex, T val)
        {
            SpcfParamValidator.CheckIsNotNull(a, "array");
            // The order is checked before the bounds, so on a 5-item array (3, 1) is an illegal
            // argument, while (-1, 2) and (0, 6) are index errors.
            if (fromIndex > toIndex)
            {
                throw new SpcfIllegalArgumentException("fromIndex(" + fromIndex + ") > toIndex(" + toIndex + ")");
            }
            if (fromIndex < 0 || toIndex > a.Length)
            {
                throw new SpcfIndexOutOfBoundsException("Fill range " + fromIndex + " to " + toIndex + " is outside the array.");
            }
            // When fromIndex equals toIndex the range is empty and nothing is written, e.g. (2,
            // 2).
            for (int i = fromIndex; i < toIndex; i++)
            {
                a[i] = val;
            }
        }

        #endregion Fill
    }
}
