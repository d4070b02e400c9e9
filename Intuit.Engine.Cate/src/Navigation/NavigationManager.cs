/*
 * Extends a running flow so it can start a sub-flow, named by id or given as a definition.
 */
using Intuit.Engine.Cate.Navigation.Pointer;
using Intuit.Engine.Cate.Navigation.Flow;

namespace Intuit.Engine.Cate.Navigation
{
	public interface NavigationManager : CateFlow
	{
		void StartSubFlow(string flowId);
		void StartSubFlow(FlowDefinition flow);
	}
}
