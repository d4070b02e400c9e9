/*
 * One step in a flow, and also a navigation pointer. It carries a context path, a topic
 * definition, its outgoing transitions and a link back to its parent flow.
 */
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Navigation.Pointer;
using Intuit.Engine.Cate.Navigation.Topic;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	public interface FlowNode : NavigationPointer
	{
		void Accept(FlowNodeVisitor visitor);

		string Id { get; }
		string Description { get; }
		string ContextPath {get;}
		TopicDefinition TopicDefinition {get;}
		SpcfList<FlowTransition> TransitionList {get;}
		FlowDefinition ParentFlow {get;}
	}
}
