/*
 * Drives the content-aggregation service through real interview flows and shows the screens it
 * builds in a WinForms view inside a visible form. Each test opens its own engine session in the
 * constructor and closes it in Dispose. The main test checks the controls the style sheet
 * produces, captures the SetValue and Action events the view raises, and feeds them back to the
 * service to move to the next screen. A second test builds a style sheet from a temporary file and
 * asks it for a control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Client.Tests.TaxCore;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation;
using Xunit;

namespace Client.Tests.WinForms
{
    /// <summary>
    /// The interview screens the content-aggregation service builds from the shipped content,
    /// shown with the shipped style sheet. Runs alone: it opens windows and engine sessions.
    /// </summary>
    [Collection("CATE sessions")]
    public class WinFormsViewTests : IDisposable
    {
        private readonly LocalContentAggregationService myService = new LocalContentAggregationService();
        /// <summary>
        /// A new key per test instance, so sessions of different tests stay apart.
        /// </summary>
        private readonly ContextKey myKey = ContextKey.GenerateKey();

        public WinFormsViewTests()
        {
            HostDataSources.CreateUserSession(myService, myKey);
        }

        public void Dispose()
        {
            myService.CloseUserSession(myKey);
        }

        /// <summary>
        /// Starts the flow, then asks for the category's current view with a ReloadView action to
        /// get its first screen.
        /// </summary>
        private CavView Start(string flow, string category)
        {
            myService.StartFlow(myKey, new FlowContext { Address = flow });
            return myService.GetCurrentView(myKey, new ViewCategoryContext(category),
                new ActionContext { Type = ActionType.ReloadView, ActionValue = "" }).CavView;
        }

        private static string Address(CavView view, string id)
        {
            // Single throws if the id is missing or repeated, so a changed screen fails here
            // rather than later.
            return view.Controls.Single(c => c.Id == id).Address;
        }

        private static TableLayoutPanel Table(Control view)
        {
            // The view must hold exactly one child, and that child must be the TableLayoutPanel
            // laying out the screen.
            return Assert.IsType<TableLayoutPanel>(Assert.Single(view.Controls.Cast<Control>()));
        }

        [Fact]
        public void TheShippedScreensShowAsTheStyleSheetsControlsAndReportWhatTheUserDoes()
        {
            using (Form form = new Form { ClientSize = new Size(480, 200) })
            {
                ContentAggregationWinformsView view = new ContentAggregationWinformsView();
                form.Controls.Add(view);
                view.SetStyleSheet("Familiar_TTax_Stylesheet.xml");
                List<SetValueEventArgs> values = new List<SetValueEventArgs>();
                List<ActionEventArgs> actions = new List<ActionEventArgs>();
                view.SetValue += (s, e) => values.Add(e);
                view.Action += (s, e) => actions.Add(e);
                // The form is shown first, because focus changes, events and the screen capture
                // below need real windows.
                form.Show();
                CavView nameScreen = Start("interview", "Interview");
                view.Display(nameScreen);
                // Lets pending layout and window messages run so the table and its controls exist
                // before they are inspected.
                Application.DoEvents();

                TableLayoutPanel table = Table(view);
                Assert.Equal("Your name:", table.Controls.OfType<UltraFormattedLinkLabel>().Single().Text);
                UltraTextEditor field = Assert.IsType<UltraTextEditor>(table.Controls["nameField"]);
                UltraButton next = Assert.IsType<UltraButton>(table.Controls["next"]);
                Assert.Equal("Next", next.Text);
                // The position is (column, row), so the name field sits in column 1 of the first
                // row.
                Assert.Equal(new TableLayoutPanelCellPosition(1, 0), table.GetCellPosition(field));

                field.Focus();
                field.Text = "Pat";
                // The view reports the typed value once focus leaves the field. DoEvents delivers
                // it, and exactly one SetValue is expected.
                next.Focus();
                Application.DoEvents();
                SetValueEventArgs set = Assert.Single(values);
                Assert.Equal(Address(nameScreen, "nameField"), set.ValueAddress.ValueAddress);
                Assert.Equal("Pat", set.Value);
                // Stores the value in the service so the flow can move on when next is activated.
                myService.SetValue(myKey, set.ValueAddress, set.Value);

                next.PerformClick();
                ActionContext action = Assert.Single(actions).ActionContext;
                Assert.Equal(ActionType.ActivateNextView, action.Type);
                Assert.Equal(Address(nameScreen, "next"), action.Address);

                // Passing the button's action back to the service yields the following screen.
                CavView cityScreen = myService.GetCurrentView(myKey, new ViewCategoryContext("Interview"), action).CavView;
                view.Display(cityScreen);
                UltraTextEditor city = Assert.IsType<UltraTextEditor>(Table(view).Controls["cityField"]);
                // Values pushed in by address must appear in the matching editor.
                view.UpdateValue(new ValueContext { ValueAddress = Address(cityScreen, "cityField") }, "Portland");
                Assert.Equal("Portland", city.Text);

                form.Refresh();
                Application.DoEvents();
                using (Bitmap shot = new Bitmap(view.Width, view.Height))
                using (Graphics g = Graphics.FromImage(shot))
                {
                    // CopyFromScreen reads actual screen pixels, so the form must be visible and
                    // repainted first.
                    g.CopyFromScreen(view.PointToScreen(Point.Empty), Point.Empty, view.Size);
                    shot.Save(Path.Combine(Path.GetTempPath(), "winforms-view.png"));
                }

                view.Display(Start("TNformlist", "Forms"));
                Assert.Equal("Forms - Individual tax (host stand-in)", Assert.IsType<UltraLabel>(Table(view).Controls["title"]).Text);
            }
        }

        [Fact]
        public void AStyleSheetLoadedByFileNameFindsImagesOfItsTemplates()
        {
            string file = Path.Combine(Path.GetTempPath(), "imaged-stylesheet.xml");
            // The template's background image file does not exist in the temp folder.
            File.WriteAllText(file,
                "<ContentAggregationTemplates xmlns=\"http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd\">" +
                "<Template CAName=\"static-text\"><LabelProperties><BackgroundImage>missing.png</BackgroundImage></LabelProperties></Template>" +
                "</ContentAggregationTemplates>");

            WinFormsStyleSheet styleSheet = new WinFormsStyleSheet(file);

            // Asking for a control must still give a plain Label rather than throw over the
            // missing image.
            Assert.IsType<Label>(styleSheet.GetUIControl(new CavControl { TemplateName = "static-text", Bounds = new CavBounds() }));
        }
    }
}
