/*
 * Minimal context that only stores the id and datasource schema given at construction; the
 * abstract datasource keys listeners under one such context, with id "NullContext", whenever a
 * caller passes a null context.
 */
using System;
using Intuit.Engine.Cate.Datasource;
namespace Intuit.Engine.Cate.Datasource
{
	/// <summary> Default context implementation.</summary>
	internal class DefaultContext:CateContext
	{
		virtual public System.String Id
		{
            get { return contextId; }
		}
		virtual public System.String DatasourceSchema
		{
            get { return datasourceSchema; }
		}
		private System.String contextId;
		private System.String datasourceSchema;
		
		
		internal DefaultContext(System.String contextIdParam, System.String schema) : base()
		{
			contextId = contextIdParam;
			datasourceSchema = schema;
		}
	}
}
