/*
 * Configures an UltraListView that shows a control element's options as a single-column list and
 * reports the user's choices back as value-change events. SetDesignTimeProperties applies fixed
 * list styling and then the template's properties. SetData fills the list with one item per
 * option, tagged with its CavOption, and attaches the event handlers. Those handlers find the
 * control's association in the shared CAWinformsMapper and raise SetValue with its value context.
 * UpdateValue works the other way, selecting and checking the items whose option value matches an
 * incoming value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Intuit.Dalvevik.Map;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Resource;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    public class UltraListViewPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        /// <summary>
        /// Styling is applied in a fixed order: hard-coded defaults, then BasePropertySetter with
        /// the template's UltraListViewProperties, then the template's CheckBoxes flag. A null
        /// template, or one whose Item is not UltraListViewProperties, passes null to the base
        /// call.
        /// </summary>
        public void SetDesignTimeProperties(Control control,             
                                            CavElement cavElement, 
                                            Template templateProperties, 
                                            IResourceFinder resourceFinder)
        {
            if (control == null)
            {
                Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
                return;
            }

            UltraListView theUltraListView = control as UltraListView;
            if (theUltraListView == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraListView."), SpcfLevel.All);
                return;
            }

            UltraListViewProperties ultraListViewTemplateProperties = null;
            if (templateProperties != null)
            {
                ultraListViewTemplateProperties = templateProperties.Item as UltraListViewProperties;
            }

            // Defaults give a plain single-column list with no groups, images or check boxes, and
            // a flat, borderless look.
            theUltraListView.View = UltraListViewStyle.List;
            theUltraListView.GroupHeadersVisible = DefaultableBoolean.False;
            theUltraListView.ShowGroups = false;
            theUltraListView.ViewSettingsList.MultiColumn = false;
            theUltraListView.ViewSettingsList.ImageSize = new Size(0, 0);
            theUltraListView.ViewSettingsList.CheckBoxStyle = CheckBoxStyle.None;
            theUltraListView.BorderStyle = UIElementBorderStyle.None;
            theUltraListView.UseFlatMode = DefaultableBoolean.True;

            BasePropertySetter.SetDesignTimeProperties(control, ultraListViewTemplateProperties, resourceFinder);
            // This check runs after the base call, so a specified CheckBoxes value is the last
            // thing to set the check-box style. Without it, the None default stays.
            if (ultraListViewTemplateProperties != null && ultraListViewTemplateProperties.CheckBoxesSpecified)
            {
                if (ultraListViewTemplateProperties.CheckBoxes)
                {
                    theUltraListView.ViewSettingsList.CheckBoxStyle = CheckBoxStyle.CheckBox;
                }
                else
                {
                    theUltraListView.ViewSettingsList.CheckBoxStyle = CheckBoxStyle.None;
                }
            }
        }

        /// <summary>
        /// Logs and returns if either argument is null or the control is not an UltraListView. A
        /// non-CavControl element is logged as invalid only after the base setup has already run.
        /// </summary>
        public override void SetRuntimeProperties(TableLayoutPanel table,
                                                  Control control, 
                                                  CavElement cavElement)
        {
            if (control == null)
            {
                Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
                return;
            }

            if (cavElement == null)
            {
                Logger.Log(new ArgumentNullException("cavElement"), SpcfLevel.All);
                return;
            }

            UltraListView theUltraListView = control as UltraListView;
            if (theUltraListView == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraListView."), SpcfLevel.All);
                return;
            }
            base.SetRuntimeProperties(table, control, cavElement);
            CavControl cavControl = cavElement as CavControl;
            if (cavControl != null)
            {
                BasePropertySetter.SetEnabledFromReadOnly(theUltraListView, cavControl);
            }
            else
            {
                BasePropertySetter.LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
        }

        /// <summary>
        /// The empty starting handler lets the event be raised without a null check when nothing
        /// has subscribed.
        /// </summary>
        public override event EventHandler<SetValueEventArgs> SetValue = delegate{};

        /// <summary>
        /// Reports one toggled item. The association's value context receives the item's option
        /// address, and the value is "checked" or "unchecked". Nothing is raised for items without
        /// a CavOption tag or for controls the mapper does not know.
        /// </summary>
        private void ListView_ItemCheckStateChanged(object sender, ItemCheckStateChangedEventArgs e)
        {
            UltraListView theUltraListView = sender as UltraListView;
            if (theUltraListView == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraListView."), SpcfLevel.All);
                return;
            }

            CAWinformsControlAssociation association =
                CAWinformsMapper.Instance.FindByUIControl(theUltraListView);

            if (association != null)
            {
                CavOption option = e.Item.Tag as CavOption;
                if (option != null)
                {
                    SetValueEventArgs args = new SetValueEventArgs();
                    association.ValueContext.OptionAddress = option.Address;
                    args.ValueAddress = association.ValueContext;
                    if (e.Item.CheckState == CheckState.Checked)
                    {
                        args.Value = "checked";
                    }
                    else
                    {
                        args.Value = "unchecked";
                    }
                    SetValue(this, args);
                }
            }
        }

        /// <summary>
        /// Raised on every validation. If several items are selected, the last one with a CavOption
        /// tag supplies the value. If none is selected, the event still fires with Value as the new
        /// args left it.
        /// </summary>
        private void ListView_Validated(object sender, EventArgs e)
        {
            UltraListView theUltraListView = sender as UltraListView;
            if (theUltraListView == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraListView."), SpcfLevel.All);
                return;
            }

            CAWinformsControlAssociation association =
                CAWinformsMapper.Instance.FindByUIControl(theUltraListView);

            if (association != null)
            {
                SetValueEventArgs args = new SetValueEventArgs();
                args.ValueAddress = association.ValueContext;

                foreach (UltraListViewItem item in theUltraListView.SelectedItems)
                {
                    CavOption option = item.Tag as CavOption;
                    if (option != null)
                    {
                        args.Value = option.Value;
                    }
                }
                SetValue(this, args);
            }
        }



        /// <summary>
        /// Each option becomes an item whose text is the styled display text flattened to plain
        /// text, with the CavOption kept in Tag so the handlers and UpdateValue can map items back.
        /// Items are appended to whatever the list already holds.
        /// </summary>
        public override void SetData(Control control,
                                    CavElement cavElement)
        {
            if (control == null)
            {
                Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
                return;
            }

            if (cavElement == null)
            {
                Logger.Log(new ArgumentNullException("cavElement"), SpcfLevel.All);
                return;
            }

            UltraListView theUltraListView = control as UltraListView;
            if (theUltraListView == null)
            {
                Logger.Log(new InvalidOperationException("control is not a ListView."), SpcfLevel.All);
                return;
            }
            
            CavControl cavControl = cavElement as CavControl;
            if (cavControl == null)
            {
                BasePropertySetter.LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
                return;
            }
           
            if (cavControl.Options != null && cavControl.Options.Length > 0)
            {
                PlainTextNodeVisitor visitor = new PlainTextNodeVisitor();
                foreach (CavOption option in cavControl.Options)
                {
                    UltraListViewItem item = new UltraListViewItem();
                    option.StyledDisplayText.Accept(visitor);
                    item.Value = visitor.Text;
                    item.Tag = option;
                    theUltraListView.Items.Add(item);
                }

                // Height fits at most ten 15-pixel rows plus 6 pixels. For example, 3 options give
                // 3*15+6 = 51, and 25 options are capped at 10*15+6 = 156.
                int NumItemsVisible = cavControl.Options.Length > 10 ? 10 : cavControl.Options.Length;
                theUltraListView.Height = NumItemsVisible * 15 + 6;
                theUltraListView.ItemCheckStateChanged += new ItemCheckStateChangedEventHandler(ListView_ItemCheckStateChanged);
            }

            // The validation handler depends only on Field, so a field with no options still
            // reports on validation, while the check handler above needs options.
            if (!string.IsNullOrEmpty(cavControl.Field))
            {
                theUltraListView.Validated += new EventHandler(ListView_Validated);
            }
        }

        /// <summary>
        /// Clears the selection first, so no earlier choice survives. Then it checks and selects
        /// each item whose option value equals the given string under an ordinal, case-sensitive
        /// comparison, and unchecks the rest. Items without a CavOption tag keep their state, and
        /// with no match nothing ends up selected.
        /// </summary>
        public override void UpdateValue(Control control, string value)
        {
            Logger.Instance().Debug("Entering UltraListView.UpdateValue");

            UltraListView theUltraListView = control as UltraListView;
            if (theUltraListView == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraListView."), SpcfLevel.All);
                return;
            }

            theUltraListView.SelectedItems.Clear();
            foreach (UltraListViewItem item in theUltraListView.Items)
            {
                CavOption option = item.Tag as CavOption;
                if (option != null)
                {
                    if (string.Equals(option.Value, value))
                    {
                        theUltraListView.SelectedItems.Add(item);
                        item.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        item.CheckState = CheckState.Unchecked;
                    }
                }
            }
        }
    }
}
