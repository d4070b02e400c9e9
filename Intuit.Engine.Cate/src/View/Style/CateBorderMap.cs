/*
 * Style category that maps each edge to its border settings.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public interface CateBorderMap : CateStyleCategory
	{
		CateBorder GetItem(CateEdge edge);
		bool ContainsKey(CateEdge edge);
		
		CateEdge[] Keys{get;}
		int Size {get;}
	}
}
