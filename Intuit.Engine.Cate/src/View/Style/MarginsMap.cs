/*
 * Holds a style's margin values as strings keyed by edge; nested elements do not inherit them, and
 * VisitMargins receives the whole map.
 */
namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Margin of a style, by edge.
	/// </summary>
	public class MarginsMap : AbstractStyleMap<CateEdge, string>, CateEdgeMap
	{
		public override CateStyleCategoryType Category
		{
			get
			{
				return CateStyleCategoryType.MARGINS;
			}
		}

		public override bool AutoInherits()
		{
			return false;
		}

		public override bool Accept(CateStyleVisitor visitor)
		{
			return visitor.VisitMargins(this);
		}
	}
}
