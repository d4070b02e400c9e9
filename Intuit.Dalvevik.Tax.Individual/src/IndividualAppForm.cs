/*
 * A form that holds a work item and a work item type catalog service. Both are supplied either
 * through its properties or by the constructor marked with InjectionConstructor, which
 * ObjectBuilder uses.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.ObjectBuilder;


namespace Intuit.Dalvevik.Tax.Individual
{
    public partial class IndividualAppForm : Form
    {
        private WorkItem myWorkItem;
        private IWorkItemTypeCatalogService myWorkItemTypeCatalog;

        public WorkItem WorkItem
        {
            get { return myWorkItem; }
            set { myWorkItem = value; }
        }

        public IWorkItemTypeCatalogService TypeCatalog
        {
            get { return myWorkItemTypeCatalog; }
            set { myWorkItemTypeCatalog = value; }
        }

        public IndividualAppForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the injected
        /// values are stored.
        /// </summary>
        [InjectionConstructor]
        public IndividualAppForm(WorkItem workItem, IWorkItemTypeCatalogService workItemTypeCatalog)
            : this()
        {
            WorkItem = workItem;
            TypeCatalog = workItemTypeCatalog;
        }

    }
}
