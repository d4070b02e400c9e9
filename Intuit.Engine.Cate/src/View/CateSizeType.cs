/*
 * Tells how a column width is given: as a percentage, by content size, or as the remainder.
 */
namespace Intuit.Engine.Cate.View
{
	public enum CateSizeType
	{
		PERCENTAGE, 
		CONTENT_SIZE, 
		REMAINDER
	}
}
