/*
 * Map that is always empty and ignores every change. Add, AddAll, Clear and Remove do nothing,
 * lookups return false or default(V), and Size is 0. Instances come from the factory through the
 * static CreateInstance methods. Equality follows the map contract, so any empty ISpcfMap compares
 * equal to it.
 */
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    
[System.Serializable]
public abstract class SpcfEmptyMap<K,V>: SpcfMap<K,V>
{
    public static SpcfMap<L,W> CreateInstance<L,W>()
    {
        return SpcfFactory.Instance.CreateEmptyMap<L,W>();
    }

    public static SpcfMap<L,W> CreateInstance<L,W>(SpcfClass param1, SpcfClass param2)
    {
        return SpcfFactory.Instance.CreateEmptyMap<L,W>(param1, param2);
    }

    private const long serialVersionUID = -5449860493411905690L;			
    /// <summary>
    /// True for any ISpcfMap whose Size is 0, whatever its concrete type.
    /// </summary>
    public override bool Equals(object o)
    {
        return (o is ISpcfMap) && ((ISpcfMap)o).Size == 0;
    }	
    /// <summary>
    /// A constant 0 keeps hashing consistent with Equals, since every equal map is empty.
    /// </summary>
    public override int GetHashCode()
    {
        return 0;
    }	
    /// <summary>
    /// The value is discarded, and default(V) comes back as if no previous mapping existed.
    /// </summary>
    public override V Add(K key, V val)
    {
        return default(V);
    }	
    public override void AddAll(SpcfMap<K,V> map)
    {}	
    public override void Clear()
    {}	
    public override bool ContainsKey(K key)
    {
        return false;
    }	
    public override bool ContainsValue(V val)
    {
        return false;
    }	
    /// <summary>
    /// A new empty list is created on each read, so adding to the returned list never affects this
    /// map or later reads.
    /// </summary>
    public override SpcfCollection<K> KeyList
    {
        get
        {
            return SpcfFactory.Instance.CreateArrayList<K>();
        }
    }	
    public override V GetItem(K key)
    {
        return default(V);
    }	
    public override V Remove(K key)
    {
        return default(V);
    }	
    public override int Size
    {
        get
        {
            return 0;
        }
    }	
    public override SpcfCollection<V> ValueList
    {
        get
        {
            return SpcfFactory.Instance.CreateArrayList<V>();
        }
    }
}
}
