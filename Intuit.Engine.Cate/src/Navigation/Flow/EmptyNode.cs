namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Node implementation for Empty Nodes in a flow: a branching point that shows no
	/// view.
	/// </summary>
	public class EmptyNode:AbstractNode
	{
		#region Constructor

		public EmptyNode()
		{
		}

		#endregion

		// @see FlowNode#execute(NavigationManager, UserSession)
		public override View.CateView Execute(NavigationManager navigationManager, Catepublic.InternalUserSession userSession)
		{
			return null;
		}

		public override void  Accept(FlowNodeVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
