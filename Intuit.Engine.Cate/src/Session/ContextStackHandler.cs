using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Session
{
    /// <summary>
    /// A single stack of contexts. Popping does not restore the prior context on its own: the
    /// caller must set it again.
    /// </summary>
    public interface ContextStackHandler 
    {
        /// <summary>
        /// Push a new context and set the context as the current context
        /// in place on the Context Handler.
        /// </summary>
        /// <param name="address">Identifies the resource.</param>
        /// <returns>The new CateContext.</returns>
        CateContext PushContext(string address);
        
        /// <summary>
        /// Pop the presently active context off the runtime stack.
        /// In order to put the prior context back into effect, you 
        /// must explicit call the 'CateContext' set value method to set
        /// the context into effect.
        /// </summary>
        /// <returns>The poped off CateContext.</returns>
        CateContext PopContext();
        
        /// <summary>
        /// Return the current context stack instance.
        /// </summary>
        CateContext CurrentContext {get;}
        
        /// <summary>
        /// Write-only: the context that the next push will use.
        /// </summary>
        CateContext NextContext {set;}

        /// <summary>
        /// The number of contexts currently on the stack.
        /// </summary>
        int Size { get; }
    }
}
