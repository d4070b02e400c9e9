using Intuit.Engine.Cate.Datasource;

namespace Intuit.Engine.Cate.Util
{
	/// <summary>
	/// List of datasources registered with the runtime.  This is intended for internal
	/// use.
	/// </summary>
	public interface CateDatasourceList
	{
        /// <summary>
        /// Datasources are keyed by schema, which is the key both FindDatasource and
        /// RemoveDatasource use.
        /// </summary>
        CateValueDatasource FindDatasource(string schema);
		void AddDatasource(CateValueDatasource datasource);
		void RemoveDatasource(string schema);
        void Terminate();
	}
}
