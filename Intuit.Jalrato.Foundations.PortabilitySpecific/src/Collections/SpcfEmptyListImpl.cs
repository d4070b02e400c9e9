/*
 * Provides an empty list for each element type. The static constructor builds one shared instance
 * per closed type T, and Instance returns it. Array conversion is handed to SpcfToArrayImpl, and
 * each read of Iterator returns a new empty iterator.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{	
	/// <summary>
	/// Thread safe.
	/// </summary>
	/// <typeparam name="T">
	/// JalratoCollection of type T.
	/// </typeparam>
    [Serializable]
    internal class SpcfEmptyListImpl<T> : SpcfEmptyList<T>
	{
		static readonly SpcfEmptyList<T> emptyList;
		/// <summary>
		/// The runtime runs a static constructor once per closed generic type, so Instance gives
		/// back the same object for a given T.
		/// </summary>
		static SpcfEmptyListImpl()
		{
			emptyList = new SpcfEmptyListImpl<T>();
		}

		public static SpcfEmptyList<T> Instance
		{ get { return emptyList; } }

		#region Constructors
		public SpcfEmptyListImpl() : base() { }
		/// <summary>
		/// Stores the given type as the only entry of mTypeParameters; the parameterless
		/// constructor does not set it.
		/// </summary>
		public SpcfEmptyListImpl(SpcfClass typeParam) : base()
		{
			this.mTypeParameters = new SpcfClass[1] { typeParam };
		}
		#endregion

		public override Object[] ToArray()
		{
			return SpcfToArrayImpl.ToArray<T>(this);
		}

		public override E[] ToArray<E>(E[] a)
		{
			return SpcfToArrayImpl.ToArray<E,T>(a, this);
		}

        public override ISpcfIterator<T> Iterator
        {
            get { return new SpcfEmptyIteratorImpl<T>(); }
        }
	}  // EmptyList
}  // namespace
