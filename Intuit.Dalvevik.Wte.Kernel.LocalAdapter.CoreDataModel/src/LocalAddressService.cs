/*
 * Wraps one process-wide AddressMap of objects in static methods that turn an object into a string
 * address and back, and that release entries either by address or by object. Every caller shares
 * the single static map, so an address obtained in one place can be resolved or released in
 * another.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Intuit.Dalvevik.Map.Address;
using Intuit.Dalvevik.Map;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.CoreDataModel
{
    public static class LocalAddressService
    {
        private static AddressMap<object> _SyncObjMap = new AddressMap<object>();

        public static string GetAddress<K>(K addressable) where K : class
        {
            // A null object is rejected here before it reaches the map.
            if(null == addressable)
            {
                throw new ArgumentNullException("addressable");
            }
            return _SyncObjMap.GetAddress(addressable);
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static K GetObject<K>(string key) where K : class
        {
            // The stored object is cast with as, so an object that is not a K comes back as null
            // instead of throwing.
            return _SyncObjMap.GetObject(key) as K;
        }

        public static bool ReleaseObject(string addressToRelease)
        {
            return _SyncObjMap.ReleaseObject(addressToRelease);
        }

        public static bool ReleaseObject<K>(K objectToRelease) where K: class
        {
            return _SyncObjMap.ReleaseObject(objectToRelease);
        }
    }
}
