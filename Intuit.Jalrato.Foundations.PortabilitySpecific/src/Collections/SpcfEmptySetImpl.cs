using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    ///<para>An immutable Set which contains no elements.</para>
    ///</summary>
    [Serializable]
    public class SpcfEmptySetImpl<T> : SpcfEmptySet<T>
    {
        /// <summary>
        /// One shared instance per element type T, created in the static constructor and never
        /// replaced.
        /// </summary>
        new public static SpcfEmptySet<T> Instance
        {
            get { return emptySet; }
        }

        static readonly SpcfEmptySet<T> emptySet;

        static SpcfEmptySetImpl()
        {
            // Static constructor initialisation runs once per closed generic type, so each T gets
            // its own empty set.
            emptySet = new SpcfEmptySetImpl<T>();
        }

        /// <summary>
        ///<para>Empty constructor that delegates to the base class Collection.</para>
        ///</summary>
        public SpcfEmptySetImpl()
            : base()
        {

        }

        /// <summary>
        ///<para>Constructor that sets the TypeParameters as <code>typeParam</code>.</para>
        ///</summary>
        public SpcfEmptySetImpl(SpcfClass typeParam)
            : base()
        {
            mTypeParameters = new SpcfClass[] { typeParam };
        }

        /// <summary>
        ///<para>Gets an Iterator instance, which contains no elements.</para>
        ///</summary>
        /// <returns>An immutable ISpcfIterator that <code>HasNext()</code> will always return false, 
        ///and <code>Next()</code> will always return a null pointer.</returns>
        public override ISpcfIterator<T> Iterator
        {
            get
            {
                // A fresh iterator per call, so callers never share iteration state.
                return new SpcfEmptyIteratorImpl<T>();
            }
        }

        /// <summary>
        ///<para>Returns an array containing all of the elements in this collection.</para>
        ///</summary>
        /// <returns>An array with the contents of this collection, in the same order.
        ///The array type is the component type of this collection.</returns>
        public override object[] ToArray()
        {
            return SpcfToArrayImpl.ToArray<T>(this);
        }

        /// <summary>
        ///<para>Returns an array containing all of the elements in this collection.</para>
        ///</summary>
        /// <param name="a">the array to copy the elements into, if large enough (otherwise a new array of the 
        ///same type is created)</param>
        /// <returns>an array with the contents of this collection, in the same order, of the same type. If the array <code>a</code>
        ///is large enough to contain the contents of this collection, they are copied into <code>a</code> and it is returned. If
        ///<code>a</code> has extra space, the first extra value is set to <code>null</code> (or the equivilent 0 value for native types).</returns>
        ///<exception cref="SpcfArrayStoreException">If the call to <code>store()</code> on this array delegate
        ///fails with the given array <code>a</code>.</exception>
        public override E[] ToArray<E>(E[] a)
        {
            // With no elements, the rules described above leave a nonempty a with a[0] set to the
            // default value.
            return SpcfToArrayImpl.ToArray<E, T>(a, this);
        }
    }
}
