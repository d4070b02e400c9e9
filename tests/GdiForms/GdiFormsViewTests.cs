/*
 * Exercises the GDI forms view against screens that the local content-aggregation service builds
 * from shipped content. Each test instance opens its own user session in the constructor and
 * closes it in Dispose. Start begins a flow in that session and fetches the current view, which
 * the test hands to a ClickableView on a shown window. Clicks go through the view's own mouse
 * handler at the centre of a child's bounds, and the test watches the SetValue and Action events
 * the view raises in reply. One test instead loads the GDI and WinForms modules into an empty CAB
 * root to see which view type each screen interface resolves to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Client.Tests.TaxCore;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using Xunit;

namespace Client.Tests.GdiForms
{
    /// <summary>
    /// The forms screen the content-aggregation service builds from the shipped content, drawn by
    /// the GDI view. Runs alone: it opens windows and engine sessions.
    /// </summary>
    [Collection("CATE sessions")]
    public class GdiFormsViewTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own service and key.
        /// </summary>
        private readonly LocalContentAggregationService myService = new LocalContentAggregationService();
        private readonly ContextKey myKey = ContextKey.GenerateKey();

        public GdiFormsViewTests()
        {
            HostDataSources.CreateUserSession(myService, myKey);
        }

        /// <summary>
        /// Closes the session the constructor opened, after every test.
        /// </summary>
        public void Dispose()
        {
            myService.CloseUserSession(myKey);
        }

        /// <summary>
        /// Lets the test click the view where a user would.
        /// </summary>
        private class ClickableView : ContentAggregationGdiFormsView
        {
            /// <summary>
            /// Clicks the centre of the rectangle, e.g. (10, 20, 40, 10) gives (30, 25), as one
            /// left click with no wheel delta.
            /// </summary>
            public void ClickAt(Rectangle bounds)
            {
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0));
            }
        }

        private class ScreensApp : WindowsFormsApplication<WorkItem, Form>
        {
            /// <summary>
            /// Empty, so Run returns once the root work item is built and shows nothing.
            /// </summary>
            protected override void Start()
            {
            }
        }

        /// <summary>
        /// Starts the flow in this test's session and returns the screen the service holds for the
        /// category, fetched with a reload action carrying an empty value.
        /// </summary>
        private CavView Start(string flow, string category)
        {
            myService.StartFlow(myKey, new FlowContext { Address = flow });
            return myService.GetCurrentView(myKey, new ViewCategoryContext(category),
                new ActionContext { Type = ActionType.ReloadView, ActionValue = "" }).CavView;
        }

        private static T Find<T>(Control parent, string text) where T : Control
        {
            // A null text matches any control of type T; Single throws unless exactly one matches,
            // so a duplicate fails the test.
            return parent.Controls.Cast<Control>().OfType<T>().Single(c => text == null || c.Text == text);
        }

        [Fact]
        public void EachModuleRegistersTheViewForItsKindOfScreen()
        {
            ScreensApp app = new ScreensApp();
            app.Run();
            WorkItem root = app.RootWorkItem;
            root.Services.Get<IModuleLoaderService>().Load(root, typeof(GdiFormsModuleInit).Assembly, typeof(ContentAggregationWinFormsModuleInit).Assembly);
            ITypeCatalogService catalog = root.Services.Get<ITypeCatalogService>();

            // Forms screens get the GDI view and interview screens get the WinForms view.
            Assert.IsType<ContentAggregationGdiFormsView>(catalog.CreateSingleType<IContentAggregationViewForms>(root));
            Assert.IsType<ContentAggregationWinformsView>(catalog.CreateSingleType<IContentAggregationViewInterview>(root));
        }

        [Fact]
        public void TheFormIsDrawnAndItsFieldsButtonsAndZoomAnswerTheUser()
        {
            using (Form form = new Form { ClientSize = new Size(700, 400) })
            {
                ClickableView view = new ClickableView();
                form.Controls.Add(view);
                List<SetValueEventArgs> values = new List<SetValueEventArgs>();
                List<ActionEventArgs> actions = new List<ActionEventArgs>();
                view.SetValue += (s, e) => values.Add(e);
                view.Action += (s, e) => actions.Add(e);
                form.Show();
                CavView formList = Start("TNformlist", "Forms");
                view.Display(formList);
                // Refresh paints the view at once, before its tables are read.
                view.Refresh();

                GdiTable table = Assert.IsType<GdiTable>(view.Controls[0]);
                Assert.Equal(0, table.ColumnExtents[0].Start);
                // The table's virtual columns run from 0 to 850, wider than the 700-pixel window.
                Assert.Equal(850, table.ColumnExtents[1].End);
                // The host's forms not yet final and its states, a table row each.
                GdiTable forms = table.Controls.OfType<GdiTable>().First();
                // The forms sub-table starts at the top of the outer table's second row.
                Assert.Equal(table.RowExtents[1].Start, forms.VirtualBounds.Top);
                // Texts read row by row: a header row of three cells, then one form row.
                Assert.Equal(new[] { "Form", "Description", "Status", "8283", "Noncash Charitable Contributions", "Not final" },
                    forms.Controls.Cast<Control>().Select(c => c.Text));
                Assert.Equal(new[] { "State", "Form set", "Federal", "US", "California", "CA" },
                    table.Controls.OfType<GdiTable>().Last().Controls.Cast<Control>().Select(c => c.Text));
                GdiTextBox field = Find<GdiTextBox>(table, null);
                // The only text box fills the cell at column 1, row 9.
                Assert.Equal(new Rectangle(table.ColumnExtents[1].Start, table.RowExtents[9].Start,
                    table.ColumnExtents[1].Length, table.RowExtents[9].Length), field.VirtualBounds);

                view.ClickAt(field.Bounds);
                TextBox editor = Find<TextBox>(view, null);
                // The editor opens over the field and is two pixels narrower than it.
                Assert.Equal(field.Bounds.Width - 2, editor.Width);
                editor.Text = "Pat Doe";
                // Moving focus back to the view ends the edit. After the pump, exactly one
                // SetValue carries the control's address and the typed text, and the editor is
                // gone.
                view.Select();
                Application.DoEvents();
                SetValueEventArgs set = Assert.Single(values);
                Assert.Equal(formList.Controls.Single(c => c.Id == "taxpayerName").Address, set.ValueAddress.ValueAddress);
                Assert.Equal("Pat Doe", set.Value);
                Assert.Empty(view.Controls.Cast<Control>().OfType<TextBox>());

                form.Refresh();
                Application.DoEvents();
                using (Bitmap shot = new Bitmap(view.Width, view.Height))
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(view.PointToScreen(Point.Empty), Point.Empty, view.Size);
                    // Leaves a picture of the view in the temp folder for a person to look at;
                    // nothing asserts on it.
                    shot.Save(Path.Combine(Path.GetTempPath(), "gdi-forms-view.png"));
                }

                int width = field.Bounds.Width;
                ((TrackBar)view.Controls.Find("myScaleBar", false).Single()).Value = 200;
                view.Refresh();
                Assert.Equal(2 * width, field.Bounds.Width);

                CavView nameScreen = Start("interview", "Forms");
                view.Display(nameScreen);
                view.Refresh();
                // Next is found by its caption among the children of the view's first control.
                view.ClickAt(Find<GdiButton>((Control)view.Controls[0], "Next").Bounds);
                ActionContext action = Assert.Single(actions).ActionContext;
                Assert.Equal(ActionType.ActivateNextView, action.Type);
                // The action carries the Next control's address, so the host can tell which button
                // moved the flow on.
                Assert.Equal(nameScreen.Controls.Single(c => c.Id == "next").Address, action.Address);
            }
        }

        [Fact]
        public void ACheckBoxReportsItsOptionWhenCheckedAndNoValueWhenCleared()
        {
            // A one-cell grid holding one checkbox whose single option is "X".
            CavControl box = new CavControl
            {
                Id = "itemize", TemplateName = "checkbox", Address = "form/itemize",
                Bounds = new CavBounds { Width = 1, Height = 1 }, Options = new CavOption[] { new CavOption { Value = "X", Address = "form/itemize/X" } }
            };
            using (Form form = new Form { ClientSize = new Size(300, 200) })
            {
                ClickableView view = new ClickableView();
                form.Controls.Add(view);
                List<SetValueEventArgs> values = new List<SetValueEventArgs>();
                view.SetValue += (s, e) => values.Add(e);
                form.Show();
                view.Display(new CavView { GridWidth = 1, GridHeight = 1, Controls = new CavControl[] { box } });
                view.Refresh();
                GdiCheckbox checkbox = Find<GdiCheckbox>((Control)view.Controls[0], null);

                // Two clicks: the first checks the box and reports "X" with the option's address,
                // and the second clears it and reports null.
                view.ClickAt(checkbox.Bounds);
                view.ClickAt(checkbox.Bounds);

                Assert.Equal(new[] { "X", null }, values.Select(v => v.Value).ToArray());
                Assert.Equal("form/itemize/X", values[0].ValueAddress.OptionAddress);
                Assert.False(checkbox.Checked);
            }
        }
    }
}
