namespace Intuit.Engine.Cate.View.Style
{
	/// <summary>
	/// Font attributes of a style (family, size, weight, style, colour); inherited by nested
	/// elements.
	/// </summary>
	public class FontProperties : AbstractStyleMap<CateFontAttribute, string>, CateFont
	{
		public override CateStyleCategoryType Category
		{
			get
			{
				return CateStyleCategoryType.FONT;
			}
		}

		public override bool AutoInherits()
		{
			return true;
		}

		public override bool Accept(CateStyleVisitor visitor)
		{
			return visitor.VisitFont(this);
		}
	}
}
