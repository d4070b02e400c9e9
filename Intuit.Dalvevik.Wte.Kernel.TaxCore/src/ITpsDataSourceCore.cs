/*
 * Declares TPS data access, addressed by a local address plus a TpsCateContext: reading and
 * writing values, creating, deleting and listing contexts, and listing options. Contexts from
 * CreateContext are the handles later passed as parent or target contexts.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    public interface ITpsDataSourceCore
    {
        TpsCateValue GetCateValue(string localAddress, TpsCateContext tpsCateContext, bool initializeValidation);
        string GetValue(string localAddress, TpsCateContext tpsCateContext);
        void SetValue(string localAddress, TpsCateContext tpsCateContext, string inValue);
        /// <summary>
        /// Takes only an address and no context, so validation is looked up per address rather than
        /// per context instance.
        /// </summary>
        TpsCateValueValidation GetValueValidation(string localAddress);

        TpsCateContext CreateContext(string localAddress, TpsCateContext parentContext);
        void DeleteContext(TpsCateContext targetContext);
        ICollection<TpsCateContextStruct> ListContexts(string localAddress, TpsCateContext parentContext);

        ICollection<TpsCateOption> GetCateOptionList(string localAddress, TpsCateContext parentContext);
    }
}
