namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Node implementation for View Nodes in a flow: shows the view named by the ViewId
	/// attribute, or the view with the node's own id.
	/// </summary>
	public class ViewNode:AbstractNode
	{
		private const string ATTR_VIEW_ID = "ViewId";

		#region Properties

		public virtual string ViewId
		{
			get
			{
				string viewId = GetAttribute(ATTR_VIEW_ID);
				return viewId != null ? viewId : Id;
			}
		}

		#endregion

		#region Constructor

		public ViewNode()
		{
		}

		#endregion

		// @see FlowNode#execute(NavigationManager, UserSession)
		public override View.CateView Execute(NavigationManager navigationManager, Catepublic.InternalUserSession userSession)
		{
			return userSession.GetView(ViewId);
		}

		public override void  Accept(FlowNodeVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
