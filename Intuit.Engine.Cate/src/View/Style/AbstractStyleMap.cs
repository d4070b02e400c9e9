using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Common base of the style categories that hold values by key (font attributes, edges,
	/// attribute names); keys keep the order they were first added in, and adding a key again
	/// replaces its value.
	/// </summary>
	public abstract class AbstractStyleMap<K, V> : CateStyleCategory
	{
		private SpcfMap<K, V> mValues = SpcfFactory.Instance.CreateLinkedHashMap<K, V>();

		public abstract CateStyleCategoryType Category { get; }

		public abstract bool AutoInherits();

		public abstract bool Accept(CateStyleVisitor visitor);

		public virtual void Add(K key, V value)
		{
			mValues.Add(key, value);
		}

		/// <summary>
		/// Returns the default (null) value for a key that isn't held.
		/// </summary>
		public virtual V GetItem(K key)
		{
			return mValues.ContainsKey(key) ? mValues.GetItem(key) : default(V);
		}

		public virtual bool ContainsKey(K key)
		{
			return mValues.ContainsKey(key);
		}

		public virtual K[] Keys
		{
			get
			{
				K[] keys = new K[mValues.Size];
				int i = 0;
				foreach (K key in mValues.KeyList)
				{
					keys[i++] = key;
				}
				return keys;
			}
		}

		public virtual int Size
		{
			get
			{
				return mValues.Size;
			}
		}
	}
}
