using System;

using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.View
{
	/// <summary>
	/// What a control does when triggered. NONE means the control performs no action.
	/// </summary>
	public enum CateActionType
	{
		NONE,
		SUBMIT_DATA,
		GET_NEXT_VIEW,
		BACK,
		CALLBACK,
		DELETE
	}

	/// <summary>
	/// Identifies what action a control should perform when triggered.
	/// </summary>
	public interface CateAction
	{
		CateActionType Type { get; }
		SpcfList<CateActionParam> Parameters { get; }
		string Value {get;}
	}
}
