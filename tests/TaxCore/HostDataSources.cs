using Host.StandIn;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;

namespace Client.Tests.TaxCore
{
    /// <summary>
    /// The shipped content reads and writes the host's data through the tax core's data sources ("tps",
    /// "app"). These put the example host's stand-ins behind them and give a session those sources.
    /// </summary>
    internal static class HostDataSources
    {
        /// <summary>Fills the host's data slots with new stand-ins and gives its field store.</summary>
        public static TpsDataStandIn Install()
        {
            TpsDataStandIn store = new TpsDataStandIn();
            AppInteropShared.Instance.TpsDataSourceInterface = store;
            AppInteropShared.Instance.AppDataSourceInterface = new AppDataStandIn();
            return store;
        }

        /// <summary>Opens the session with the tax core's data sources, as the shell opens the return's.</summary>
        public static TpsDataStandIn CreateUserSession(IContentAggregationService service, ContextKey key)
        {
            TpsDataStandIn store = Install();
            service.CreateUserSession(key);
            foreach (object each in TaxCoreService.Instance.GetDataSources())
            {
                service.AddDataSource(key, each);
            }
            return store;
        }

        /// <summary>Adds the tax core's data sources to an engine session.</summary>
        public static CateUserSession AddTo(CateUserSession session)
        {
            Install();
            foreach (CateValueDatasource each in TaxCoreService.Instance.GetDataSources())
            {
                session.AddDatasource(each);
            }
            return session;
        }
    }
}
