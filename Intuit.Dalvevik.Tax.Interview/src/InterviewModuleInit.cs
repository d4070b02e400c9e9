using System;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Modules;
using Microsoft.Practices.CompositeUI.Services;

namespace Intuit.Dalvevik.Tax.Interview
{
	/// <summary>
	/// Initialize the Interview Work Item as a Module of TaxCore.
	/// </summary>
	public class InterviewModuleInit : ModuleInit
	{
		#region Data Members

		private ITypeCatalogService myTypeCatalog;

		#endregion

		#region Public Properties

		/// <summary>
		/// Dependency injection of Type Catalog.
		/// </summary>
		[ServiceDependency]
		public ITypeCatalogService TypeCatalog
		{
			get { return myTypeCatalog; }
			set { myTypeCatalog = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called by the module loader when the Interview module is loaded.
		/// </summary>
		public override void Load()
		{
			base.Load();
			// Registers EasyStepController as the default type in the catalog. The controller
			// itself is created and initialized elsewhere, through the catalog.
			TypeCatalog.RegisterDefaultType<EasyStepController>();
		}

		#endregion
	}
}
