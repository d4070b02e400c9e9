/*
 * Holds a style's padding values as strings keyed by edge; nested elements do not inherit them,
 * and VisitPadding receives the whole map.
 */
namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Padding of a style, by edge.
	/// </summary>
	public class PaddingMap : AbstractStyleMap<CateEdge, string>, CateEdgeMap
	{
		public override CateStyleCategoryType Category
		{
			get
			{
				return CateStyleCategoryType.PADDING;
			}
		}

		public override bool AutoInherits()
		{
			return false;
		}

		public override bool Accept(CateStyleVisitor visitor)
		{
			return visitor.VisitPadding(this);
		}
	}
}
