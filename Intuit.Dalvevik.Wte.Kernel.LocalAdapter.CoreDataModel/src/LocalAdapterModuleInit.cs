/*
 * Registers local runtime, project and composition services on the injected root work item when
 * module services are added, skipping any interface that already has a service, so registrations
 * made earlier take precedence.
 */
using Microsoft.Practices.CompositeUI;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.CoreDataModel {
  public class LocalAdapterModuleInit : ModuleInit {
    WorkItem myRootWorkItem;

    [ServiceDependency]
    public WorkItem RootWorkItem {
      get { return myRootWorkItem;  }
      set { myRootWorkItem = value; }
    }
    
    public override void AddServices() {
      // Base services are added first, so anything they register is already present when the
      // checks below run.
      base.AddServices();
      if (RootWorkItem.Services.Get<IRuntimeService>() == null)
        RootWorkItem.Services.AddNew<LocalRuntimeService,IRuntimeService>();
      if (RootWorkItem.Services.Get<IProjectService>() == null)
        RootWorkItem.Services.AddNew<LocalProjectService, IProjectService>();
      if (RootWorkItem.Services.Get<ICompositionService>() == null)
        RootWorkItem.Services.AddNew<LocalCompositionService, ICompositionService>();
    }
  }
}
