/*
 * Creates, deletes and lists contexts by address, mirroring the user session's context methods.
 */
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Session
{
    public interface ContextManager 
    {
        CateContext CreateContext(string address);
        void DeleteContext(CateContext context);
        CateContext[] ListContexts(string address);
    }
}
