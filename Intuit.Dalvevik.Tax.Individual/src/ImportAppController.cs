/*
 * Hosts the import controller as a work item. When the run starts, it creates the controller from
 * the injected type catalog, gives it the content workspace and calls Show. ContentWorkspace must
 * be set before the run starts, as it is passed on only then. DoDispose disposes the controller,
 * if it is a WorkItem, before this item.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Intuit.Dalvevik.Tax.Import;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Intuit.Dalvevik.Tax.Individual
{
    public class ImportAppController : UserControlWorkItem
    {
        private bool _dispose;
        private IImportController myImportController;
        private ITypeCatalogService myTypeCatalog;
        private IWorkspace myWorkspace;

        [ServiceDependency]
        public ITypeCatalogService TypeCatalog
        {
            get { return (myTypeCatalog); }
            set { myTypeCatalog = value; }
        }

        public IWorkspace ContentWorkspace
        {
            get
            {
                return myWorkspace;
            }
            set
            {
                myWorkspace = value;
            }
        }

        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            myImportController = TypeCatalog.CreateSingleType<IImportController>(RootWorkItem);
            myImportController.ContentWorkspace = ContentWorkspace;
            // Shown only after the workspace is assigned.
            myImportController.Show();
        }

        public override void DoDispose()
        {
            base.DoDispose();
            // Yields null, and so skips disposal, when OnRunStarted never ran.
            WorkItem itemToDispose = myImportController as WorkItem;
            if (itemToDispose != null)
            {
                itemToDispose.Dispose();
            }

            _dispose = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Usage", "CA2215:DisposeMethodsShouldCallBaseClassDispose",
            Justification = "See comments above")]
        protected override void Dispose(bool disposing)
        {
            // False when reached from base.DoDispose, so resources are released only on the
            // second, flagged call.
            if (_dispose)
            {
                base.Dispose(disposing);
            }
        }

    }
}
