using Intuit.Engine.Cate.View.Style;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// Common base of the elements, rows, regions and columns of a view: the style name read from
	/// the screen and the style resolved for it. Styles are resolved on the instances only; a
	/// definition's style stays null.
	/// </summary>
	public abstract class AbstractStyleCapable : CateStyleCapable
	{
		private string styleName;
		private CateStyle style;

		public virtual bool HasStyle()
		{
			return style != null || (styleName != null && styleName.Length > 0);
		}

		public virtual string StyleName
		{
			get
			{
				return styleName;
			}

			set
			{
				styleName = value;
			}
		}

		public virtual CateStyle Style
		{
			get
			{
				return style;
			}

			set
			{
				style = value;
			}
		}
	}
}
