using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using Xunit;

namespace Client.Tests.GdiForms
{
    [Collection("Screens")]
    public class GdiFormsViewTests
    {
        /// <summary>
        /// Lets the test click the view where a user would.
        /// </summary>
        private class ClickableView : ContentAggregationGdiFormsView
        {
            public void ClickAt(Rectangle bounds)
            {
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0));
            }
        }

        private static CavControl Control(string id, string template, int left, int top, int width, string text)
        {
            CavControl control = new CavControl
            {
                Id = id, TemplateName = template, Visible = true, Enabled = true, Address = "form/" + id,
                Bounds = new CavBounds { Left = left, Top = top, Width = width, Height = 1 }
            };
            if (text != null)
            {
                control.StyledText = new CavStyledNode { ChildNodes = new CavNode[] { new CavTextNode { Text = text } } };
            }
            return control;
        }

        /// <summary>
        /// The shipped content's forms screen, with a check box, a rule and a button added.
        /// </summary>
        private static CavView FormList()
        {
            CavControl done = Control("done", "button", 1, 4, 1, "Done");
            done.ActionType = ActionType.ActivateNextView;
            return new CavView
            {
                Id = "FormList", TemplateName = "FormView", Visible = true, GridWidth = 2, GridHeight = 5,
                Columns = new CavColumn[] { new CavColumn { SizeType = WidthType.Percent, Width = 30 }, new CavColumn { SizeType = WidthType.Weighted } },
                Controls = new CavControl[]
                {
                    Control("title", "static-subtitle", 0, 0, 2, "Forms"),
                    Control("form1040", "static-text", 0, 1, 1, "Form 1040"),
                    Control("taxpayerName", "edit-text", 1, 1, 1, null),
                    Control("line", "line-horiz", 0, 2, 2, null),
                    Control("itemize", "checkbox", 0, 3, 2, "Itemize deductions"),
                    done
                }
            };
        }

        private static T Find<T>(Control parent, string text) where T : Control
        {
            return parent.Controls.Cast<Control>().OfType<T>().Single(c => text == null || c.Text == text);
        }

        private class ScreensApp : WindowsFormsApplication<WorkItem, Form>
        {
            protected override void Start()
            {
            }
        }

        [Fact]
        public void EachModuleRegistersTheViewForItsKindOfScreen()
        {
            ScreensApp app = new ScreensApp();
            app.Run();
            WorkItem root = app.RootWorkItem;
            root.Services.Get<IModuleLoaderService>().Load(root, typeof(GdiFormsModuleInit).Assembly, typeof(ContentAggregationWinFormsModuleInit).Assembly);
            ITypeCatalogService catalog = root.Services.Get<ITypeCatalogService>();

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
                view.Display(FormList());
                view.Refresh();

                GdiTable table = Assert.IsType<GdiTable>(view.Controls[0]);
                Assert.Equal(new Extent(0, 255), table.ColumnExtents[0]);
                Assert.Equal(new Extent(255, 850), table.ColumnExtents[1]);
                GdiTextBox field = Find<GdiTextBox>(table, null);
                Assert.Equal(new Rectangle(255, 24, 595, 24), field.VirtualBounds);
                Find<GdiLabel>(table, "Form 1040");
                Find<GdiLine>(table, null);

                view.ClickAt(field.Bounds);
                TextBox editor = Find<TextBox>(view, null);
                Assert.Equal(field.Bounds.Width - 2, editor.Width);
                editor.Text = "Pat Doe";
                view.Select();
                Application.DoEvents();
                SetValueEventArgs set = Assert.Single(values);
                Assert.Equal("form/taxpayerName", set.ValueAddress.ValueAddress);
                Assert.Equal("Pat Doe", set.Value);
                Assert.Empty(view.Controls.Cast<Control>().OfType<TextBox>());

                view.ClickAt(Find<GdiCheckbox>(table, null).Bounds);
                Assert.Equal("Itemize deductions", values.Last().Value);
                Assert.Equal("form/itemize", values.Last().ValueAddress.ValueAddress);

                view.ClickAt(Find<GdiButton>(table, "Done").Bounds);
                ActionContext action = Assert.Single(actions).ActionContext;
                Assert.Equal(ActionType.ActivateNextView, action.Type);
                Assert.Equal("form/done", action.Address);

                form.Refresh();
                Application.DoEvents();
                using (Bitmap shot = new Bitmap(view.Width, view.Height))
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(view.PointToScreen(Point.Empty), Point.Empty, view.Size);
                    shot.Save(Path.Combine(Path.GetTempPath(), "gdi-forms-view.png"));
                }

                int width = field.Bounds.Width;
                ((TrackBar)view.Controls.Find("myScaleBar", false).Single()).Value = 200;
                view.Refresh();
                Assert.Equal(2 * width, field.Bounds.Width);
            }
        }
    }
}
