/*
 * Exposes a read-only id and a datasource schema string for one data context.
 */
using System;

namespace Intuit.Engine.Cate.Datasource
{
	public interface CateContext
	{
        String Id
        {
            get;
        }
        String DatasourceSchema
        {
            get;
        }
    }
}
