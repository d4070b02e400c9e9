/*
 * Abstract LIFO stack on top of SpcfCollection. Static CreateInstance overloads obtain concrete
 * stacks from SpcfFactory, optionally with capacity and a type parameter. Add and AddAll are built
 * on the abstract Push. Removing an arbitrary element is not supported.
 */
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    
[System.Serializable]
public abstract class SpcfStack<T> : SpcfCollection<T>, ISpcfCloneable<SpcfStack<T>>
{	
    public static SpcfStack<S> CreateInstance<S>()
    {
        return SpcfFactory.Instance.CreateStack<S>();
    }

    /// <summary>
    /// Creates a stack of this class's own element type, as in SpcfStack&lt;X&gt;.CreateInstance().
    /// </summary>
    public static SpcfStack<T> CreateInstance()
    {
        return SpcfFactory.Instance.CreateStack<T>();
    }

    public static SpcfStack<S> CreateInstance<S>(SpcfClass typeParam)
    {
        return SpcfFactory.Instance.CreateStack<S>(typeParam);
    }

    public static SpcfStack<S> CreateInstance<S>(int initialCapacity)
    {
        return SpcfFactory.Instance.CreateStack<S>(initialCapacity);
    }

    public static SpcfStack<S> CreateInstance<S>(int initialCapacity, SpcfClass typeParam)
    {
        return SpcfFactory.Instance.CreateStack<S>(initialCapacity, typeParam);
    }

    private const long serialVersionUID = -7829290061334242L;
    
    /// <summary>
    /// Always pushes, so it always reports a change. Even a duplicate or null element is pushed.
    /// </summary>
    public override bool Add(T obj)
    {
        this.Push(obj);
        return true;
    }
    
    /// <summary>
    /// Pushes the elements in enumeration order, so the last one enumerated ends on top. The
    /// enumerator is disposed in finally even if Push throws. A null collection fails at
    /// GetEnumerator. Returns true even when the collection is empty.
    /// </summary>
    public override bool AddAll(SpcfCollection<T> collection)
    {
        System.Collections.Generic.IEnumerator<T> iter = collection.GetEnumerator();
        try
        {
            while (iter.MoveNext())
            {
                T obj = iter.Current;
                this.Push( obj);
            }
        }
        finally
        {
            if (iter != null)
                iter.Dispose();
        }
        return true;
    }
    
    public abstract SpcfStack<T> Clone();
    public abstract bool Empty();
    public abstract T Peek();
    /// <summary>
    /// Always throws. The inherited RemoveAll catches this exception for each element, so on a
    /// stack RemoveAll and RetainAll leave the contents unchanged.
    /// </summary>
    public override bool Remove(T obj) 
    {
        throw new SpcfUnsupportedOperationException();
    }
    public abstract T Pop();
    public abstract void Push(T item);
}

}
