using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// <para>Contains static utility methods operating on 'JalratoCollection'.</para>
	/// </summary>
	public abstract class SpcfCollectionsUtil
	{
		/// <summary>
		/// <para>Singleton instance of the static wrapper object.</para>
		/// </summary>
		private static SpcfCollectionsUtil sCollectionsUtil;

		/// <summary>
		/// The single platform implementation is fixed when the type is first used; every static
		/// call below goes through it.
		/// </summary>
		static SpcfCollectionsUtil()
		{
			sCollectionsUtil = SpcfFactory.Instance.CreateCollectionsUtil ();
		}

		/// <summary>
		/// <para>Rerturns an empty 'JalratoSet'.</para>
		/// </summary>
		public static SpcfSet<T> EmptySet<T> ()
		{
			// Hands the call to the platform object created in the static constructor.
			return sCollectionsUtil.DoEmptySet<T> ();
		}

		/// <summary>
		/// <para>Returns an empty 'JalratoList'.</para>
		/// </summary>
		public static SpcfList<T> EmptyList<T> ()
		{
			// Hands the call to the platform object.
			return sCollectionsUtil.DoEmptyList<T> ();
		}

		/// <summary>
		/// <para>Returns an emtpy 'JalratoMap'.</para>
		/// </summary>
		public static SpcfMap<K, V> EmptyMap<K, V> ()
		{
			// Hands the call to the platform object.
			return sCollectionsUtil.DoEmptyMap<K, V> ();
		}

		/// <summary>
		/// <para>Sorts the specified list into ascending order, acording to teh natural </para>
		/// <para>ordering of its elements.</para>
		/// </summary>
		/// <param name="list">
		/// <para>
		/// The list to be sorted.
		/// </para>
		/// </param>
		public static void Sort<T> (SpcfList<T> list)
		{
			// Sorts in place, by the elements' natural ordering.
			sCollectionsUtil.DoSort<T> (list);
		}

		/// <summary>
		/// <para>Sorts the specified list into ascending order acording to the order induced by the</para>
		/// <para> specified comparator.</para>
		/// </summary>
		/// <param name="list">The list to be sorted.</param>
		/// <param name="c">The comparator that determines the order.</param>
		public static void Sort<T> (SpcfList<T> list, ISpcfComparator<T> c)
		{
			// Sorts in place, with the order taken from c.
			sCollectionsUtil.DoSort<T> (list, c);
		}

		/// <summary>
		/// <para>Searches teh specified list for the specified object, using a binary</para>
		/// <para> search algo. this list must be sorted before this method is called.</para>
		/// </summary>
		/// <return>
		/// <para>Index of the 'JalratoList'.</para>
		/// </return>
		/// <param name="list">
		/// <para>The list : to be searched</para>
		/// </param>
		/// <param name="key">
		/// <para>The key to be searched for.</para>
		/// </param>
		/// <remarks>
		/// <para>The centain index of the specified element sorted in ascending order by the 'Sort'</para>
		/// <para>method if the element is not found; '(-(startpoint of iniertion -1))'</para></remarks>
		public static int Search<T> (SpcfList<T> list, T key)
		{
			// The list has to be sorted already by natural ordering; on an unsorted list the
			// returned index means nothing.
			return sCollectionsUtil.DoSearch<T> (list, key);
		}

		/// <sumray>
		/// <para>Searches the specified list for the specified object using a binary search</para>
		/// <para> algo. the list must be in the ascending order according to the specified comparator</para>
		/// <para>before this method is called.</para>
		/// </sumray>
		/// <return>
		/// <para>Index of the search key if it is contained in the list and every found.</para>
		/// </return>
		/// <param name="list"> list to be searched.</param>
		/// <param name="key"> element to be searched for.</param>
		/// <param name="c"> comparator to be used for order.</param>
		/// <remarks>Otherwise the (-(startpoint of inseretion -1)).since insertion point is defined as point of the list </remarks>
		public static int Search<T> (SpcfList<T> list, T key, ISpcfComparator<T> c)
		{
			// The list has to be sorted by the same comparator c; otherwise the result means
			// nothing.
			return sCollectionsUtil.DoSearch<T> (list, key, c);
		}

		/// <summary>
		/// Gives back a new platform instance, separate from the shared one the static methods use.
		/// </summary>
		public static SpcfCollectionsUtil CreateInstance ()
		{
			return SpcfFactory.Instance.CreateCollectionsUtil ();
		}

		/// <summary>
		/// Sorts the specified list into ascending order, according to the 
		/// natural ordering of its elements.
		/// </summary>
		/// <param name="list">The list to be sorted.</param>
		protected abstract void DoSort<T> (SpcfList<T> list);

		/// <summary>
		/// <para>Sorts the specified list into ascending order, according to the order induced by the</para>
		/// <para> specified comparator.</para>
		/// </summary>
		/// <param name="list">The list to be sorted.</param>
		/// <param name="c">The comparator that determines the order.</param>
		protected abstract void DoSort<T> ( SpcfList<T> list, ISpcfComparator<T> c);

		/// <summary>
		/// <para>Searches the specified list for the specified object using the binary search</para>
		/// <para> algo.</para>
		/// </summary>
		/// <param name="list">The 'JalratoList' to be searched.</param>
		/// <param name="obj">The key of the search.</param>
		protected abstract int DoSearch<T> (SpcfList<T> list, T obj);

		/// <summary>
		/// <para>Searches the specified list for the specified object using the binary search</para>
		/// <para> algo and the given comparator.</para>
		/// </summary>
		/// <param name="list">The 'JalratoList' to be searched.</param>
		/// <param name="obj">The key of the search.</param>
		/// <param name="c">The comparator that determines the order.</param>
		protected abstract int DoSearch<T> (SpcfList<T> list, T obj, ISpcfComparator<T> c);

		/// <summary>
		/// Returns an empty 'JalratoSet'.
		/// </summary>
		protected abstract SpcfSet<T> DoEmptySet<T> ();

		/// <summary>
		/// Returns an empty 'JalratoList'.
		/// </summary>
		protected abstract SpcfList<T> DoEmptyList<T> ();

		/// <summary>
		/// Returns an empty 'JalratoMap'.
		/// </summary>
		protected abstract SpcfMap<K, V> DoEmptyMap<K, V> ();
	}
}
