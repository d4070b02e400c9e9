using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Templates
{
	/// <summary>
	/// A named template with its subtypes; an element without a style of its own takes the
	/// default style of its template's subtype.
	/// </summary>
	public abstract class AbstractTemplate
	{
		public const string NORMAL_SUBTYPE = "normal";

		private string mName;
		private SpcfList<TemplateSubType> mSubTypes = SpcfFactory.Instance.CreateArrayList<TemplateSubType>();

		protected AbstractTemplate(string name)
		{
			mName = name;
		}

		public virtual string Name
		{
			get
			{
				return mName;
			}
		}

		public virtual void AddSubType(TemplateSubType subType)
		{
			mSubTypes.Add(subType);
		}

		/// <summary>
		/// Returns null for an unknown subtype.
		/// </summary>
		public virtual TemplateSubType GetSubType(string subTypeName)
		{
			foreach (TemplateSubType subType in mSubTypes)
			{
				if (subType.Name.Equals(subTypeName))
				{
					return subType;
				}
			}
			return null;
		}

		/// <summary>
		/// The default style of the "normal" subtype, or of the first subtype when there is no
		/// "normal" one; null without subtypes.
		/// </summary>
		public virtual string DefaultStyle
		{
			get
			{
				TemplateSubType subType = GetSubType(NORMAL_SUBTYPE);
				if (subType == null && mSubTypes.Size > 0)
				{
					subType = mSubTypes.GetItem(0);
				}
				return subType == null ? null : subType.DefaultStyle;
			}
		}

		/// <summary>
		/// Returns null for an unknown subtype.
		/// </summary>
		public virtual string GetDefaultStyle(string subTypeName)
		{
			TemplateSubType subType = GetSubType(subTypeName);
			return subType == null ? null : subType.DefaultStyle;
		}
	}
}
