namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Borders of a style, by edge.
	/// </summary>
	public class BorderMap : AbstractStyleMap<CateEdge, CateBorder>, CateBorderMap
	{
		public override CateStyleCategoryType Category
		{
			get
			{
				return CateStyleCategoryType.BORDERS;
			}
		}

		public override bool AutoInherits()
		{
			return false;
		}

		/// <summary>
		/// The borders are visited only when EnterBorderMap returns true; ExitBorderMap is always
		/// called and its result returned.
		/// </summary>
		public override bool Accept(CateStyleVisitor visitor)
		{
			if (visitor.EnterBorderMap(this))
			{
				foreach (CateEdge edge in Keys)
				{
					GetItem(edge).Accept(visitor, edge);
				}
			}
			return visitor.ExitBorderMap(this);
		}
	}
}
