using System;

using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// The empty map; all behaviour comes from SpcfEmptyMap.
    /// </summary>
    [Serializable]
    public class SpcfEmptyMapImpl<K, V> : SpcfEmptyMap<K, V>
    {
        static readonly SpcfEmptyMap<K, V> emptyMap;

        static SpcfEmptyMapImpl()
        {
            // One shared empty map per closed generic type.
            emptyMap = new SpcfEmptyMapImpl<K, V>();
        }

        public static SpcfEmptyMap<K, V> Instance
        {
            get { return emptyMap; }
        }

        public SpcfEmptyMapImpl()
            : base()
        {
        }

        public SpcfEmptyMapImpl(SpcfClass param1, SpcfClass param2)
            : base()
        {
            mTypeParameters = new SpcfClass[] { param1, param2 };
        }
    }
}
