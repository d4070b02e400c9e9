namespace Intuit.Engine.Cate.Templates
{
	/// <summary>
	/// Template of a control: whether it is bound to a field, validates, offers an option list
	/// or shows styled text.
	/// </summary>
	public class ControlTemplate : AbstractTemplate
	{
		private bool mField;
		private bool mValidation;
		private bool mOptionList;
		private bool mText;
		private string mNote;

		public ControlTemplate(string id) : base(id)
		{
		}

		public virtual bool Field
		{
			get
			{
				return mField;
			}
			set
			{
				mField = value;
			}
		}

		public virtual bool Validation
		{
			get
			{
				return mValidation;
			}
			set
			{
				mValidation = value;
			}
		}

		public virtual bool OptionList
		{
			get
			{
				return mOptionList;
			}
			set
			{
				mOptionList = value;
			}
		}

		public virtual bool Text
		{
			get
			{
				return mText;
			}
			set
			{
				mText = value;
			}
		}

		public virtual string Note
		{
			get
			{
				return mNote;
			}
			set
			{
				mNote = value;
			}
		}
	}
}
