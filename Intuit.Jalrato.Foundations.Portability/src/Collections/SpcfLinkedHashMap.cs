using System;

using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
  /// <summary> 
  /// Hash table based map that keeps its keys in the order they were first added.
  /// 
  /// <para>Instances are created by the platform-specific factory through the
  /// static CreateInstance methods.</para>
  /// </summary>
  [Serializable]
  public abstract class SpcfLinkedHashMap<K, V> : SpcfHashMap<K, V>
  {
    #region Constructors

    public static new SpcfLinkedHashMap<L, W> CreateInstance<L, W>()
    {
      return SpcfFactory.Instance.CreateLinkedHashMap<L, W>();
    }

    public static new SpcfLinkedHashMap<L, W> CreateInstance<L, W>(SpcfClass keyProperties, SpcfClass valueProperties)
    {
      return SpcfFactory.Instance.CreateLinkedHashMap<L, W>(keyProperties, valueProperties);
    }

    public static new SpcfLinkedHashMap<L, W> CreateInstance<L, W>(int initialCapacity)
    {
      return SpcfFactory.Instance.CreateLinkedHashMap<L, W>(initialCapacity);
    }

    public static new SpcfLinkedHashMap<L, W> CreateInstance<L, W>(int initialCapacity,
                                                  SpcfClass keyProperties,
                                                  SpcfClass valueProperties)
    {
      return SpcfFactory.Instance.CreateLinkedHashMap<L, W>(initialCapacity, keyProperties, valueProperties);
    }

    #endregion Constructors
  }
}
