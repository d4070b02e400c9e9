namespace Intuit.Engine.Cate.View.Style.Embedded
{
	/// <summary>
	/// A paragraph of styled text.
	/// </summary>
	public class ParagraphNode : Node, CateParagraphNode
	{
		public ParagraphNode()
		{
		}

		public override CateNodeType TypeOfNode
		{
			get
			{
				return CateNodeType.PARAGRAPH;
			}
		}

		/// <summary>
		/// The children are visited only when EnterParagraph returns true; ExitParagraph is always
		/// called and its result returned.
		/// </summary>
		public override bool Accept(CateNodeVisitor visitor)
		{
			if (visitor.EnterParagraph(this))
			{
				AcceptChildren(visitor);
			}
			return visitor.ExitParagraph(this);
		}
	}
}
