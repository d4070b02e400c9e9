/*
 * Embeds a FormsAppController in a user control split into a navigation pane and a content pane.
 * The constructor starts the shared shell if it is not yet running, adds the controller as a child
 * work item of the shell's root work item, hands it both workspaces and runs it.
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
    public partial class FormsUserControl : UserControl
    {
        private FormsAppController myAppController = null;

        public FormsUserControl()
        {
            InitializeComponent();
            this.HandleDestroyed += new EventHandler(FormsUserControl_HandleDestroyed);
            if (!IndividualShellApp.Instance.Running)
            {                
                IndividualShellApp.Instance.Run();
                IndividualShellApp.Instance.Running = true;
            }

            myAppController
                = IndividualShellApp.Instance.RootWorkItem.WorkItems.AddNew<FormsAppController>();
            myAppController.ContentWorkspace = this.ContentWorkspace;
            myAppController.NavigationWorkspace = this.NavigationWorkspace;
            myAppController.Run();
        }

        /// <summary>
        /// Disposing the controller here ties its lifetime to the control's window handle rather
        /// than to the control object.
        /// </summary>
        private void FormsUserControl_HandleDestroyed(object sender, EventArgs e)
        {
            myAppController.DoDispose();
        }

        private void FormsUserControl_Paint(object sender, PaintEventArgs e)
        {
            this.ContentWorkspace.Invalidate(true);
            this.ContentWorkspace.Update();
        }

    }
}
