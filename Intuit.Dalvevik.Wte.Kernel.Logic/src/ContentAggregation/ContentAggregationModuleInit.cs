using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation
{
    /// <summary>
    /// Module initializer for content aggregation.
    /// </summary>
    public class ContentAggregationModuleInit : ModuleInit
    {

        #region Fields

        private ITypeCatalogService myTypeCatalog;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentAggregationModuleInit"/> class.
        /// </summary>
        public ContentAggregationModuleInit()
        {
        }

        #endregion

        #region Services

        /// <summary>
        /// The type catalog used to register default types.
        /// </summary>
        [ServiceDependency]
        public ITypeCatalogService TypeCatalog
        {
            get
            {
                return myTypeCatalog;
            }
            set
            {
                myTypeCatalog = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the module and registers the default topic navigator.
        /// </summary>
        public override void Load()
        {
            // The base call runs first so the module's own setup completes before the default
            // navigator type is registered.
            base.Load();
            // Relies on the TypeCatalog service having been injected; a null catalog here throws
            // before any default type is registered.
            TypeCatalog.RegisterDefaultType<TreeTopicNavigator>();
        }

        #endregion
    }
}
