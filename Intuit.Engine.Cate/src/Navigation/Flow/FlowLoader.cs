/*
 * Finds flow definitions by id and reports version problems keyed by string.
 */
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	public interface FlowLoader
	{		
		FlowDefinition FindFlowById(string flowId);
			
		SpcfHashMap<string, SpcfList<string>> VersionProblems {get;}
	}
}
