/*
 * A styled block of elements inside a row, spanning columns and rows.
 */
using Intuit.Engine.Cate.View.Style;

namespace Intuit.Engine.Cate.View
{
	public interface CateRegion : CateStyleCapable
	{
		bool Accept(CateElementVisitor visitor);
		CateElement[] Elements { get; }
		int ColumnSpan {get;}
		int RowSpan {get;}

	}
}
