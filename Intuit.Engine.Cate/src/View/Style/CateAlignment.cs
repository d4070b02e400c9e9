/*
 * Vertical and horizontal alignment values and the alignment style category, with a presence check
 * for each axis.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public enum CateVerticalAlignment
	{
		TOP, MIDDLE, BOTTOM, NONE
	}

	public enum CateHorizontalAlignment
	{
		LEFT, CENTER, RIGHT, NONE
	}

	public interface CateAlignment : CateStyleCategory
	{
		bool HasVertical();
		bool HasHorizontal();

		CateVerticalAlignment Vertical {get;}
		CateHorizontalAlignment Horizontal {get;}
		new CateStyleCategoryType Category {get;}
	}
}
