/*
 * Callbacks for walking a style. Enter and exit pairs cover the style, its states and its border
 * maps, and single visits cover fonts, borders with their edge, margins, padding, key values,
 * alignment and background.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public interface CateStyleVisitor 
	{
		bool EnterStyle(CateStyle style);
		bool ExitStyle(CateStyle style);
		bool EnterState(CateState state);
		bool ExitState(CateState state);
		bool VisitFont(CateFont font);
		bool EnterBorderMap(CateBorderMap borderMap);
	    bool ExitBorderMap(CateBorderMap borderMap);
		bool VisitBorder(CateBorder border, CateEdge borderEdge);
		bool VisitMargins(CateEdgeMap edgeMap);
		bool VisitPadding(CateEdgeMap edgeMap);
		bool VisitKeyValues(CateKeyValues keyValueMap);
		bool VisitAlignment(CateAlignment alignment);
		bool VisitBackground(CateBackground background);
	}
}
