/*
 * Abstract set type whose static CreateInstance methods all delegate to SpcfFactory.Instance, so
 * the concrete class returned is whatever that factory builds. The members, including First, Last
 * and Comparator, are left to that class.
 */
using System;

using Intuit.Jalrato.Foundations.Portability.Reflect;


namespace Intuit.Jalrato.Foundations.Portability.Collections {
    [Serializable()]
    public abstract class SpcfTreeSet<T> : SpcfSet<T>, ISpcfCloneable<SpcfTreeSet<T>> {
        private const long serialVersionUID = -519309489124953725L;

        public static SpcfTreeSet<S> CreateInstance<S>() {
            return SpcfFactory.Instance.CreateTreeSet<S>();
        }

        public static SpcfTreeSet<S> CreateInstance<S>(SpcfClass typeParam) {
            return SpcfFactory.Instance.CreateTreeSet<S>(typeParam);
        }

        /// <summary>
        /// The overloads differ only in what they hand the factory: nothing, an SpcfClass or an
        /// ISpcfComparator&lt;S&gt;.
        /// </summary>
        public static SpcfTreeSet<S> CreateInstance<S>(ISpcfComparator<S> c) {
            return SpcfFactory.Instance.CreateTreeSet<S>(c);
        }



        public abstract override bool Add(T obj);

        public abstract override bool AddAll(SpcfCollection<T> collection);


        public abstract SpcfTreeSet<T> Clone();

        public abstract override bool Contains(T obj);

        public abstract override bool Remove(T obj);

        public abstract T First();

        public abstract T Last();

        public abstract ISpcfComparator<T> Comparator();
  }
}
