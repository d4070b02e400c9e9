using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View.Style.Embedded
{
	/// <summary>
	/// Common base of the styled-text nodes: the child nodes in the order added.
	/// </summary>
	public abstract class AbstractCateNode : CateNode
	{
		private SpcfArrayList<CateNode> mChildNodes = SpcfFactory.Instance.CreateArrayList<CateNode>();

		public abstract CateNodeType TypeOfNode { get; }

		public abstract bool Accept(CateNodeVisitor visitor);

		/// <summary>
		/// Never null; empty for a node without children.
		/// </summary>
		public virtual SpcfArrayList<CateNode> ChildNodes
		{
			get
			{
				return mChildNodes;
			}
		}

		public virtual bool HasChildNodes()
		{
			return mChildNodes.Size > 0;
		}

		public virtual void AddNode(CateNode node)
		{
			mChildNodes.Add(node);
		}

		/// <summary>
		/// Lets the visitor visit each child in order.
		/// </summary>
		protected virtual void AcceptChildren(CateNodeVisitor visitor)
		{
			foreach (CateNode child in mChildNodes)
			{
				child.Accept(visitor);
			}
		}
	}
}
