using System;

using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// <para>
	/// Object that holds kay, value inforamation for map like collections and to enable traversing of
	/// objects present in a conatiner class without using the cumberstone iterator.</para>
	/// </summary>
  public partial class SpcfPair<K, V> : IComparable
  {
    /// <summary>
    /// <para>
		/// The key object for the pair to insert into a map.</para>
		/// </summary>
    internal K mKey = default(K);

		/// <summary>
		/// <para>
		/// Object to hold the value of the object needed which is the value to be inserted in the pair.</para>
		/// </summary>
		internal V mValue = default(V);

    /// <summary>
    /// <para>
    /// Contructor to instantiate the Ket and Value objects.</para>
    /// </summary>
    /// <param name="key">
    /// <para>
    /// key to be placed</para>
    /// </param>
    /// <param name="val">
    /// <para>
    /// value to be placed</para>
    /// </param>
		public SpcfPair (K key, V val)
    {
      // The pair stores the references as given, with no copy and no null check.
      mKey = key;
      // The value is stored as given.
      mValue = val;
    }

    /// <summary>
    /// Creates a JalratoPair object to be filled with appropriate key and value
    /// </summary>
    public SpcfPair ()
    {
    }

    /// <summary>
    /// <para>
    /// Gets hash code of the pair.</para>
    /// </summary>
    /// <returns>
    /// <para>
    /// Returns the hashcode for the key value of the pair.</para>
    /// </returns>
		public override int GetHashCode ()
    {
      // Only the key drives the hash. A null key makes this throw, and pairs that share a key but
      // hold different values hash alike.
      return mKey.GetHashCode ();
    }



    #region Properties



    /// <summary>
    /// Returns the key item
    /// </summary>
    public virtual K KeyItem
    {
      // Reads the stored key.
      get
      {
				return mKey;
      }
      // A key changed after the pair is placed in a hashed collection changes the pair's hash
      // code.
      set
			{
				mKey = value;
			}
		}


		/// <summary>
		/// <para>Returns the value item.</para>
		/// </summary>
		public virtual V ValueItem
		{
			// Reads the stored value.
			get
			{
				return mValue;
			}
			// The value can be replaced freely, since the hash code ignores it.
			set
			{
				mValue = value;
			}
    }

    #endregion
  }
}
