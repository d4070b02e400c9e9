using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation;
using Xunit;

namespace Client.Tests.WinForms
{
    [Collection("Screens")]
    public class WinFormsViewTests
    {
        private static CavStyledNode Text(string text)
        {
            return new CavStyledNode { ChildNodes = new CavNode[] { new CavParagraphNode { ChildNodes = new CavNode[] { new CavTextNode { Text = text } } } } };
        }

        private static CavControl Control(string id, string template, int left, int top, int width, string text)
        {
            return new CavControl
            {
                Id = id, Name = id, TemplateName = template, TemplateType = "normal", Visible = true, Enabled = true,
                Address = "view/" + id, Bounds = new CavBounds { Left = left, Top = top, Width = width, Height = 1 },
                StyledText = text == null ? null : Text(text)
            };
        }

        /// <summary>
        /// The shipped content's city screen: a title, a label and a field, and two buttons.
        /// </summary>
        internal static CavView CityScreen()
        {
            CavControl field = Control("cityField", "edit-text", 1, 1, 1, null);
            field.Field = "cate/Demo.City";
            field.Value = "Boston";
            CavControl next = Control("next", "button", 1, 2, 1, "Next");
            next.ActionType = ActionType.ActivateNextView;
            next.ActionValue = "Next";
            return new CavView
            {
                Id = "CityScreen", TemplateName = "EditView", TemplateType = "normal", Visible = true, GridWidth = 2, GridHeight = 3,
                DefaultControlId = "cityField",
                Columns = new CavColumn[] { new CavColumn { SizeType = WidthType.Percent, Width = 40 }, new CavColumn { SizeType = WidthType.Weighted } },
                Controls = new CavControl[]
                {
                    Control("title", "static-subtitle", 0, 0, 2, "Where do you live?"),
                    Control("cityLabel", "static-text", 0, 1, 1, "Your city:"),
                    field,
                    Control("back", "button", 0, 2, 1, "Back"),
                    next
                }
            };
        }

        [Fact]
        public void TheShippedStyleSheetShowsTheScreenAsTheControlsItNamesAndReportsWhatTheUserDoes()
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
                form.Show();
                view.Display(CityScreen());
                Application.DoEvents();

                TableLayoutPanel table = Assert.IsType<TableLayoutPanel>(Assert.Single(view.Controls.Cast<Control>()));
                Assert.IsType<UltraLabel>(table.Controls["title"]);
                Assert.IsType<UltraFormattedLinkLabel>(table.Controls["cityLabel"]);
                UltraTextEditor field = Assert.IsType<UltraTextEditor>(table.Controls["cityField"]);
                UltraButton next = Assert.IsType<UltraButton>(table.Controls["next"]);
                Assert.Equal("Your city:", table.Controls["cityLabel"].Text);
                Assert.Equal("Next", next.Text);
                Assert.Equal("Boston", field.Text);
                Assert.Equal(new TableLayoutPanelCellPosition(1, 1), table.GetCellPosition(field));

                field.Focus();
                field.Text = "Springfield";
                next.Focus();
                Application.DoEvents();
                SetValueEventArgs set = Assert.Single(values);
                Assert.Equal("view/cityField", set.ValueAddress.ValueAddress);
                Assert.Equal("Springfield", set.Value);

                next.PerformClick();
                ActionContext action = Assert.Single(actions).ActionContext;
                Assert.Equal(ActionType.ActivateNextView, action.Type);
                Assert.Equal("view/next", action.Address);
                Assert.Equal("Next", action.ActionValue);

                view.UpdateValue(new ValueContext { ValueAddress = "view/cityField" }, "Portland");
                Assert.Equal("Portland", field.Text);

                form.Refresh();
                Application.DoEvents();
                using (Bitmap shot = new Bitmap(view.Width, view.Height))
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(view.PointToScreen(Point.Empty), Point.Empty, view.Size);
                    shot.Save(Path.Combine(Path.GetTempPath(), "winforms-view.png"));
                }
            }
        }

        [Fact]
        public void AStyleSheetLoadedByFileNameFindsImagesOfItsTemplates()
        {
            string file = Path.Combine(Path.GetTempPath(), "imaged-stylesheet.xml");
            File.WriteAllText(file,
                "<ContentAggregationTemplates xmlns=\"http://intuit.com/Dalvevik/Wte/CavStylesheet.xsd\">" +
                "<Template CAName=\"static-text\"><LabelProperties><BackgroundImage>missing.png</BackgroundImage></LabelProperties></Template>" +
                "</ContentAggregationTemplates>");

            WinFormsStyleSheet styleSheet = new WinFormsStyleSheet(file);

            Assert.IsType<Label>(styleSheet.GetUIControl(Control("cityLabel", "static-text", 0, 0, 1, "City")));
        }
    }
}
