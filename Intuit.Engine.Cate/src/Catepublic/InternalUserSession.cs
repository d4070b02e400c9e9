/*
 * Extends the public user session with engine-side access: resolving a context for a path,
 * fetching views and fields, and reaching the flow loader, context registry, context manager and
 * topic status manager.
 */
using Intuit.Engine.Cate.Navigation.Flow;
using Intuit.Engine.Cate.Navigation.Topic;
using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.Expression;
using Intuit.Engine.Cate.Session;
using Intuit.Engine.Cate.Userdata;
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Catepublic
{
    public interface InternalUserSession : CateUserSession
    {
        /// <summary>
        /// Takes a path and the context the caller asked for, and returns the context to use.
        /// </summary>
        CateContext ResolveContext(string path, CateContext requestedContext);
        CateView GetView(string viewId);
        FlowLoader FlowLoader { get; }
        CateField GetField(string address, CateContext context);
        ContextRegistry ContextRegistry { get; }
        ContextManager ContextManager { get; }
        TopicStatusManager TopicStatusManager { get; }
    }
}
