using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// Binds a datasource option to the control that shows it: the option is selected when the
	/// control's value is the option's storage value, and selecting it stores that value.
	/// </summary>
	public class DefaultDisplayOption : CateDisplayOption
	{
		private CateOption option;
		private CateControl control;

		public DefaultDisplayOption(CateOption option, CateControl control)
		{
			this.option = option;
			this.control = control;
		}

		/// <summary> The options wrapped for the control; an empty array for null.</summary>
		public static CateDisplayOption[] Wrap(CateOption[] options, CateControl control)
		{
			if (options == null)
			{
				return new CateDisplayOption[0];
			}
			CateDisplayOption[] displayOptions = new CateDisplayOption[options.Length];
			for (int i = 0; i < options.Length; i++)
			{
				displayOptions[i] = new DefaultDisplayOption(options[i], control);
			}
			return displayOptions;
		}

		public virtual bool IsSelected()
		{
			return option.Storage != null && option.Storage.Equals(control.Value);
		}

		/// <summary> Selecting stores the option's value; deselecting a selected option clears the
		/// value.
		/// </summary>
		public virtual bool Selected
		{
			set
			{
				if (value)
				{
					control.Value = option.Storage;
				}
				else if (IsSelected())
				{
					control.Value = "";
				}
			}
		}

		public virtual string Id
		{
			get
			{
				return option.Id;
			}
		}

		public virtual string Storage
		{
			get
			{
				return option.Storage;
			}
		}

		public virtual string FieldAddress
		{
			get
			{
				return option.FieldAddress;
			}
		}

		public virtual CateStyledNode DisplayText
		{
			get
			{
				return TextOf(option.ShortName);
			}
		}

		public virtual CateStyledNode LongDisplayText
		{
			get
			{
				return TextOf(option.LongName);
			}
		}

		public virtual CateDisplayOption[] Children
		{
			get
			{
				return Wrap(option.Children, control);
			}
		}

		private static CateStyledNode TextOf(string text)
		{
			Node node = new Node();
			if (text != null)
			{
				node.AddNode(new TextNode(text));
			}
			return node;
		}
	}
}
