namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> Node implementation for Expression Nodes in a flow: evaluates the Expression
	/// attribute for its side effects and shows no view.
	/// </summary>
	public class ExpressionNode:AbstractNode
	{
		private const string ATTR_EXPRESSION = "Expression";

		#region Constructor

		public ExpressionNode()
		{
		}

		#endregion

		// @see FlowNode#execute(NavigationManager, UserSession)
		public override View.CateView Execute(NavigationManager navigationManager, Catepublic.InternalUserSession userSession)
		{
			string expression = GetAttribute(ATTR_EXPRESSION);
			if (expression != null && expression.Length > 0)
			{
				userSession.ExprMgr.EvalExpression(expression);
			}
			return null;
		}

		public override void  Accept(FlowNodeVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
