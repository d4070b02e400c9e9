/*
 * Registers this module's services with the root work item when the composite UI loads the module.
 * RootWorkItem must be injected through ServiceDependency before AddServices runs. AddServices
 * adds the base services first, then registers the shared TaxCoreService instance under
 * ITaxCoreService and a newly created TpsCompositionServiceProxy under ITpsCompositionService.
 */
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.WorkItems;
using Microsoft.Practices.CompositeUI;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore {
    public class TaxCoreModuleInit : ModuleInit {
        private WorkItem myRootWorkItem;

        [ServiceDependency]
        public WorkItem RootWorkItem {
            get { return myRootWorkItem; }
            set { myRootWorkItem = value; }
        }

        public override void AddServices() {
            base.AddServices();
            RootWorkItem.Services.Add(typeof(ITaxCoreService), TaxCoreService.Instance);
            RootWorkItem.Services.AddNew<TpsCompositionServiceProxy, ITpsCompositionService>();
        }
    }
}
