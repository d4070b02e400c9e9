using System;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Dalvevik.Tax.Import;
using Intuit.Dalvevik.Tax.Individual;
using Intuit.Dalvevik.Wte.IDImport;

namespace IndividualHost
{
    /// <summary>
    /// The host's window: the client's three user controls, each on its own page, and the host's
    /// commands. What a command did, or why it could not, shows in the status line.
    /// </summary>
    public class HostWindow : Form
    {
        private readonly HostStandIns myStandIns;
        private readonly TabControl myPages = new TabControl();
        /// <summary>
        /// Holds the name of the flow that StartInterview passes to EasyStepStartFlow; it starts as
        /// "interview" and the user can edit it.
        /// </summary>
        private readonly ToolStripTextBox myFlow = new ToolStripTextBox();
        private readonly ToolStripStatusLabel myStatus = new ToolStripStatusLabel();

        public HostWindow(HostStandIns standIns)
        {
            myStandIns = standIns;
            Text = "Individual tax - example host";
            ClientSize = new Size(1000, 700);

            // Page order matters: StartInterview selects index 0, which is this first page.
            AddPage("Interview", new EasyStepUserControl());
            AddPage("Forms", new FormsUserControl());
            AddPage("Donation lookup", new ImportUserControl());
            myPages.Dock = DockStyle.Fill;

            myFlow.Text = "interview";
            myFlow.Width = 120;
            ToolStrip commands = new ToolStrip();
            commands.Items.Add(new ToolStripLabel("Flow:"));
            commands.Items.Add(myFlow);
            AddCommand(commands, "Start interview", StartInterview);
            commands.Items.Add(new ToolStripSeparator());
            // RootWorkItem is looked up inside the delegate, so it is read when the button is
            // clicked, not while the window is being built.
            AddCommand(commands, "Open project...", delegate { OpenFile("Project", IndividualShellApp.Instance.RootWorkItem.LoadProject); });
            AddCommand(commands, "Save project...", delegate { SaveFile("Project", IndividualShellApp.Instance.RootWorkItem.SaveProject); });
            AddCommand(commands, "Open session...", delegate { OpenFile("Interview session", IndividualShellApp.Instance.RootWorkItem.LoadCavSession); });
            AddCommand(commands, "Save session...", delegate { SaveFile("Interview session", IndividualShellApp.Instance.RootWorkItem.SaveCavSession); });
            commands.Items.Add(new ToolStripSeparator());
            AddCommand(commands, "Transfer tax data", TransferTaxData);
            AddCommand(commands, "Donation...", OpenDonation);

            StatusStrip status = new StatusStrip();
            status.Items.Add(myStatus);
            // The fill control is added first because docking is laid out starting from the
            // last-added control. The status strip and tool strip therefore take their edges
            // before the pages fill what is left.
            Controls.Add(myPages);
            Controls.Add(commands);
            Controls.Add(status);
        }

        private void AddPage(string title, Control userControl)
        {
            TabPage page = new TabPage(title);
            userControl.Dock = DockStyle.Fill;
            page.Controls.Add(userControl);
            myPages.TabPages.Add(page);
        }

        /// <summary>Runs the command; an exception from the client is reported in the status line.</summary>
        private void AddCommand(ToolStrip commands, string text, Action command)
        {
            commands.Items.Add(new ToolStripButton(text, null, delegate
            {
                try
                {
                    command();
                }
                catch (Exception e)
                {
                    // GetBaseException gives the innermost exception, so a client error wrapped by
                    // other layers shows its own message.
                    myStatus.Text = text + " failed: " + e.GetBaseException().Message;
                }
            }));
        }

        private void StartInterview()
        {
            myPages.SelectedIndex = 0;
            IndividualShellApp.Instance.RootWorkItem.TaxCoreService.EasyStepStartFlow(myFlow.Text);
            myStatus.Text = "Started the flow " + myFlow.Text + ".";
        }

        private void OpenFile(string what, Action<string> open)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Open " + what;
                // Cancelling the dialog skips the call and leaves the previous status text
                // unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    open(dialog.FileName);
                    myStatus.Text = what + " opened from " + dialog.FileName + ".";
                }
            }
        }

        private void SaveFile(string what, Action<string> save)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = "Save " + what;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    save(dialog.FileName);
                    myStatus.Text = what + " saved to " + dialog.FileName + ".";
                }
            }
        }

        private void TransferTaxData()
        {
            IndividualShellApp.Instance.RootWorkItem.TransfersController.UpdateTpeDataModelFromTpsDataModel("Individual.1040");
            myStatus.Text = "The tax data was transferred into the project.";
        }

        private void OpenDonation()
        {
            bool ok = new ImportDialogController().Run();
            double total = 0;
            foreach (DeductionsUserData item in myStandIns.Deductions.UserData)
            {
                total += item.Total;
            }
            myStatus.Text = (ok ? "Donation done: " : "Donation cancelled; it holds ") +
                myStandIns.Deductions.UserData.Count + " item(s), " + total.ToString("C") + ".";
        }
    }
}
