using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/** The <code>SpcfArraysUtil</code> class contains function that operate or return arrays of data.
	Implementation of this interface is expected to provide equivalent functionality to java.util.Arrays class and System.arraycopy function.
*/
	public abstract class SpcfArraysUtil
	{
		/// <summary>
		/// The instance is created once, when the class is first used, and every static method
		/// below delegates to it, so the factory must be ready before any helper here is called.
		/// </summary>
		private static SpcfArraysUtil sArraysUtil = SpcfFactory.Instance.CreateArraysUtil();

		// Copies an array from the specified source array, beginning at the specified position, to the specified position of the destination array.
		protected abstract void DoCopy(Object sourceArray, int sourceArrayStartPosition, Object destinationArray, int destinationArrayStartPosition, int count);
	
		// Resizes the oldArray to newSize.  copies old array instance and creates a new array of newSize and copy the old values to the new array.
		protected abstract T[] DoResize<T>(T[] oldArray, int newSize);

		// Sorts array in the natural ascending order.
		protected abstract void DoSort<T>(T[] a);
		// Sorts-in-the-place specified array into ascending order, according to the natural ordering of its elements using a comparator.
		protected abstract void DoSort<T>(T[] a, ISpcfComparator<T> comparator);
		// Sorts int, short, char, byte, float, double arrays into ascending numerical order.
		protected abstract void DoSort(long[] a);
		/// <summary>
		/// The other primitive sorts follow the same contract as the long overload above.
		/// </summary>
		protected abstract void DoSort(int[] a);
		protected abstract void DoSort(short[] a);
		protected abstract void DoSort(char[] a);
		protected abstract void DoSort(byte[] a);
		protected abstract void DoSort(double[] a);
		protected abstract void DoSort(float[] a);

		/* Searches for the specified object into the specific array element without comparator using the binary search algorithm. Array must be sorted before invoking the search for proper results.
			Returns index of the searched object. -1 returned if object doesn't exist in the specified array.
			Uses == to compare objects in an array.
		*/
		protected abstract int DoSearch<T>(T[] a, T obj);

		/* Search for some object into the specific array element using passed comparator (using binary search algorithm). Array must be sorted before invoking the search for proper results.
			Returns index of the searched object. -1 returned if object doesn't exist in the specified array.
		 */
		protected abstract int DoSearch<T>(T[] a, T obj, ISpcfComparator<T> comparator);

		/* Search for an object into a sorted array of longs using a binary search algorithm.
			 Uses == to compare objects in an array.
			 Following "primitive" DoSearch functions work the same way.
		 */
		protected abstract int DoSearch(long[] a, long obj);

		/* Search for an object into a sorted array of ints using a binary search algorithm */
		protected abstract int DoSearch(int[] a, int obj);

		/* Search for an object into a sorted array of shorts using a binary search algorithm */
		protected abstract int DoSearch(short[] a, short obj);

		/* Search for an object into a sorted array of chars using a binary search algorithm */
		protected abstract int DoSearch(char[] a, char obj);

		/* Search for an object into a sorted array of byte using a binary search algorithms.*/
		protected abstract int DoSearch(byte[] a, byte obj);

		/* Search for an object into a sorted array of float using a binary search algorithm.	*/
		protected abstract int DoSearch(float[] a, float obj);

		/* Search for an object into a sorted array of double using a binary search algorithm. */
		protected abstract int DoSearch(double[] a, double obj);

		/* Verifies that both arguments are arrays.
			If yes then checks is types are the same. For example function is used in Equals to
			determine if first and second arrays are equal.
		*/
		protected abstract bool DoEquals<T>(T[] thisArray, T[] thatArray);

		/* Checks whether arg1 and arg2 are the arrays of the same length but of different types */
		protected abstract bool DoEquals(long[] a, long[] a2);
		/// <summary>
		/// The remaining primitive overloads compare arrays element by element in the same way as
		/// the long overload.
		/// </summary>
		protected abstract bool DoEquals(int[] a, int[] a2);
		protected abstract bool DoEquals(short[] a, short[] a2);
		protected abstract bool DoEquals(char[] a, char[] a2);
		protected abstract bool DoEquals(byte[] a, byte[] a2);
		protected abstract bool DoEquals(bool[] a, bool[] a2);
		protected abstract bool DoEquals(double[] a, double[] a2);
		protected abstract bool DoEquals(float[] a, float[] a2);


		// Fills size of passed array with provided value
		protected abstract void DoFill<T>(T[] a, int fromIndex, int toIndex, T val);
		/// <summary>
		/// The primitive fill overloads take the same half-open range as the generic one: fromIndex
		/// is included, toIndex is not.
		/// </summary>
		protected abstract void DoFill(long[] a, int fromIndex, int toIndex, long val);
		protected abstract void DoFill(int[] a, int fromIndex, int toIndex, int val);
		protected abstract void DoFill(short[] a, int fromIndex, int toIndex, short val);
		protected abstract void DoFill(char[] a, int fromIndex, int toIndex, char val);
		protected abstract void DoFill(byte[] a, int fromIndex, int toIndex, byte val);
		protected abstract void DoFill(bool[] a, int fromIndex, int toIndex, bool val);
		protected abstract void DoFill(double[] a, int fromIndex, int toIndex, double val);
		protected abstract void DoFill(float[] a, int fromIndex, int toIndex, float val);

		#region Static Functions

		/* Attempts to compare the contents of two arrays, both of the same type. */
		public static bool Equals<T>(T[] thisArray, T[] thatArray)
		{
			// All public helpers pass straight through to the factory-supplied instance, so checks
			// on range and null are done there, not here.
			return sArraysUtil.DoEquals<T>(thisArray, thatArray);
		}

		public static bool Equals(long[] a, long[] a2)
		{
			return sArraysUtil.DoEquals(a, a2);
		}
		public static bool Equals(int[] a, int[] a2)
		{
			return sArraysUtil.DoEquals(a, a2);
		}
		public static bool Equals(short[] a, short[] a2)
		{
			return sArraysUtil.DoEquals(a, a2);
		}
		public static bool Equals(char[] a, char[] a2)
		{
			return sArraysUtil.DoEquals(a, a2);
		}
		public static bool Equals(byte[] a, byte[] a2)
		{
			return sArraysUtil.DoEquals(a, a2);
		}
		public static bool Equals(bool[] a, bool[] a2)
		{
			return sArraysUtil.DoEquals(a, a2);
		}
		public static bool Equals(double[] a, double[] a2)
		{
			return sArraysUtil.DoEquals(a, a2);
		}
		public static bool Equals(float[] a, float[] a2)
		{
			return sArraysUtil.DoEquals(a, a2);
		}


		// Fills size of passed array with provided value
		public static void Fill<T>(T[] a, T val)
		{
			// A null array is passed on with the range 0 to 0 rather than rejected here, so the
			// implementation decides what an empty or null fill does.
			sArraysUtil.DoFill<T>(a, 0, (a != null ? a.Length : 0), val);
		}
		public static void Fill<T>(T[] a, int fromIndex, int toIndex, T val)
		{
			sArraysUtil.DoFill<T>(a, fromIndex, toIndex, val);
		}

		public static void Fill(long[] a, long val)
		{
			sArraysUtil.DoFill(a, 0, (a != null ? a.Length : 0), val);
		}
		public static void Fill(long[] a, int fromIndex, int toIndex, long val)
		{
			sArraysUtil.DoFill(a, fromIndex, toIndex, val);
		}

		public static void Fill(int[] a, int val)
		{
			sArraysUtil.DoFill(a, 0, (a != null ? a.Length : 0), val);
		}
		public static void Fill(int[] a, int fromIndex, int toIndex, int val)
		{
			sArraysUtil.DoFill(a, fromIndex, toIndex, val);
		}

		public static void Fill(short[] a, short val)
		{
			sArraysUtil.DoFill(a, 0, (a != null ? a.Length : 0), val);
		}
		public static void Fill(short[] a, int fromIndex, int toIndex, short val)
		{
			sArraysUtil.DoFill(a, fromIndex, toIndex, val);
		}
		
		public static void Fill(char[] a, char val)
		{
			sArraysUtil.DoFill(a, 0, (a != null ? a.Length : 0), val);
		}
		public static void Fill(char[] a, int fromIndex, int toIndex, char val)
		{
			sArraysUtil.DoFill(a, fromIndex, toIndex, val);
		}
		
		public static void Fill(byte[] a, byte val)
		{
			sArraysUtil.DoFill(a, 0, (a != null ? a.Length : 0), val);
		}
		public static void Fill(byte[] a, int fromIndex, int toIndex, byte val)
		{
			sArraysUtil.DoFill(a, fromIndex, toIndex, val);
		}
		
		public static void Fill(bool[] a, bool val)
		{
			sArraysUtil.DoFill(a, 0, (a != null ? a.Length : 0), val);
		}
		public static void Fill(bool[] a, int fromIndex, int toIndex, bool val)
		{
			sArraysUtil.DoFill(a, fromIndex, toIndex, val);
		}
		
		public static void Fill(double[] a, double val)
		{
			sArraysUtil.DoFill(a, 0, (a != null ? a.Length : 0), val);
		}
		public static void Fill(double[] a, int fromIndex, int toIndex, double val)
		{
			sArraysUtil.DoFill(a, fromIndex, toIndex, val);
		}

		public static void Fill(float[] a, float val)
		{
			sArraysUtil.DoFill(a, 0, (a != null ? a.Length : 0), val);
		}
		public static void Fill(float[] a, int fromIndex, int toIndex, float val)
		{
			sArraysUtil.DoFill(a, fromIndex, toIndex, val);
		}
		
		
		// The function sorts the passed array in the natural ascending order.
		public static void Sort<T>(T[] a)
		{
			// The order depends on the elements' own comparison, so elements must be mutually
			// comparable.
			sArraysUtil.DoSort<T>(a);
		}

		/* sorts-in-the-place the specified array into ascending order, according to the natural ordering of its elements
		  using a comparator.*/
		public static void Sort<T>(T[] a, ISpcfComparator<T> comparator)
		{
			sArraysUtil.DoSort<T>(a, comparator);
		}

		/* Search for an specified object in a specified array using a binary search algorithm */
		public static int Search<T>(T[] a, T obj)
		{
			// Results are only meaningful if the array has already been sorted in the same order
			// the search expects.
			return sArraysUtil.DoSearch<T>(a, obj);
		}

		/* Search for an specified object in a specified array using a binary search algorithm and specified Comparator */
		public static int Search<T>(T[] a, T obj, ISpcfComparator<T> comparator)
		{
			// The comparator must give the same order the array was sorted with, or the binary
			// search can miss elements that are present.
			return sArraysUtil.DoSearch<T>(a, obj, comparator);
		} 

		/* search for an object into a sorted array of longs using a binary search algorithm */
		public static int Search(long[] a, long obj)
		{
			return sArraysUtil.DoSearch(a, obj);
		}

		/* search for an object into a sorted array of ints using a binary search algorithm */ 
		public static int Search(int[] a, int obj)
		{
			return sArraysUtil.DoSearch(a, obj);
		}

		/* search for an object into a sorted array of shorts using a binary search algorithm */
		public static int Search(short[] a, short obj)
		{
			return sArraysUtil.DoSearch(a, obj);
		}

		/* search for an object into a sorted array of chars using a binary search algorithm*/
		public static int Search(char[] a, char obj)
		{
			return sArraysUtil.DoSearch(a, obj);
		}

		/* search for an object into a sorted array of byte using a binary search algorithms.*/
		public static int Search(byte[] a, byte obj)
		{
			return sArraysUtil.DoSearch(a, obj);
		}

		/* search for an object into a sorted array of float using a binary search algorithm.	*/
		public static int Search(float[] a, float obj)
		{
			return sArraysUtil.DoSearch(a, obj);
		}

		/* search for an object into a sorted array of double using a binary search algorithm */
		public static int Search(double[] a, double obj)
		{
			return sArraysUtil.DoSearch(a, obj);
		}

		/* sorts int, short, char, byte, float, double arrays into ascending numerical order */
		public static void Sort(long[] a)
		{
			sArraysUtil.DoSort(a);
		}
		public static void Sort(int[] a)
		{
			sArraysUtil.DoSort(a);
		}
		public static void Sort(short[] a)
		{
			sArraysUtil.DoSort(a);
		}
		public static void Sort(char[] a)
		{
			sArraysUtil.DoSort(a);
		}
		public static void Sort(byte[] a)
		{
			sArraysUtil.DoSort(a);
		}
		public static void Sort(double[] a)
		{
			sArraysUtil.DoSort(a);
		}
		public static void Sort(float[] a)
		{
			sArraysUtil.DoSort(a);
		}

		/* Copies an array from the specified source array, beginning at the specified position, to the specified position of the destination array. */
		public static void Copy(Object sourceArray, int sourceArrayStartPosition, Object destinationArray, int destinationArrayStartPosition, int count)
		{
			// Source and destination are plain objects, so the array types are only checked by the
			// implementation at run time.
			sArraysUtil.DoCopy(sourceArray, sourceArrayStartPosition, destinationArray, destinationArrayStartPosition, count);
		}

		/* Copy array of typed objects to the new array with newSize. */
		public static T[] Resize<T>(T[] oldArray, int newSize)
		{
			// A new array is returned and the caller must use it, since the old one keeps its
			// length. For example, resizing a 5-element array to 3 keeps the first 3 values.
			return sArraysUtil.DoResize<T>(oldArray, newSize);
		}
		// Copy array of long to the array with newSize.
		public static long[] Resize(long[] oldArray, int newSize)
		{
			return sArraysUtil.DoResize<long>(oldArray, newSize);
		}
		// Copy array of int to the array with newSize.
		public static int[] Resize(int[] oldArray, int newSize)
		{
			return sArraysUtil.DoResize<int>(oldArray, newSize);
		}
		// Copy array of short to the array with newSize.
		public static short[] Resize(short[] oldArray, int newSize)
		{ 
			return sArraysUtil.DoResize<short>(oldArray, newSize);
		}
		// Copy array of char to the array with newSize.
		public static char[] Resize(char[] oldArray, int newSize)
		{
			return sArraysUtil.DoResize<char>(oldArray, newSize);
		}
		// Copy array of byte to the array with newSize.
		public static byte[] Resize(byte[] oldArray, int newSize)
		{
			return sArraysUtil.DoResize<byte>(oldArray, newSize);
		}
		// Copy array of double to the array with newSize.
		public static double[] Resize(double[] oldArray, int newSize)
		{
			return sArraysUtil.DoResize<double>(oldArray, newSize);
		}
		// Copy array of float to the array with newSize.
		public static float[] Resize(float[] oldArray, int newSize)
		{
			return sArraysUtil.DoResize<float>(oldArray, newSize);
		}

		/// <summary>
		/// Unlike the shared static instance, this returns a new instance from the factory on each
		/// call.
		/// </summary>
		public static SpcfArraysUtil CreateInstance()
		{
			return SpcfFactory.Instance.CreateArraysUtil();
		}
		#endregion

	}
}
