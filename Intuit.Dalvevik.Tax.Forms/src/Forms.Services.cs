/*
 * Holds the FormsController's workspaces, services, view helpers and project key, and lets
 * ObjectBuilder hand the controller and FormsModuleInit their services through methods marked
 * InjectionMethod. The attribute on each parameter says how that service is resolved: the type
 * catalog and module loader are ServiceDependency, while the content aggregation, tax core and
 * project services are LateLoadServiceDependency. The injected values are stored through
 * properties such as TypeCatalog and Loader, not written straight into the fields.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation;

namespace Intuit.Dalvevik.Tax.Forms
{
    /// <summary>
    /// The fields of the forms controller, and the injection of its services.
    /// </summary>
    public partial class FormsController : IFormsController
    {
        #region Data Members

        private IWorkspace myContentWorkspace;
        private IWorkspace myNavigationWorkspace;
        private ITypeCatalogService myTypeCatalog;
        private IContentAggregationService myContentAggregationService;
        private ITaxCoreService myTaxCoreService;
        private IProjectService myProjectService;
        private IModuleLoaderService myLoader;
        private ViewCategoryContext myViewCategory;
        /// <summary>
        /// Each helper pairs one view type with its presenter: the content aggregation forms view
        /// here, the tree topic navigator on the next line.
        /// </summary>
        private SingleViewWorkItemHelper<IContentAggregationViewForms, ContentAggregationPresenter> myFormsWorkItemHelper;
        private SingleViewWorkItemHelper<TreeTopicNavigator, TopicNavigationPresenter> myNavigationWorkItemHelper;
        private ContextKey myProjectKey;

        #endregion

        /// <summary>
        /// Dependency injection of the services; ObjectBuilder calls this before OnInitialized.
        /// </summary>
        [InjectionMethod]
        public void InjectServices([ServiceDependency] ITypeCatalogService typeCatalog,
            [LateLoadServiceDependency] IContentAggregationService contentAggregationService,
            [LateLoadServiceDependency] ITaxCoreService taxCoreService,
            [LateLoadServiceDependency] IProjectService projectService,
            [ServiceDependency] IModuleLoaderService loader)
        {
            // Assigning through the properties means whatever their setters do also runs at
            // injection time.
            TypeCatalog = typeCatalog;
            ContentAggregationService = contentAggregationService;
            TaxCoreService = taxCoreService;
            ProjectService = projectService;
            Loader = loader;
        }
    }

    /// <summary>
    /// The field of the forms module, and the injection of its type catalog.
    /// </summary>
    public partial class FormsModuleInit
    {
        private ITypeCatalogService myTypeCatalog;

        /// <summary>
        /// Dependency injection of the type catalog.
        /// </summary>
        [InjectionMethod]
        public void InjectServices([ServiceDependency] ITypeCatalogService typeCatalog)
        {
            // As in the controller, the property is assigned, not myTypeCatalog.
            TypeCatalog = typeCatalog;
        }
    }
}
