/*
 * Embeds an EasyStepAppController in a scrollable user control. The constructor starts the shared
 * shell if needed, adds the controller as a child work item of the shell's root work item, gives
 * it ContentWorkspace, runs it and logs how many seconds this took. Destroying the window handle
 * disposes the controller through Destroy.
 */
using System;
using System.Windows.Forms;
using Intuit.Dalvevik.Map;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Intuit.Dalvevik.Tax.Individual
{
    public partial class EasyStepUserControl : UserControl
    {
        private EasyStepAppController myAppController = null;

        public EasyStepUserControl()
        {
            DateTime start = DateTime.Now;

            InitializeComponent();
            this.HandleDestroyed += new EventHandler(EasyStepUserControl_HandleDestroyed);
            // Only a constructor that finds the shell not running starts it, and Running is set to
            // true only after Run returns.
            if (!IndividualShellApp.Instance.Running)
            {                
                IndividualShellApp.Instance.Run();
                IndividualShellApp.Instance.Running = true;
            }

            myAppController
                = IndividualShellApp.Instance.RootWorkItem.WorkItems.AddNew<EasyStepAppController>();
            myAppController.ContentWorkspace = this.ContentWorkspace;
            myAppController.Run();

            DateTime end = DateTime.Now;
            Logger.Instance().Debug("EasyStepUserControl ctor in " + end.Subtract(start).TotalSeconds + " seconds.");
        }

        public void Destroy()
        {
            myAppController.DoDispose();  
        }

        private void EasyStepUserControl_HandleDestroyed(object sender, EventArgs e)
        {
            Destroy();
        }

        private void EasyStepUserControl_Paint(object sender, PaintEventArgs e)
        {
            this.scrollPanel.Invalidate(true);
            this.scrollPanel.Update();
        }
    }
}
