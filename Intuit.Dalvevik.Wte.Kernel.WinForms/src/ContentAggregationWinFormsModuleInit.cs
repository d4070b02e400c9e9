/*
 * Registers the WinForms view, style sheet and converter types as default types in the type
 * catalog when the module loads.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Intuit.Dalvevik.Map;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    public class ContentAggregationWinFormsModuleInit : ModuleInit
    {
        public override void Load()
        {
            base.Load();
            // set up the type that will be created by SmartPart when the view is added
            TypeCatalog.RegisterDefaultType<ContentAggregationWinformsView>();
            TypeCatalog.RegisterDefaultType<WinFormsStyleSheet>();
            TypeCatalog.RegisterDefaultType<WinformsConverter>();
        }

        private ITypeCatalogService myTypeCatalog;

        /// <summary>
        /// The CompositeUI container fills this through ServiceDependency; Load uses it without a
        /// null check, so it must be set before Load runs.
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
    }
}
