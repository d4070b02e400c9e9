/*
 * A flow definition that is itself a navigation pointer. It holds its nodes and root node, finds a
 * node by id, and accepts node visitors.
 */
using Intuit.Engine.Cate.Navigation.Pointer;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	public interface FlowDefinition : NavigationPointer
	{
		FlowNode GetNode(string nodeId);
		void Accept(FlowNodeVisitor visitor);
		
		string Id { get; }
		string Description { get; }
		FlowNode RootNode { get; }
		
		
		SpcfCollection<FlowNode> Nodes {get;}
	}
}
