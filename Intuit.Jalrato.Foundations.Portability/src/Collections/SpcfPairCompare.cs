using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
  /// <summary>
  /// Comparison and equality of a key-value pair. Pairs order by their keys, which must be
  /// IComparable; two pairs are equal when both their keys and their values are equal, which
  /// agrees with the key-only hash code.
  /// </summary>
  public partial class SpcfPair<K, V>
  {
    public virtual int CompareTo(object obj)
    {
      SpcfPair<K, V> other = obj as SpcfPair<K, V>;
      if (other == null)
      {
        throw new SpcfClassCastException("Cannot compare a SpcfPair with " + (obj == null ? "null" : obj.GetType().FullName));
      }
      IComparable key = mKey as IComparable;
      if (key == null)
      {
        throw new SpcfClassCastException("The key of a SpcfPair is not comparable.");
      }
      return key.CompareTo(other.mKey);
    }

    public override bool Equals(object obj)
    {
      SpcfPair<K, V> other = obj as SpcfPair<K, V>;
      return other != null && Object.Equals(mKey, other.mKey) && Object.Equals(mValue, other.mValue);
    }
  }
}
