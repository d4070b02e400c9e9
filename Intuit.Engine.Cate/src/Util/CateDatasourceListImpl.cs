using Intuit.Engine.Cate.Datasource;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Util
{
	/// <summary>
	/// Datasources keyed by schema; a datasource added under a schema already present replaces
	/// the earlier one.
	/// </summary>
	public class CateDatasourceListImpl : CateDatasourceList
	{
		private SpcfMap<string, CateValueDatasource> mDatasources = SpcfFactory.Instance.CreateHashMap<string, CateValueDatasource>();

		/// <summary>
		/// Returns null for a schema that isn't registered.
		/// </summary>
		public virtual CateValueDatasource FindDatasource(string schema)
		{
			if (schema == null || !mDatasources.ContainsKey(schema))
			{
				return null;
			}
			return mDatasources.GetItem(schema);
		}

		public virtual void AddDatasource(CateValueDatasource datasource)
		{
			mDatasources.Add(datasource.Schema, datasource);
		}

		/// <summary>
		/// A schema that isn't registered is ignored.
		/// </summary>
		public virtual void RemoveDatasource(string schema)
		{
			if (schema != null && mDatasources.ContainsKey(schema))
			{
				mDatasources.Remove(schema);
			}
		}

		public virtual void Terminate()
		{
			foreach (CateValueDatasource datasource in mDatasources.ValueList)
			{
				datasource.Terminate();
			}
		}
	}
}
