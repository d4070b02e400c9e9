/*
 * A leaf of styled text whose string is fixed at construction; a visitor sees it only through
 * VisitTextNode.
 */
namespace Intuit.Engine.Cate.View.Style.Embedded
{
	/// <summary>
	/// Plain text within styled text.
	/// </summary>
	public class TextNode : AbstractCateNode, CateTextNode
	{
		private string mText;

		public TextNode(string text)
		{
			mText = text;
		}

		public virtual string Text
		{
			get
			{
				return mText;
			}
		}

		public override CateNodeType TypeOfNode
		{
			get
			{
				return CateNodeType.TEXT;
			}
		}

		/// <summary>
		/// Children added through AddNode are never visited from here.
		/// </summary>
		public override bool Accept(CateNodeVisitor visitor)
		{
			return visitor.VisitTextNode(this);
		}
	}
}
