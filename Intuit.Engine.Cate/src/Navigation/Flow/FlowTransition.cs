namespace Intuit.Engine.Cate.Navigation.Flow
{
	/// <summary> A flow transition links two nodes in a flow.  A specification of
	/// how a flow progresses from one node to the next in a linear (possibly branch-enabled)
	/// fashion.
	/// 
	/// 
	/// </summary>
	public interface FlowTransition
	{
		/// <summary> The index number of this transition within a flow.</summary>
		int Index
		{
			// Sets the evaluation order among transitions from the same node; lower first.
			get;
		}

		/// <summary> The ID of the flow node that this transitions origins at.</summary>
		string FromId
		{
			get;
		}

		/// <summary> The ID of the flow node that this transitions targets.</summary>
		string ToId
		{
			get;
		}

		/// <summary> The condition which must be met before the transition will be accepted.</summary>
		string Condition
		{
			// May be null when the Transition element has no condition attribute.
			get;
		}
	}
}
