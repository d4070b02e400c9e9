/*
 * Definition-level control members that live controls also have: enabled and read-only state,
 * styled text and an action.
 */
using System;

using Intuit.Engine.Cate.View.Style;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Engine.Cate.View
{
	public interface ControlDefinition : CateElement, CateStyleCapable
	{
		bool IsEnabled();
		bool IsReadOnly();
		CateStyledNode StyledText {get;}
		CateAction Action {get;}
	}
}
