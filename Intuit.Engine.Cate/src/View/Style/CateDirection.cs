/*
 * Vertical, horizontal or no direction, used for background repeat.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public enum CateDirection
	{
		VERTICAL,HORIZONTAL,NONE
	}

}
