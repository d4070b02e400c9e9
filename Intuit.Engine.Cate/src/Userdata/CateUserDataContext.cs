/*
 * A user-data context that adds an id, a context id and an instance id, plus its parent user-data
 * context.
 */
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Userdata
{
    public interface CateUserDataContext : CateContext
    {
        string Id { get; }
        string ContextId { get;}
        string InstanceId {get;}
        
        CateUserDataContext ParentContext { get;}
    }
}
