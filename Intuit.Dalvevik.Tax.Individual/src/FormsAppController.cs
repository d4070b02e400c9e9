/*
 * Hosts the forms controller as a work item. On run start it creates the controller from the
 * injected type catalog, passes it both the content and navigation workspaces, and then starts the
 * "TNformlist" flow. Both workspaces must be set before the run starts, since they are read only
 * then. On DoDispose the controller is disposed first, then this item.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Intuit.Dalvevik.Tax.Forms;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Intuit.Dalvevik.Tax.Individual
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "Used in FormsShellApp")]
    internal class FormsAppController : UserControlWorkItem
    {
        /// <summary>
        /// Gates Dispose(bool); only DoDispose sets it.
        /// </summary>
        private bool _dispose;
        private IFormsController myFormsController;
        private ITypeCatalogService myTypeCatalog;

        private IWorkspace myContentWorkspace;
        private IWorkspace myNavigationWorkspace;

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
                return myContentWorkspace;
            }
            set
            {
                myContentWorkspace = value;
            }
        }

        public IWorkspace NavigationWorkspace
        {
            get
            {
                return myNavigationWorkspace;
            }
            set
            {
                myNavigationWorkspace = value;
            }
        }

        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            myFormsController = TypeCatalog.CreateSingleType<IFormsController>(RootWorkItem);
            myFormsController.ContentWorkspace = ContentWorkspace;
            myFormsController.NavigationWorkspace = NavigationWorkspace;
            // Started last, after both workspaces are assigned to the controller.
            myFormsController.StartFlow("TNformlist");
        }

        public override void DoDispose()
        {
            // This sets the base flag and calls Dispose(true), which dispatches to this class's
            // override. Since _dispose is still false there, nothing is released yet. The second
            // Dispose(true) below, made after _dispose is set, reaches base.Dispose and then the
            // base class's own dispose.
            base.DoDispose();
            // Null, so disposal is skipped, when the run never started or the controller is not a
            // WorkItem.
            WorkItem itemToDispose = myFormsController as WorkItem;
            if (itemToDispose != null)
            {
                itemToDispose.Dispose();
            }

            _dispose = true;
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Usage", "CA2215:DisposeMethodsShouldCallBaseClassDispose",
                         Justification = "See comments above")]
        protected override void Dispose(bool disposing)
        {
            if (_dispose)
            {
                base.Dispose(disposing);
            }
        }
    }
}
