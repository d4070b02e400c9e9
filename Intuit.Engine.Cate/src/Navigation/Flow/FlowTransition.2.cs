/*
 * An edge between two flow node ids, with an index and a condition string.
 */
using System;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	public interface FlowTransition
	{
		int Index{get;}
		string FromId {get;}
		string ToId {get;}
		string Condition {get;}
	}
}
