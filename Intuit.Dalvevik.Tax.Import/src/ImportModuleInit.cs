/*
 * When the module loads, registers ImportController, DeductionsImportView and TransfersController
 * as default types in the injected type catalog, so the framework can create them on demand.
 */
namespace Intuit.Dalvevik.Tax.Import {

	using Microsoft.Practices.CompositeUI;
	using Microsoft.Practices.CompositeUI.Services;

	using Intuit.Dalvevik.Wte.IDImport;

	public class ImportModuleInit : ModuleInit {
		
		[ServiceDependency]
		public ITypeCatalogService TypeCatalog
		{
			get { return myTypeCatalog; }
			set { myTypeCatalog = value; }
		}
		private ITypeCatalogService myTypeCatalog;

		public override void Load() {
			base.Load();
			this.TypeCatalog.RegisterDefaultType< ImportController >();
			this.TypeCatalog.RegisterDefaultType< DeductionsImportView >();
			this.TypeCatalog.RegisterDefaultType< TransfersController >();
		}
	}
}
