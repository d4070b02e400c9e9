using Intuit.Engine.Cate.View.Style;

namespace Intuit.Engine.Cate.View.Style.Embedded
{
	/// <summary>
	/// A span of styled text: its children take the style named by StyleClass (Style once it is
	/// looked up). Also the root of a topic's short and long name.
	/// </summary>
	public class Node : AbstractCateNode, CateStyledNode
	{
		private string mStyleClass;
		private CateStyle mStyle;

		public Node()
		{
		}

		public virtual string StyleClass
		{
			get
			{
				return mStyleClass;
			}
			set
			{
				mStyleClass = value;
			}
		}

		public virtual CateStyle Style
		{
			get
			{
				return mStyle;
			}
			set
			{
				mStyle = value;
			}
		}

		public virtual bool HasStyle()
		{
			return mStyleClass != null || mStyle != null;
		}

		public override CateNodeType TypeOfNode
		{
			get
			{
				return CateNodeType.STYLE;
			}
		}

		/// <summary>
		/// The children are visited only when EnterStyle returns true; ExitStyle is always called
		/// and its result returned.
		/// </summary>
		public override bool Accept(CateNodeVisitor visitor)
		{
			if (visitor.EnterStyle(this))
			{
				AcceptChildren(visitor);
			}
			return visitor.ExitStyle(this);
		}
	}
}
