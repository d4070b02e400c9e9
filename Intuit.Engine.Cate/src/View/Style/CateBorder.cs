/*
 * Settings for one border: width, style, color and spacing, each with a presence check. Accept
 * takes the edge, so a style visitor receives it.
 */
namespace Intuit.Engine.Cate.View.Style
{
	public interface CateBorder
	{
		bool HasWidth();
		bool HasStyle();
		bool HasColor();
		bool HasVerticalSpacing();
		bool HasHorizontalSpacing();
		
		string Width {get;}
		string Style {get;}
		string Color {get;}
		string VerticalSpacing {get;}
		string HorizontalSpacing {get;}
		
		bool Accept(CateStyleVisitor visitor, CateEdge borderEdge);
	}
}
