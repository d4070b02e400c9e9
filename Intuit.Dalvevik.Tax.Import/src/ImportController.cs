/*
 * Shows a single deductions valuation view inside a workspace that the host supplies.
 * OnInitialized creates the view helper, so Show and StartFlow depend on initialization having
 * run. Show does nothing while ContentWorkspace is null. StartFlow ends by calling Show.
 */
namespace Intuit.Dalvevik.Tax.Import {
	using System.Windows.Forms;

	using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
	using Microsoft.Practices.CompositeUI;
	using Microsoft.Practices.CompositeUI.SmartParts;
	using Microsoft.Practices.CompositeUI.Services;
	using Microsoft.Practices.CompositeUI.UIElements;

	using Intuit.Dalvevik.Map;

	using Intuit.Dalvevik.Tax.Interfaces;

	using Intuit.Dalvevik.Wte.Kernel;
	using Intuit.Dalvevik.Wte.IDImport;
	using Intuit.Dalvevik.Wte.IDImport.Logic;
	using Intuit.Dalvevik.Wte.IDImport.PresentationData;
	using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
	using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Interfaces;

	public class ImportController : LateLoadWorkItem, IImportController {
		/// <summary>
		/// Created in OnInitialized. Show dereferences it, so Show must not run before
		/// initialization once a workspace is set.
		/// </summary>
		private SingleViewWorkItemHelper<IDeductionsValuationView, DeductionsValuationPresenter> myImportWorkItemHelper;
		
		/// <summary>
		/// The host must assign this before Show has any effect.
		/// </summary>
		public IWorkspace ContentWorkspace {
			get { return myContentWorkspace; }
			set { myContentWorkspace = value; }
		}

		private IWorkspace myContentWorkspace;

		/// <summary>
		/// The composite UI framework fills this in because of the ServiceDependency attribute.
		/// </summary>
		[ServiceDependency]
		public ITypeCatalogService TypeCatalog
		{
			get { return myTypeCatalog; }
			set { myTypeCatalog = value; }
		}
		private ITypeCatalogService myTypeCatalog;

		public ImportController() {
		}

		public void StartFlow(string flow)
		{
			FlowContext context = new FlowContext();
			context.Address = flow;
			Show();
		}

		public void Show() {
			if (ContentWorkspace != null)
				myImportWorkItemHelper.Show(ContentWorkspace);
		}

		protected override void OnInitialized() {
			base.OnInitialized();

			myImportWorkItemHelper = new SingleViewWorkItemHelper<IDeductionsValuationView, DeductionsValuationPresenter>();
			// Adds the helper to this work item's items, where the composite UI framework builds
			// and manages it.
			Items.Add(myImportWorkItemHelper);
		}
	}
}
