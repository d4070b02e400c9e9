using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    /// <summary>
    /// This is the module initializer class for the GdiForms module.
    /// </summary>
    public class GdiFormsModuleInit : ModuleInit
    {
        #region Service Dependencies
        /// <summary>
        /// Service for registering types
        /// </summary>
        private ITypeCatalogService myTypeCatalog;

        /// <summary>
        /// Type catalog property.
        /// </summary>
        [ServiceDependency]
        public ITypeCatalogService TypeCatalog
        {
            // Set by the framework through the service dependency before Load runs; Load uses it
            // without a null check.
            get { return myTypeCatalog; }
            set { myTypeCatalog = value; }
        }
        #endregion

        /// <summary>
        /// Perform loading operations.
        /// </summary>
        public override void Load()
        {
            // Base loading runs before the types are registered.
            base.Load();

            // Register types.
            TypeCatalog.RegisterDefaultType<ContentAggregationGdiFormsView>();
            // The style sheet and converter are registered as default types so the host's type
            // catalog can resolve them, even though both do nothing.
            TypeCatalog.RegisterDefaultType<GdiFormsStyleSheet>();
            TypeCatalog.RegisterDefaultType<GdiFormsConverter>();
        }
    }
}
