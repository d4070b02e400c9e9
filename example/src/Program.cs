using System;
using System.Windows.Forms;
using Host.StandIn;
using Intuit.Dalvevik.Tax.Individual;
using Intuit.Dalvevik.Wte.IDImport;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;

namespace IndividualHost
{
    /// <summary>
    /// An example host: it does what the native host does around the client, with the stand-ins of
    /// stubs/Host in the host's slots.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main()
        {
            Application.EnableVisualStyles();
            HostStandIns standIns = FillHostSlots();

            IndividualShellApp.Instance.StartCab();
            // A failed start has reported its code and message through SendWtaError.
            if (!IndividualShellApp.Instance.Running)
            {
                return 1;
            }

            IndividualShellApp.Instance.RootWorkItem.CreateReturn();
            // The forms screen works in a project of the active runtime; a host with those features
            // installed creates that runtime.
            CreateRuntime();
            using (HostWindow window = new HostWindow(standIns))
            {
                Application.Run(window);
            }
            IndividualShellApp.Instance.RootWorkItem.CloseReturn();
            IndividualShellApp.Instance.Dispose();
            return 0;
        }

        /// <summary>Puts the stand-ins into the slots the host fills.</summary>
        public static HostStandIns FillHostSlots()
        {
            HostStandIns standIns = new HostStandIns();
            AppInteropShared.Instance.TaxAppInterface = standIns.TaxApp;
            AppInteropShared.Instance.AppDataSourceInterface = standIns.AppData;
            AppInteropShared.Instance.TpsDataSourceInterface = standIns.TpsData;
            TpsCompositionServiceProxy.TheTpsCompsitionService = new TpsCompositionStandIn(standIns.TpsData);
            DeductionsValuationInterop.Instance.DeductionsValuationInterface = standIns.Deductions;
            return standIns;
        }

        /// <summary>Creates the TPE runtime, which becomes the active one.</summary>
        public static ContextKey CreateRuntime()
        {
            return IndividualShellApp.Instance.RootWorkItem.LateLoadServices.Get<IRuntimeService>()
                .Create(DataModelType.TPE_DATA_MODEL_V5);
        }
    }

    /// <summary>The host's side of each slot.</summary>
    public class HostStandIns
    {
        public readonly TaxAppStandIn TaxApp = new TaxAppStandIn();
        public readonly AppDataStandIn AppData = new AppDataStandIn();
        public readonly TpsDataStandIn TpsData = new TpsDataStandIn();
        public readonly DeductionsValuationStandIn Deductions = new DeductionsValuationStandIn();
    }
}
