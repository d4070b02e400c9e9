/*
 * Style category that maps edges to string values, used for margins and padding.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public interface CateEdgeMap : CateStyleCategory
	{
		string GetItem(CateEdge edge);
		bool ContainsKey(CateEdge edge);
		
		CateEdge[] Keys{get;}
		int Size {get;}
	}
}
