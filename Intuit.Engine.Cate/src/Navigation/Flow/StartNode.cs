namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Node implementation for Start Nodes in a flow</summary>
	public class StartNode:AbstractNode
	{
		#region Constructor
		
		public StartNode()
		{
		}
		
		#endregion
		
        // @see FlowNode#execute(NavigationManager, UserSession)
        public override View.CateView Execute(NavigationManager navigationManager, Catepublic.InternalUserSession userSession)
        {
            // A start node produces no view and starts nothing; it only marks where the flow
            // begins.
            return null;
        }

		/// <summary>
		/// Double dispatch so the visitor's StartNode overload is chosen.
		/// </summary>
		public override void  Accept(FlowNodeVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
