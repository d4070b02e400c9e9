/*
 * A styled column of a view, with a width type, a width value and visitor acceptance.
 */
using Intuit.Engine.Cate.View.Style;

namespace Intuit.Engine.Cate.View
{
	public interface CateColumn : CateStyleCapable
	{
		bool Accept(CateElementVisitor visitor);
		CateSizeType WidthType {get;}
		int WidthValue {get;}
	}
}
