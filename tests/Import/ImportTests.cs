/*
 * Screen tests for the item-import dialogs. ScreenTestApp builds a CAB root with chosen module
 * assemblies. Before each test, ImportTests sets the en-US culture and copies the shipped local
 * files next to the test host; each test installs FakeDeductionsValuation before creating its
 * screen. The tests work the controls by reflection: Field reads private fields by name and Raise
 * calls protected On-methods, so renaming a field or handler in the dialogs breaks these tests.
 * RunDialog shows the modal dialog, runs the test's steps from its Shown event and closes every
 * other modal window that opens, recording captions; afterwards each test checks what the fake
 * host received.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Client.Tests.DeductionsValuation;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Intuit.Dalvevik.Tax.Import;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.IDImport;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using Xunit;

namespace Client.Tests.Import
{
    /// <summary>
    /// A CAB root with the given modules loaded, as the shell loads them, but with no catalog file of its own.
    /// </summary>
    public class ScreenTestApp : WindowsFormsApplication<LateLoadWorkItem, Form>
    {
        /// <summary>
        /// The module enumerator is cast to the file-catalog kind; the cast throws if the root
        /// supplies another kind.
        /// </summary>
        protected override void AfterShellCreated()
        {
            ((FileCatalogModuleEnumerator)RootWorkItem.Services.Get<IModuleEnumerator>()).CatalogFilePath = "no-catalog.xml";
        }

        /// <summary>
        /// Empty, so Run returns once the shell and root work item exist.
        /// </summary>
        protected override void Start()
        {
        }

        /// <summary>
        /// Each call builds a new application and root work item and loads the given assemblies
        /// into it.
        /// </summary>
        public static LateLoadWorkItem Load(params Assembly[] modules)
        {
            ScreenTestApp app = new ScreenTestApp();
            app.Run();
            app.RootWorkItem.Services.Get<IModuleLoaderService>().Load(app.RootWorkItem, modules);
            return app.RootWorkItem;
        }
    }

    /// <summary>
    /// The dialogs show and read back US currency ("$40.00"), so the tests run in that culture.
    /// </summary>
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// Read in the field initializer, before the constructor switches culture, so Dispose can
        /// put the old culture back.
        /// </summary>
        private readonly CultureInfo myCulture = Thread.CurrentThread.CurrentCulture;

        public ImportTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            ShipLocalFilesToStartupPath();
        }

        /// <summary>
        /// The dialog opens local/ under Application.StartupPath, the folder of the process's executable. In
        /// the program that is the program folder; under the test host it is the host's own folder, so the
        /// shipped files are put there too.
        /// </summary>
        private static void ShipLocalFilesToStartupPath()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "local");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                // Substring cuts off the shipped folder and its separator, e.g.
                // base\local\data\a.xml gives data\a.xml, which goes under StartupPath\local.
                string target = Path.Combine(Application.StartupPath, "local", file.Substring(shipped.Length + 1));
                // A file already present is left as it is, so repeated runs copy only what is
                // missing.
                if (!File.Exists(target))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
            }
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = myCulture;
        }

        private static T Field<T>(object owner, string name)
        {
            // GetField finds private fields declared on the runtime type itself, not private ones
            // of a base class; a missing name gives a null FieldInfo and so an exception.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Raise(Control control, string method, EventArgs args)
        {
            // Looks first on Control, then on the control's own type, for a non-public instance
            // method taking exactly args' runtime type; e.g. OnColumnHeaderMouseClick with
            // DataGridViewCellMouseEventArgs is found only by the second lookup.
            MethodInfo on = typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                ?? control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null);
            on.Invoke(control, new object[] { args });
        }

        private static List<string> Column(DataGridView grid, string column)
        {
            // Skips the blank new-row; a null cell becomes "".
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        /// <summary>
        /// Runs the dialog; the steps run once it is shown, and every other window it opens (message boxes,
        /// the value help) is noted by its caption and closed as soon as it appears.
        /// </summary>
        private static bool RunDialog(ImportDialogController controller, List<string> otherWindows, Action<DeductionsImportDialog> steps)
        {
            // The controller's dialog is read from its private field "view" before Run shows it.
            DeductionsImportDialog dialog = Field<DeductionsImportDialog>(controller, "view");
            ExceptionDispatchInfo failure = null;
            // A Windows Forms timer ticks on the UI thread, so every 50 ms it also runs inside the
            // nested modal loops that the steps start.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += (s, e) =>
            {
                // ToList copies the set first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != dialog && f.Visible && f.Modal).ToList())
                {
                    otherWindows.Add(other.Text);
                    other.Close();
                }
            };
            dialog.Shown += (s, e) =>
            {
                closer.Start();
                try
                {
                    steps(dialog);
                }
                catch (Exception x)
                {
                    // The failure is captured rather than thrown here, and the dialog is closed so
                    // Run can return; Throw then rethrows it with its original stack trace.
                    failure = ExceptionDispatchInfo.Capture(x);
                    dialog.DataChanged = false;
                    dialog.Close();
                }
            };
            bool ok = controller.Run();
            closer.Dispose();
            if (failure != null)
                failure.Throw();
            return ok;
        }

        /// <summary>Types a key into the cell being edited; true when the dialog lets it through.</summary>
        private static bool Type(DataGridView grid, int row, string column, string text, char key)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // BeginEdit(true) selects the cell text; setting Text and putting the caret at the end
            // then places the key after it, as a user typing would.
            grid.BeginEdit(true);
            TextBox edit = (TextBox)grid.EditingControl;
            edit.Text = text;
            edit.SelectionStart = text.Length;
            KeyPressEventArgs press = new KeyPressEventArgs(key);
            // Only the key-press handler runs and the text is not changed by it, so a caller that
            // wants the key kept must set the text itself.
            Raise(edit, "OnKeyPress", press);
            return !press.Handled;
        }

        [Fact]
        public void ImportControllerShowsTheLookupAndContinueSendsTheChosenItemsToTheHost()
        {
            // Installed before the modules load, so the import view reaches this fake.
            FakeDeductionsValuation host = FakeDeductionsValuation.Install();
            LateLoadWorkItem root = ScreenTestApp.Load(typeof(CabExtensionsModuleInit).Assembly, typeof(ImportModuleInit).Assembly);
            ImportController controller = Assert.IsType<ImportController>(root.Services.Get<ITypeCatalogService>().CreateSingleType<IImportController>(root));
            using (Form form = new Form { ClientSize = new System.Drawing.Size(640, 480) })
            {
                DeckWorkspaceEX workspace = new DeckWorkspaceEX { Dock = DockStyle.Fill };
                form.Controls.Add(workspace);
                form.Show();
                controller.ContentWorkspace = workspace;
                controller.Show();
                DeductionsImportView view = Assert.IsType<DeductionsImportView>(Assert.Single(workspace.Controls.Cast<Control>()));

                // Expands the categories group so its list can be used.
                Field<UltraExpandableGroupBox>(view, "ultraExpandableGroupBoxCategories").Expanded = true;
                ListBox browse = Field<ListBox>(view, "browseListBox");
                Assert.Equal(new[] { "Clothing", "Household" }, browse.Items.Cast<object>().Select(i => i.ToString()));
                browse.SelectedIndex = 0;
                Raise(browse, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                browse.SelectedIndex = 1;
                Raise(browse, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));

                Field<UltraTextEditor>(view, "searchTextBox").Text = "sho";
                Field<UltraButton>(view, "searchButton").PerformClick();
                ListBox found = Field<ListBox>(view, "searchListBox");
                // Search results are shown indented by three spaces.
                Assert.Equal(new[] { "   Shoes" }, found.Items.Cast<object>().Select(i => i.ToString()));
                found.SelectedIndex = 0;

                DataGridView grid = Field<DataGridView>(view, "dataGridView");
                Assert.Equal(new[] { "Coat", "Shoes" }, Column(grid, "ItemDescription"));
                grid.Rows[0].Cells["HighQty"].Value = "2";
                // High quantity 2 × high value 40 = 80, shown in en-US currency as "$80.00".
                Assert.Equal((80.0).ToString("C"), grid.Rows[0].Cells["Value"].Value);

                Field<UltraButton>(view, "continueButton").PerformClick();
                // One UpdateDetails call carries both grid rows in grid order, followed by one
                // Close.
                List<DeductionsUserData> sent = Assert.Single(host.Updates);
                Assert.Equal(new[] { "Coat", "Shoes" }, sent.Select(i => i.Description));
                Assert.Equal("2", sent[0].HighQuantity);
                Assert.Equal(40.0, Convert.ToDouble(sent[0].HighValue));
                Assert.Equal(1, host.Closes);

                // Back sends nothing; Continue sends the list even when the user emptied it.
                grid.Rows.RemoveAt(1);
                grid.Rows.RemoveAt(0);
                Field<UltraButton>(view, "backButton").PerformClick();
                // Back leaves the update count at one.
                Assert.Single(host.Updates);
                Field<UltraButton>(view, "continueButton").PerformClick();
                Assert.Empty(host.Updates.Last());
            }
        }

        [Fact]
        public void DialogBrowsesSearchesRefusesOverLimitsEditsTheCartAndDoneSendsIt()
        {
            FakeDeductionsValuation host = FakeDeductionsValuation.Install();
            // The host's stored cart starts with one lamp, so the dialog's cart opens holding it.
            host.Cart.Add(new DeductionsUserData { Description = "Lamp", HighValue = "15", HighQuantity = "1", MedValue = "8", MediumQuantity = "" });
            List<string> otherWindows = new List<string>();
            using (ImportDialogController controller = new ImportDialogController())
            {
                bool ok = RunDialog(controller, otherWindows, dialog =>
                {
                    ListBox browse = Field<ListBox>(dialog, "browseListBox");
                    Assert.Equal(new[] { "Clothing", "Household" }, browse.Items.Cast<object>().Select(i => i.ToString()));
                    browse.SelectedIndex = 0;
                    // OnClick on Clothing fills the results in catalogue order.
                    Raise(browse, "OnClick", EventArgs.Empty);
                    DataGridView results = Field<DataGridView>(dialog, "resultsDataGridView");
                    Assert.Equal(new[] { "Shoes", "Coat" }, Column(results, "Description"));

                    // The value help opens over the dialog and leaves it running.
                    Raise(results, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                    Assert.Contains("Help", otherWindows);

                    // 126 coats at $40 is over the $5,000 row limit; 2 are fine.
                    Assert.False(Type(results, 1, "HiAmount", "12", '6'));
                    Assert.Contains("Warning", otherWindows);
                    Assert.True(Type(results, 1, "HiAmount", "", '2'));
                    ((TextBox)results.EditingControl).Text = "2";
                    results.EndEdit();
                    UltraButton bottomRight = Field<UltraButton>(dialog, "bottomRightButton");
                    // Adds the coat row to the cart after the lamp.
                    bottomRight.PerformClick();

                    Field<UltraTextEditor>(dialog, "searchTextBox").Text = "sho";
                    Field<UltraButton>(dialog, "searchButton").PerformClick();
                    // A new search replaces the results list.
                    Assert.Equal(new[] { "Shoes" }, Column(results, "Description"));

                    // A custom item over $500 is refused; under it, it joins the cart.
                    Field<UltraButton>(dialog, "customItemButton").PerformClick();
                    CustomItemControl custom = Field<CustomItemControl>(dialog, "cic");
                    Field<UltraTextEditor>(custom, "descriptionTextEditor").Text = "Sofa";
                    Field<UltraTextEditor>(custom, "quantityTextEditor").Text = "2";
                    Field<UltraTextEditor>(custom, "valuePerItemTextEditor").Text = "300";
                    Field<ComboBox>(custom, "comboBox1").Text = "High";
                    // 2 × 300 = 600 is refused with a "Custom Item" message and the cart stays as
                    // it was; 2 × 200 = 400 is then accepted under a suffixed name.
                    bottomRight.PerformClick();
                    Assert.Contains("Custom Item", otherWindows);
                    Assert.Equal(new[] { "Lamp", "Coat" }, dialog.ItemCartList.Select(i => i.Description));
                    Field<UltraTextEditor>(custom, "valuePerItemTextEditor").Text = "200";
                    bottomRight.PerformClick();
                    Assert.Equal(new[] { "Lamp", "Coat", "Sofa (custom item)" }, dialog.ItemCartList.Select(i => i.Description));

                    // Edit/Delete: three coats instead of two, and no lamp.
                    Field<UltraButton>(dialog, "editChangeButton").PerformClick();
                    EditDeleteControl edit = Field<EditDeleteControl>(dialog, "edc");
                    // The fake host returns this text only for id "name".
                    Assert.Equal("Charity of the test", edit.HeaderText);
                    DataGridView items = Field<DataGridView>(edit, "itemsDataGridView");
                    // Row 1 is the coat because the lamp is row 0; the current cell on row 0 makes
                    // the lamp the row Delete removes.
                    items.Rows[1].Cells["HighQty"].Value = "3";
                    items.CurrentCell = items.Rows[0].Cells[0];
                    Field<UltraButton>(edit, "deleteButton").PerformClick();
                    Field<UltraButton>(edit, "doneButton").PerformClick();
                    Assert.Equal(new[] { "Coat", "Sofa (custom item)" }, Column(Field<DataGridView>(dialog, "itemDataGridView"), "Column1"));

                    // A last click on the same button ends the dialog with a true result.
                    bottomRight.PerformClick();
                });

                Assert.True(ok);
                // Ending this way brings up no cancel prompt.
                Assert.DoesNotContain("Cancel Item Donation", otherWindows);
                List<DeductionsUserData> sent = Assert.Single(host.Updates);
                Assert.Equal(new[] { "Coat", "Sofa (custom item)" }, sent.Select(i => i.Description));
                // 3 coats × 40 = 120.
                Assert.Equal(120.0, sent[0].Total);
                Assert.Equal(1, host.Closes);
            }
        }

        [Fact]
        public void CancellingTheDialogReturnsFalseAndClosesTheHostInterface()
        {
            FakeDeductionsValuation host = FakeDeductionsValuation.Install();
            using (ImportDialogController controller = new ImportDialogController())
            {
                // Closing the dialog at once makes Run return false; nothing is sent and the host
                // is still closed once.
                Assert.False(RunDialog(controller, new List<string>(), dialog => dialog.Close()));
            }
            Assert.Empty(host.Updates);
            Assert.Equal(1, host.Closes);
        }
    }
}
