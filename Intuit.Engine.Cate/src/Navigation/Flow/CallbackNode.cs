namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Node implementation for Callback Nodes in a flow: hands the Action attribute and
	/// its Param to the session's callback handler and shows no view.
	/// </summary>
	public class CallbackNode:AbstractNode
	{
		private const string ATTR_ACTION = "Action";
		private const string ATTR_PARAM = "Param";

		#region Constructor

		public CallbackNode()
		{
		}

		#endregion

		// @see FlowNode#execute(NavigationManager, UserSession)
		public override View.CateView Execute(NavigationManager navigationManager, Catepublic.InternalUserSession userSession)
		{
			if (userSession.CallbackHandler != null)
			{
				userSession.CallbackHandler.StringCallback(GetAttribute(ATTR_ACTION), GetAttribute(ATTR_PARAM));
			}
			return null;
		}

		public override void  Accept(FlowNodeVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
