/*
 * Names the four sides, or all of them, as keys for edge and border maps.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public enum CateEdge
	{
		LEFT,
		RIGHT,
		TOP,
		BOTTOM,
		ALL
	}
}
