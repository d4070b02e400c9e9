using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Intuit.Engine.Cate.Datasource;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
	/// <summary>
	/// Create version 1 of an XKernel specific interface that extends the CATE interface to support PO and
	/// other implementation specific needs or issues
	/// </summary>
    public interface IDataSource
    {
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        IList<string> Addresses { get; }

        /// <summary>
        /// Same signature as TpsDataSource.ListContexts.
        /// </summary>
        CateContext[] ListContexts(string localAddress, CateContext parentContext);

        /// <summary>
        /// Callers address values by local address within the given context.
        /// </summary>
        string GetValue(string localAddress, CateContext context);
    }
}
