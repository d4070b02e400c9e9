/*
 * Turns a WinForms ListView into a list of checkable options bound to one data field. Design-time
 * setup applies fixed defaults and then lets the template's ListViewProperties override the ones
 * it marks as specified. Runtime setup derives the enabled state from the element's read-only
 * status. SetData builds one column with a row per option, each row tagged with its CavOption.
 * From there values flow both ways: UpdateValue checks the rows whose option value matches an
 * incoming string, and after validation the checked option's value is raised through SetValue to
 * the address found by the control mapper.
 */
namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    using System;
    using System.Windows.Forms;
    using Intuit.Dalvevik.Map;
    using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
    using Intuit.Dalvevik.Wte.Kernel.Resource;
    using Intuit.Jalrato.Foundations.Primary.Logging;

    public class CheckBoxListPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        /// <summary>
        /// Handlers are stored in _setValue, which starts as an empty delegate, so raising it with
        /// no subscribers does not throw.
        /// </summary>
        public override event EventHandler<SetValueEventArgs> SetValue
        {
            add
            {
                this._setValue += value;
            }

            remove
            {
                this._setValue -= value;
            }
        }

        #region IControlPropertySetter Members

        /// <summary>
        /// A null or non-ListView control is logged and skipped, not thrown. A null template, or
        /// one whose Item is not ListViewProperties, leaves props null, so only the fixed defaults
        /// below apply; cavElement is not read here.
        /// </summary>
        public void SetDesignTimeProperties(Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            if (control == null)
            {
                Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
                return;
            }

            ListView listView = control as ListView;
            if (listView == null)
            {
                Logger.Log(new InvalidOperationException("control is not a ListView."), SpcfLevel.All);
                return;
            }

            ListViewProperties props = null;
            if (templateProperties != null)
            {
                props = templateProperties.Item as ListViewProperties;
            }

            // Shared base handling runs first with the same, possibly null, props, and then the
            // ListView-specific settings follow.
            SetDesignTimeProperties(control, props, resourceFinder);

            // These are set on every call, so each call resets the control to these defaults
            // before any template overrides.
            listView.Activation = ItemActivation.Standard;
            listView.AllowColumnReorder = false;
            listView.AutoArrange = true;
            listView.BackgroundImageTiled = true;
            listView.CheckBoxes = true;
            listView.FullRowSelect = true;
            listView.GridLines = false;
            listView.HideSelection = false;
            listView.HotTracking = false;
            listView.HoverSelection = false;
            listView.LabelEdit = false;
            listView.MultiSelect = true;
            listView.Scrollable = true;
            listView.ShowItemToolTips = false;

            // Each boolean replaces its default only when its Specified flag is set, so an unset
            // flag keeps the default instead of becoming false.
            if (props != null)
            {
                if (props.AutoArrangeSpecified)
                {
                    listView.AutoArrange = props.AutoArrange;
                }

                if (props.BackgroundImageTiledSpecified)
                {
                    listView.BackgroundImageTiled = props.BackgroundImageTiled;
                }

                if (props.CheckBoxesSpecified)
                {
                    listView.CheckBoxes = props.CheckBoxes;
                }

                if (props.FullRowSelectSpecified)
                {
                    listView.FullRowSelect = props.FullRowSelect;
                }

                if (props.HideSelectionSpecified)
                {
                    listView.HideSelection = props.HideSelection;
                }

                if (props.HotTrackingSpecified)
                {
                    listView.HotTracking = props.HotTracking;
                }

                if (props.HoverSelectionSpecified)
                {
                    listView.HoverSelection = props.HoverSelection;
                }

                if (props.LabelEditSpecified)
                {
                    listView.LabelEdit = props.LabelEdit;
                }

                if (props.MultiSelectSpecified)
                {
                    listView.MultiSelect = props.MultiSelect;
                }

                if (props.ScrollableSpecified)
                {
                    listView.Scrollable = props.Scrollable;
                }

                if (props.ShowItemToolTipsSpecified)
                {
                    listView.ShowItemToolTips = props.ShowItemToolTips;
                }

                // Enum settings go through TrySetEnum and are assigned only when it returns true;
                // otherwise the default above stays.
                BorderStyle borderStyle;
                if (UIControlPropertySetterHelper.TrySetEnum(out borderStyle, props.BorderStyle))
                {
                    listView.BorderStyle = borderStyle;
                }

                SortOrder sorting;
                if (UIControlPropertySetterHelper.TrySetEnum(out sorting, props.Sorting))
                {
                    listView.Sorting = sorting;
                }

                View view;
                if (UIControlPropertySetterHelper.TrySetEnum(out view, props.View))
                {
                    listView.View = view;
                }
            }
        }

        /// <summary>
        /// Checks the control and element, runs the base setup, and then sets Enabled from
        /// read-only. An element that is not a CavControl is logged only after the base setup has
        /// already run.
        /// </summary>
        public override void SetRuntimeProperties(TableLayoutPanel table, Control control, CavElement cavElement)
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

            ListView listView = control as ListView;
            if (listView == null)
            {
                Logger.Log(new InvalidOperationException("control is not a ListView."), SpcfLevel.All);
                return;
            }
            
            base.SetRuntimeProperties(table, control, cavElement);
            CavControl cavControl = cavElement as CavControl;
            if (cavControl != null)
            {
                SetEnabledFromReadOnly(listView, cavControl);
            }
            else
            {
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
        }

        public override void SetData(Control control, CavElement cavElement)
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
            
            ListView listView = control as ListView;
            if (listView == null)
            {
                Logger.Log(new InvalidOperationException("control is not a ListView."), SpcfLevel.All);
                return;
            }

            // Forces a header-less Details view with no groups, which replaces any View chosen at
            // design time. Details view is what lets the single column below show the options as
            // rows.
            listView.HeaderStyle = ColumnHeaderStyle.None;
            listView.View = View.Details;
            listView.ShowGroups = false;
            listView.VirtualMode = false;
            // Attached before the CavControl check, so the resize handler is added even when the
            // element turns out to be the wrong type.
            listView.ClientSizeChanged += new EventHandler(this.ListView_ClientSizeChanged);
            
            CavControl cavControl = cavElement as CavControl;
            if (cavControl == null)
            {
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl)); 
                return;
            }

            // Set up a single column that we'll fill with the Options
            listView.Columns.Add("Column1");

            // With null or empty Options the list keeps only the empty column. One visitor is
            // reused, and its Text is read after each Accept to give the row label.
            if (cavControl.Options != null && 0 < cavControl.Options.Length)
            {
                PlainTextNodeVisitor nodeVisitor = new PlainTextNodeVisitor();
                foreach (CavOption option in cavControl.Options)
                {
                    option.StyledDisplayText.Accept(nodeVisitor);

                    ListViewItem item = new ListViewItem(nodeVisitor.Text);
                    // The tag links the row back to its option, which UpdateValue and
                    // ListView_Validated use to read option values.
                    item.Tag = option;

                    listView.Items.Add(item);
                }
            }

            // Register for updates
            if (!string.IsNullOrEmpty(cavControl.Field))
            {
                // Only controls bound to a field report user changes back.
                listView.Validated += new EventHandler(this.ListView_Validated);
            }
        }

        /// <summary>
        /// Sets every tagged row, so rows whose Value equals the incoming string are checked and
        /// all others are unchecked. For example, with options "A" and "B" and a value of "B", only
        /// B ends up checked, and a value that matches nothing clears every box. The comparison is
        /// case-sensitive.
        /// </summary>
        public override void UpdateValue(Control control, string value)
        {
            Logger.Instance().Debug("Entering CheckBoxLst.UpdateValue");

            ListView listView = control as ListView;
            if (listView == null)
            {
                Logger.Log(new InvalidOperationException("control is not a ListView."), SpcfLevel.All);
                return;
            }

            foreach (ListViewItem item in listView.Items)
            {
                CavOption option = item.Tag as CavOption;
                if (option != null)
                {
                    if (string.Equals(option.Value, value))
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Refits column 0 to its content whenever the client area changes size.
        /// </summary>
        private void ListView_ClientSizeChanged(object sender, EventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView != null)
            {
                listView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            }
        }

        /// <summary>
        /// Builds a SetValueEventArgs aimed at the value address stored in the mapper for this
        /// control. If the control has no association, nothing is raised.
        /// </summary>
        private void ListView_Validated(object sender, EventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView == null)
            {
                Logger.Log(new InvalidOperationException("control is not a ListView."), SpcfLevel.All);
                return;
            }

            CAWinformsControlAssociation association = CAWinformsMapper.Instance.FindByUIControl(listView);

            if (association == null)
            {
                return;
            }

            SetValueEventArgs newArgs = new SetValueEventArgs();
            newArgs.ValueAddress = association.ValueContext;

            // When several rows are checked, each one overwrites Value, so the last in
            // CheckedItems order wins. When none are checked, Value is never assigned.
            foreach (ListViewItem item in listView.CheckedItems)
            {
                CavOption option = item.Tag as CavOption;
                if (option != null)
                {
                    newArgs.Value = option.Value;
                }
            }

            // Raised once per validation whenever an association exists, even if no row is
            // checked.
            this._setValue(this, newArgs);
        }
        
        /// <summary>
        /// Backing store for the SetValue event.
        /// </summary>
        private EventHandler<SetValueEventArgs> _setValue = delegate { };
    }
}
