/*
 * Pushes, pops and reads the current context, with each call keyed by a schema name.
 */
using Intuit.Engine.Cate.Datasource;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Session
{
    public interface ContextRegistry 
    {
        CateContext GetCurrentContext(string schema);
        void PushContext(string schema, CateContext context);
        CateContext PopContext(string schema);
    }
}
