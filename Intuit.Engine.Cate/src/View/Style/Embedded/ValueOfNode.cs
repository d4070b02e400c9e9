namespace Intuit.Engine.Cate.View.Style.Embedded
{
	/// <summary>
	/// An expression within styled text, whose value stands in its place once evaluated. Only a
	/// NodeVisitor sees it; other visitors pass over it.
	/// </summary>
	public class ValueOfNode : AbstractCateNode
	{
		private string mExpression;

		public ValueOfNode(string expression)
		{
			mExpression = expression;
		}

		public virtual string Expression
		{
			get
			{
				return mExpression;
			}
		}

		public override CateNodeType TypeOfNode
		{
			get
			{
				return CateNodeType.VALUE_OF;
			}
		}

		/// <summary>
		/// For a NodeVisitor the children are visited only when EnterValueNode returns true;
		/// ExitValueNode is always called and its result returned.
		/// </summary>
		public override bool Accept(CateNodeVisitor visitor)
		{
			NodeVisitor nodeVisitor = visitor as NodeVisitor;
			if (nodeVisitor == null)
			{
				return true;
			}
			if (nodeVisitor.EnterValueNode(this))
			{
				AcceptChildren(visitor);
			}
			return nodeVisitor.ExitValueNode(this);
		}
	}
}
