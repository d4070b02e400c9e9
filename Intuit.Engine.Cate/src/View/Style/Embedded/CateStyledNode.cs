/*
 * An embedded node that carries a style class and a style, with a presence check.
 */
namespace Intuit.Engine.Cate.View.Style.Embedded
{
	public interface CateStyledNode : CateNode
	{
		bool HasStyle();
		string StyleClass {get;}
		CateStyle Style {get;}
	}
}
