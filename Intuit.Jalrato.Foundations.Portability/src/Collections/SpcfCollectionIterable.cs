/*
 * Root of the collection hierarchy. It bridges the library's ISpcfIterator to .NET's
 * IEnumerable<T>, so foreach and LINQ work on any subclass, and it supplies a shared ToString that
 * walks the same iterator. Subclasses only have to provide Iterator.
 */
using System.Collections;
using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    
[System.Serializable]
public abstract class SpcfCollectionIterable<T>: IEnumerable<T>
{
    /// <summary>
    /// Returns the subclass's Iterator directly, which means ISpcfIterator&lt;T&gt; must itself be
    /// an IEnumerator&lt;T&gt;. The non-generic overload forwards here.
    /// </summary>
    public virtual IEnumerator<T> GetEnumerator()
    {
        return Iterator;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public abstract ISpcfIterator<T> Iterator { get; }

    /// <summary>
    /// Renders the elements as "[e1, e2, ...]", with null shown as "null". Example: elements 1 and
    /// null give "[1, null]", and an empty collection gives "[]". The ", " separator is written
    /// only after MoveNext confirms another element follows.
    /// </summary>
    public override string ToString()
    {
        SpcfStringBuilder _builder = SpcfFactory.Instance.CreateStringBuilder();
        _builder.Append("[");

        IEnumerator<T> iterator = Iterator;
        bool _go = iterator.MoveNext();
        while (_go)
        {
            T o = iterator.Current;
            bool _isSelf = false;
            try
            {
                // An element that is this very collection is printed as "(this Collection)"
                // instead of calling its ToString, which would otherwise recurse without end.
                SpcfCollectionIterable<T> _self = o as SpcfCollectionIterable<T>;
                if (_self == this)
                    _isSelf = true;
            }
            catch (System.Exception)
            {
            }
            
            _builder.Append(_isSelf ? "(this Collection)" : (o == null ? "null" : o.ToString()));
            _go = iterator.MoveNext();
            if (_go)
                _builder.Append(", ");
        }
        _builder.Append("]");
        return _builder.ToString();
    }
}
}
