using System;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Map;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
	/// <summary>
	/// Defines the interface for the service to get to a data source.
	/// </summary>
	[Microsoft.Practices.CompositeUI.Service(typeof(IDataSourceService))]
	public class LocalDataSourceService : IDataSourceService
	{

		/// <summary>
		/// Gets the data source associated with the specified project.
		/// </summary>
		/// <param name="projectKey">The key of the project whose data source you want to get.</param>
		/// <returns>The data source for the specified project key.</returns>
		public object GetDataSource(ContextKey projectKey)
		{
			// Every call logs the exception and then rethrows it, so callers always get
			// NotSupportedException and never a data source.
			try
			{
				throw new NotSupportedException();
			}
			catch (NotSupportedException e)
			{
				Logger.Log(e);
				// A bare throw keeps the original stack trace after logging.
				throw;
			}
		}
	}
}
