/*
 * Embeds an ImportAppController in a user control whose only child is ContentWorkspace. The
 * constructor starts the shared shell once, adds the controller as a child work item of the
 * shell's root work item, passes it the workspace and runs it. The controller is disposed when the
 * window handle is destroyed.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.Commands;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;

namespace Intuit.Dalvevik.Tax.Individual
{
    public partial class ImportUserControl : UserControl
    {
        private ImportAppController myAppController = null;

        public ImportUserControl()
        {
            InitializeComponent();
            this.HandleDestroyed += new EventHandler(ImportUserControl_HandleDestroyed);
            if (!IndividualShellApp.Instance.Running)
            {
                IndividualShellApp.Instance.Run();
                IndividualShellApp.Instance.Running = true;
            }

            myAppController
                = IndividualShellApp.Instance.RootWorkItem.WorkItems.AddNew<ImportAppController>();
            myAppController.ContentWorkspace = this.ContentWorkspace;
            myAppController.Run();
        }

        private void ImportUserControl_HandleDestroyed(object sender, EventArgs e)
        {
            myAppController.DoDispose();
        }

        private void ImportUserControl_Paint(object sender, PaintEventArgs e)
        {
            // Invalidate(true) also marks child controls, and Update repaints them at once during
            // this paint.
            this.ContentWorkspace.Invalidate(true);
            this.ContentWorkspace.Update();
        }

    }
}
