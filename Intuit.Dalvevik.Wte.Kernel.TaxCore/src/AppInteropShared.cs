/*
 * Holds one process-wide instance whose three settable slots give the data sources access to the
 * hosting app. The instance is created when the type is first used, and each slot starts out null.
 * AppDataSourceInterface must be assigned before the app-value, state-table or non-final-forms
 * sources are queried, because they call through it directly.
 */
using Intuit.Dalvevik.Wte.Kernel.WorkItems;
using Microsoft.Practices.CompositeUI;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    /// <summary>
    /// This class provides interfaces that the AppDataSource can use to request information from the app.
    /// </summary>
    public class AppInteropShared
    {

        static readonly AppInteropShared instance = new AppInteropShared();

        public static AppInteropShared Instance
        {
            get { return instance; }
        }

        IAppDataSourceCore myAppDataSourceInterface;
        public IAppDataSourceCore AppDataSourceInterface
        {
            get { return myAppDataSourceInterface; }
            set { myAppDataSourceInterface = value; }
        }

        ITpsDataSourceCore myTpsDataSourceInterface;
        public ITpsDataSourceCore TpsDataSourceInterface
        {
            get { return myTpsDataSourceInterface; }
            set { myTpsDataSourceInterface = value; }
        }

        ITaxAppCore myTaxAppInterface;
        public ITaxAppCore TaxAppInterface
        {
            get { return myTaxAppInterface; }
            set { myTaxAppInterface = value; }
        }

    }
}
