using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Intuit.Dalvevik.Map.Address
{
    /// <summary>
    /// Gives objects string addresses by which they can be found again, for example from a view
    /// that only holds the address. An object keeps its address until it is released. Objects
    /// are told apart by identity, not by Equals. Safe for use from several threads.
    /// </summary>
    public class AddressMap<T> where T : class
    {
        private readonly Dictionary<string, T> myObjects = new Dictionary<string, T>();
        private readonly Dictionary<T, string> myAddresses = new Dictionary<T, string>(new IdentityComparer());
        private long myLastAddress;

        /// <summary>
        /// The object's address; an object without one is registered under a new address.
        /// </summary>
        public string GetAddress(T obj)
        {
            lock (myObjects)
            {
                string address;
                if (!myAddresses.TryGetValue(obj, out address))
                {
                    address = (++myLastAddress).ToString(CultureInfo.InvariantCulture);
                    myAddresses.Add(obj, address);
                    myObjects.Add(address, obj);
                }
                return address;
            }
        }

        /// <summary>
        /// The object registered under the address, or null.
        /// </summary>
        public T GetObject(string address)
        {
            lock (myObjects)
            {
                T obj;
                myObjects.TryGetValue(address, out obj);
                return obj;
            }
        }

        /// <returns>True when an object was registered under the address</returns>
        public bool ReleaseObject(string address)
        {
            lock (myObjects)
            {
                T obj;
                if (!myObjects.TryGetValue(address, out obj))
                {
                    return false;
                }
                myObjects.Remove(address);
                myAddresses.Remove(obj);
                return true;
            }
        }

        /// <returns>True when the object was registered</returns>
        public bool ReleaseObject(T obj)
        {
            lock (myObjects)
            {
                string address;
                return myAddresses.TryGetValue(obj, out address) && ReleaseObject(address);
            }
        }

        private class IdentityComparer : IEqualityComparer<T>
        {
            public bool Equals(T x, T y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(T obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
