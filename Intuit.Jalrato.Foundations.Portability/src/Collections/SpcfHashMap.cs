using System;

using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
  /// <summary> 
  /// Hash table based implementation of the <see cref="SpcfMap"/>.
  /// 
  /// <para>Instances are created by the platform-specific factory through the
  /// static CreateInstance methods.</para>
  /// </summary>
  /// 
  /// <typeparam name="K">The type of key objects this HashMap maintains.</typeparam>
  /// <typeparam name="V">The type of the value objects this HashMap maintains.</typeparam>
  [Serializable]
  public abstract class SpcfHashMap<K, V> : SpcfMap<K, V>, ISpcfCloneable<SpcfHashMap<K, V>>
  {
    #region Constructors

    /// <summary>
    /// Blank ctor.
    /// </summary>
    public SpcfHashMap()
    {
    }

    /// <summary> 
    /// Create SpcfHashMap object.
    /// </summary>
    /// 
    /// <returns>SpcfHashMap object instance.</returns>
    public static SpcfHashMap<L, W> CreateInstance<L, W>()
    {
      // Every overload hands off to the shared platform factory, so the concrete table type is
      // whatever the installed factory builds. This class holds no storage of its own.
      return SpcfFactory.Instance.CreateHashMap<L, W>();
    }

    /// <summary> 
    /// Create a SpcfHashMap of this class's own key and value types, as in
    /// SpcfHashMap&lt;X, Y&gt;.CreateInstance().
    /// </summary>
    public static SpcfHashMap<K, V> CreateInstance()
    {
      return SpcfFactory.Instance.CreateHashMap<K, V>();
    }

    /// <summary> 
    /// Create SpcfHashMap object.
    /// </summary>
    /// 
    /// <param name="keyProperties">Key type specifications that SpcfProperties object describes.</param>
    /// <param name="valueProperties">Value type specifications SpcfProperties object describes.</param>
    /// <returns>SpcfHashMap object instance.</returns>
    public static SpcfHashMap<L, W> CreateInstance<L, W>(SpcfClass keyProperties, SpcfClass valueProperties)
    {
      // keyProperties and valueProperties pass to the factory unchanged. Any checking of them
      // happens there, not here.
      return SpcfFactory.Instance.CreateHashMap<L, W>(keyProperties, valueProperties);
    }
    
    /// <summary> 
    /// Create SpcfHashMap object.
    /// </summary>
    /// 
    /// <param name="initialCapacity">Hash table capacity.</param>
    /// <returns>SpcfHashMap object instance.</returns>
    public static SpcfHashMap<L, W> CreateInstance<L, W>(int initialCapacity)
    {
      // initialCapacity goes to the factory as given. No range check is made at this level.
      return SpcfFactory.Instance.CreateHashMap<L, W>(initialCapacity);
    }
    
    /// <summary> 
    /// Create SpcfHashMap object.
    /// </summary>
    /// 
    /// <param name="initialCapacity">Hash table capacity.</param>
    /// <param name="keyProperties">Key type specifications that SpcfProperties object describes.</param>
    /// <param name="valueProperties">Value type specifications SpcfProperties object describes.</param>
    /// <returns>SpcfHashMap object instance.</returns>
    public static SpcfHashMap<L, W> CreateInstance<L, W>(int initialCapacity, 
                                                  SpcfClass keyProperties, 
                                                  SpcfClass valueProperties)
    {
      // Combines the capacity and type-description overloads, passing the arguments on in the same
      // order.
      return SpcfFactory.Instance.CreateHashMap<L, W>(initialCapacity, keyProperties, valueProperties);
    }

    #endregion Constructors

    #region Serialization
    // Serial Version ID for serialization (de-serialization).
    private const long serialVersionUID = 3058468422619424942L;
    #endregion Serialization

    #region Abstract methods for delegation to platform-specific implementation
    #region Operations

    /// <summary> 
    /// Create a copy of the HashMap collection object.
    /// </summary>
    /// 
    /// <returns>Spcf collection which is a copy of the HashMap collection object.</returns>
    public abstract new SpcfHashMap<K, V> Clone();
    #endregion Operations
    #endregion Abstract methods for delegation to platform-specific implementation
  }
}
