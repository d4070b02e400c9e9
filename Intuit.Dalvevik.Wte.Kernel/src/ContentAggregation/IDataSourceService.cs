using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;

namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation
{
    /// <summary>
    /// Gives the data source of a project, to be added to the project's content aggregation session.
    /// </summary>
    public interface IDataSourceService
    {
        object GetDataSource(ContextKey projectKey);
    }
}
