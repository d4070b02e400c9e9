/*
 * A running flow, as returned by a session's StartFlow. It exposes its topics and a settable next
 * context, and it resolves a view from a topic or from a control.
 */
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Navigation.Pointer;
using Intuit.Engine.Cate.Navigation.Topic;
using Intuit.Engine.Cate.View;

namespace Intuit.Engine.Cate.Navigation.Flow
{
	public interface CateFlow
	{
        CateView NavigateToTopic(CateTopic topic);
        
        CateView ResolveView(CateControl control);
        CateTopic[] Topics { get; }
        CateContext NextContext {get; set;}
	}
}
