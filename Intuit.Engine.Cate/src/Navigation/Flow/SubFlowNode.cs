/*
 * Flow node that hands control to another flow. The target flow ID lives in the node's attribute
 * map under "FlowId", so an Attribute element with that id in the flow XML sets it.
 */
namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Node Implementation for SubFlow Nodes in a flow.
	/// 
	/// </summary>
	public class SubFlowNode:AbstractNode
	{
		private const string ATTR_FLOW_ID = "FlowId";
		
		#region Properties
		
		public virtual string FlowId
		{
		    get
		    {
		        return GetAttribute(ATTR_FLOW_ID);
		    }
			
		    set
		    {
		        SetAttribute(ATTR_FLOW_ID, value);
		    }
			
		}
		#endregion

		#region Constructor
		
		public SubFlowNode()
		{
		}
		
		#endregion
		
        // @see FlowNode#execute(NavigationManager, UserSession)
        public override View.CateView Execute(NavigationManager navigationManager, Catepublic.InternalUserSession userSession)
        {
            // Starts the sub flow through the navigation manager and returns null, producing no
            // view of its own.
            navigationManager.StartSubFlow(FlowId);
            return null;
        }
		
		public override void  Accept(FlowNodeVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
