using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{

	/// <summary>
	/// <para>This class represents the Java(tm) 2 Platform Standard Edition
	/// <code>java.util.HashSet</code> class.  All methods are implemented
	/// as per the Java(tm) 2 Platform Standard Edition 1.5.0 specification
	/// documented in the API documenation for
	/// java.util.HashSet as of the 1.5.0 Java(tm) 2 Platform Standard Edition</para>
	/// 
	/// <para>If a method can modify the contents of a set and the set instance was
	/// created through the
	/// <see cref="com.intuit.jalrato.foundations.portability.collections.SpcfUnmodifiableSet#SpcfUnmodifiableSet(com.intuit.jalrato.foundations.portability.collections.SpcfSet) SpcfUnmodifiableSet#SpcfUnmodifiableSet()"/>
	/// or if the set is an instance of
	/// <see cref="com.intuit.jalrato.foundations.portability.collections.SpcfEmptySet SpcfEmptySet"/>,
	/// then it will throw an
	/// <code>UnsupportedOperationException</code>.  Methods that can throw an
	/// UnsupportedOperationException will only do so if the method defined in the
	/// Java(tm) 2 Platform Standard Edition 1.5.0 specification in the
	/// java.util.HashSet documentation.</para>
	/// 
	/// <para>Methods that can modify the set any iterators created through
	/// an instane of this class may at the Java(tm) 2 Platform Standard Edition
	/// throw
	/// <code>ConcurrentModificationExceptions</code>.</para>
	/// 
	/// <para>This class is implemented using Object Oriented design principals.
	/// It is recommended not to subclass this class due to the unknown future
	/// implementation of Java(tm) 2 Platform Standard Edition. Since it is not a
	/// value added implementation, this class is a candidate for extension
	/// units in upcoming releases of Java(tm) 2 Platform Standard Edition.</para>
	/// </summary>
	[Serializable]
	public abstract class SpcfEmptySet<T> : SpcfSet<T>
	{

	  private const long serialVersionUID = -5148164565571813171L;

	  public SpcfEmptySet()
	  {
	  }

	  /// <summary>
	  /// True for any ISpcfSet whose Size is 0, so empty sets of different concrete types compare
	  /// equal. A null argument fails the type test and returns false.
	  /// </summary>
	  public override bool Equals(object o)
	  {
		if (o is ISpcfSet && ((ISpcfSet) o).Size == 0)
		{
		  return true;
		}

		return false;
	  }

	  /// <summary>
	  /// Every instance returns 0, so all sets that compare equal here share a hash code.
	  /// </summary>
	  public override int GetHashCode()
	  {
		return 0;
	  }


	  /// <summary>
	  /// Mutating calls report "unchanged" by returning false. They never throw, and the set stays
	  /// empty.
	  /// </summary>
	  public override bool Add(T obj)
	  {
		return false;
	  }

	  public override bool AddAll(SpcfCollection<T> collection)
	  {
		return false;
	  }

	  public override void Clear()
	  {
		// do nothing
	  }

	  public override bool Contains(T obj)
	  {
		return false;
	  }

	  public override bool Remove(T obj)
	  {
		return false;
	  }

	  public abstract override object[] ToArray();

	  public abstract override E[] ToArray<E>(E[] a);


	  /// <summary>
	  /// 
	  /// Create a new SpcfEmptySet object
	  /// </summary>
	  public static SpcfSet<S> CreateInstance<S>()
	  {
		// The static generic method declares its own S, so the class's T is irrelevant when
		// calling it.
		return SpcfFactory.Instance.CreateEmptySet<S>();
	  }

	  /// <summary>
	  /// 
	  /// Create a new SpcfEmptySet object with a known parameterized with Type param
	  /// </summary>
	  public static SpcfSet<S> CreateInstance<S>(Reflect.SpcfClass typeParam)
	  {
		return SpcfFactory.Instance.CreateEmptySet<S>(typeParam);
	  }

	  /// <summary>
	  /// Always 0. This matches Equals, which accepts only sets of size 0.
	  /// </summary>
	  public override int Size
	  {
		  get
		  {
			return 0;
		  }
	  }
	}
}
