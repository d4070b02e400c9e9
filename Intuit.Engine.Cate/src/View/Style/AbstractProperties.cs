using Intuit.Engine.Cate.Datasource;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Common base of styles and states: a name, a width, the categories (one per category type;
	/// adding a type again replaces it) and the styles to use for given field value states.
	/// </summary>
	public abstract class AbstractProperties : Properties
	{
		private string mName;
		private string mWidth;
		private SpcfList<CateStyleCategory> mCategories = SpcfFactory.Instance.CreateArrayList<CateStyleCategory>();
		private SpcfMap<CateFieldValueState, string> mFieldValueStateStyles = SpcfFactory.Instance.CreateHashMap<CateFieldValueState, string>();

		protected AbstractProperties(string name)
		{
			mName = name;
		}

		public abstract bool Accept(CateStyleVisitor visitor);

		public virtual string Name
		{
			get
			{
				return mName;
			}
		}

		public virtual string Width
		{
			get
			{
				return mWidth;
			}
			set
			{
				mWidth = value;
			}
		}

		public virtual bool HasWidth()
		{
			return mWidth != null;
		}

		public virtual void AddCategory(CateStyleCategory category)
		{
			CateStyleCategory existing = GetCategory(category.Category);
			if (existing != null)
			{
				mCategories.Remove(existing);
			}
			mCategories.Add(category);
		}

		public virtual bool HasCategories()
		{
			return mCategories.Size > 0;
		}

		public virtual bool HasCategory(CateStyleCategoryType categoryType)
		{
			return GetCategory(categoryType) != null;
		}

		/// <summary>
		/// Returns null when the style has no category of the type.
		/// </summary>
		public virtual CateStyleCategory GetCategory(CateStyleCategoryType categoryType)
		{
			foreach (CateStyleCategory category in mCategories)
			{
				if (category.Category == categoryType)
				{
					return category;
				}
			}
			return null;
		}

		/// <summary>
		/// Never null; empty for a style without categories.
		/// </summary>
		public virtual CateStyleCategory[] Categories
		{
			get
			{
				CateStyleCategory[] categories = new CateStyleCategory[mCategories.Size];
				for (int i = 0; i < categories.Length; i++)
				{
					categories[i] = mCategories.GetItem(i);
				}
				return categories;
			}
		}

		public virtual void AddFieldValueStateStyle(CateFieldValueState state, string styleName)
		{
			mFieldValueStateStyles.Add(state, styleName);
		}

		public virtual bool HasFieldValueStateStyle(CateFieldValueState state)
		{
			return mFieldValueStateStyles.ContainsKey(state);
		}

		public virtual bool HasFieldValueStateStyles()
		{
			return mFieldValueStateStyles.Size > 0;
		}

		/// <summary>
		/// Returns null when no style is given for the state.
		/// </summary>
		public virtual string GetFieldValueStateStyle(CateFieldValueState state)
		{
			return mFieldValueStateStyles.ContainsKey(state) ? mFieldValueStateStyles.GetItem(state) : null;
		}

		/// <summary>
		/// Lets the visitor visit each category in the order added.
		/// </summary>
		protected virtual void AcceptCategories(CateStyleVisitor visitor)
		{
			foreach (CateStyleCategory category in mCategories)
			{
				category.Accept(visitor);
			}
		}
	}
}
