using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Collections;

namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    /// <summary>
    /// The &lt;see cref="Intuit.Dalvevik.Wte.CompositeUI.Extensions.CabExtensionsModuleInit" /&gt; implements the
    /// initialization code that registers all services for this CAB into the &lt;see cref="Intuit.Dalvevik.Wte.CompositeUI.Extensions.CabExtensionsModuleInit" /&gt; 
    /// for the CABExtension.
    /// </summary>
    public class CabExtensionsModuleInit : ModuleInit
    {
        private WorkItem myRootWorkItem;
        [ServiceDependency]
        public WorkItem RootWorkItem
        {
            get { return myRootWorkItem; }
            set { myRootWorkItem = value; }
        }
        /// <summary>
        /// Registers any Cab extension services.
        /// </summary>
        public override void AddServices()
        {
            base.AddServices();
            // Registered on the root work item so every child work item that asks for a type
            // catalog can reach the late-loading wrapper; AddNew builds it through ObjectBuilder,
            // which fills its ITypeCatalogService dependency from the existing service.
            RootWorkItem.Services.AddNew<LateLoadTypeCatalogService, LateLoadTypeCatalogService>();
        }
    }
}
