/*
 * Carries a datasource schema name and an id as a Cate context. The schema constructor rejects a
 * null or empty schema with ArgumentNullException but accepts a null id. The parameterless
 * constructor leaves both values null.
 */
using System;
using Intuit.Engine.Cate.Datasource;
namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    /// <summary>
    /// A datasource context that represents a address-value.
    /// </summary>
    public class DataSourceContext : CateContext
    {
        private String myDatasourceSchema;
        private String myId;
        public DataSourceContext()
        {
        }

        /// <param name="schema">Must not be null or empty.</param>
        public DataSourceContext(String schema, String id)
        {
            if (schema == null || schema.Length == 0)
            {
                throw new ArgumentNullException("schema");
            }
            myDatasourceSchema = schema;
            myId = id;
        }

        public String DatasourceSchema
        {
            get { return myDatasourceSchema; }
        }

        public String Id
        {
            get { return myId; }
        }
    }
}
