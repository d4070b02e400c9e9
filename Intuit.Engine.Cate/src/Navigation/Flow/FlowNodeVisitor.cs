/*
 * Target for flow node visits, with one Visit overload for each node kind that a node's Accept can
 * call.
 */
namespace Intuit.Engine.Cate.Navigation.Flow
{
	public interface FlowNodeVisitor
	{
		void Visit(StartNode node);
		void Visit(ViewNode node);
		void Visit(SubFlowNode node);
		void Visit(ExpressionNode node);
		void Visit(CallbackNode node);
		void Visit(EmptyNode node);
		void Visit(DiagnosticNode node);
	}
}
