namespace Intuit.Engine.Cate.Templates
{
	/// <summary>
	/// One named variant of a template ("normal" by default) with its default style.
	/// </summary>
	public class TemplateSubType
	{
		private string mName;
		private string mDefaultStyle;
		private string mDescription;

		public TemplateSubType(string name)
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

		public virtual string DefaultStyle
		{
			get
			{
				return mDefaultStyle;
			}
			set
			{
				mDefaultStyle = value;
			}
		}

		public virtual string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				mDescription = value;
			}
		}
	}
}
