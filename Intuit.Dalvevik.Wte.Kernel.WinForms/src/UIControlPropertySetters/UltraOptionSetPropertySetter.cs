namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;
    using Intuit.Dalvevik.Map;
    using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
    using Intuit.Dalvevik.Wte.Kernel.Resource;
    using Intuit.Jalrato.Foundations.Primary.Logging;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Sets properties on an UltraOptionSet.
    /// </summary>
    public class UltraOptionSetPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        #region IControlPropertySetter Members

        /// <summary>
        /// Sets design time properties.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="cavElement">The CavElement.</param>
        /// <param name="templateProperties">Template properties.</param>
        /// <param name="resourceFinder">ResourceFinder to use for locating serialized resources.</param>
        /// <exception cref="InvalidOperationException">The specified control is not an UltraOptionSet.</exception>
        public void SetDesignTimeProperties(System.Windows.Forms.Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            UltraOptionSet optionSet = control as UltraOptionSet;
            if (optionSet == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraOptionSet."), SpcfLevel.All);
                return;
            }

            UltraOptionSetProperties properties = null;
            if (templateProperties != null)
            {
                properties = templateProperties.Item as UltraOptionSetProperties;
            }

            // These defaults are set before the template is applied, so a template that says
            // nothing about AutoSize still ends up auto-sized.
            optionSet.AutoSize = true;
            optionSet.BorderStyle = UIElementBorderStyle.None;
            SetDesignTimeProperties(control, properties, resourceFinder);
            // AutoSize is re-applied only when the template explicitly specifies it, so the
            // default above survives otherwise.
            if ((properties != null) && (properties.AutoSizeSpecified))
            {
                optionSet.AutoSize = properties.AutoSize;
            }
        }

        /// <summary>
        /// Sets runtime properties.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="table">TableLayoutPanel variable</param>
        /// <param name="cavElement">The cav element associated with the control. It might not exist if the control is a label, for example.</param>
        /// <exception cref="ArgumentNullException">One of the parameters is null.</exception>
        /// <exception cref="InvalidOperationException">The control is not the right type to use with this method.</exception>
        /// <exception cref="InvalidOperationException">The cav element is not the right type to use with this method.</exception>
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

            UltraOptionSet optionSet = control as UltraOptionSet;
            if (optionSet == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraOptionSet."), SpcfLevel.All);
                return;
            }

            base.SetRuntimeProperties(table, optionSet, cavElement);

            CavControl cavControl = cavElement as CavControl;
            if (cavControl != null)
            {
                SetEnabledFromReadOnly(optionSet, cavControl);
            }
            else { LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl)); }
        }

        /// <summary>
        /// Sets the data-related functionality for a control.
        /// </summary>
        /// <param name="control">A control whose data-related functionality is to be set.</param>
        /// <param name="cavElement">A CavElement that represents the control.</param>
        /// <exception cref="System.ArgumentNullException">One of the arguments is null.</exception>
        /// <exception cref="InvalidOperationException">The cavElementis not a CavControl.</exception>
        public override void SetData(System.Windows.Forms.Control control, CavElement cavElement)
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

            base.SetData(control, cavElement);

            // This is not type-checked: a control that is not an UltraOptionSet reaches AddOptions
            // and the Resize hookup with a null optionSet.
            UltraOptionSet optionSet = control as UltraOptionSet;

            CavControl cavControl = cavElement as CavControl;
            if (cavControl != null)
            {
                AddOptions(cavControl, optionSet);
                // Every resize pins the column width to the control width, so each option gets one
                // full-width column and its text is not clipped.
                optionSet.Resize += new EventHandler(optionSet_Resize);

                // Reporting is hooked up only for a bound Field with at least one option; with no
                // options nothing could ever be checked.
                if (!String.IsNullOrEmpty(cavControl.Field) && cavControl.Options != null && cavControl.Options.Length > 0)
                {
                    optionSet.Validated += new EventHandler(OptionSet_Validated);
                }
            }
            else { LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl)); }
        }

        /// <summary>
        /// Updates the column's colum width to ensure that text is visible.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs class</param>
        private void optionSet_Resize(object sender, EventArgs e)
        {
            UltraOptionSet ultraOptionSet = sender as UltraOptionSet;
            // Setting the minimum and the maximum to the same width fixes the column at exactly
            // the control width.
            ultraOptionSet.MinColumnWidth = ultraOptionSet.Width;
            ultraOptionSet.MaxColumnWidth = ultraOptionSet.Width;
        }

        /// <summary>
        /// Updates the control's displayed value
        /// </summary>
        /// <param name="control">The control to update
        /// </param>
        /// <exception cref="InvalidOperationException">The specified control is not an UltraOptionSet.</exception>
        /// <param name="value">the value to update with</param>
        public override void UpdateValue(System.Windows.Forms.Control control, string value)
        {
            UltraOptionSet optionSet = control as UltraOptionSet;

            if (optionSet == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraOptionSet."), SpcfLevel.All);
                return;
            }

            // The first item whose option Value equals the given value becomes checked. If nothing
            // matches, the current selection is left as it is.
            foreach (ValueListItem item in optionSet.Items)
            {
                // Each item's DataValue is the CavOption added in AddOptions; an item with any
                // other DataValue would fail on option.Value.
                CavOption option = item.DataValue as CavOption;

                if (option.Value != null && option.Value.Equals(value))
                {
                    optionSet.CheckedItem = item;
                    break;
                }
            }

        }

        private EventHandler<SetValueEventArgs> setValue = new EventHandler<SetValueEventArgs>((sender, e) => { });

        /// <summary>
        /// Description is from the interface.
        /// </summary>
        public override event EventHandler<SetValueEventArgs> SetValue
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { setValue += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { setValue -= value; }
        }

        private void OptionSet_Validated(object sender, EventArgs e)
        {
            UltraOptionSet optionSet = sender as UltraOptionSet;

            if (optionSet == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraOptionSet."), SpcfLevel.All);
                return;
            }

            // When nothing is checked, no value is reported at all.
            if (optionSet.CheckedItem != null)
            {
                CAWinformsControlAssociation ca = CAWinformsMapper.Instance.FindByUIControl(optionSet);
                if (ca != null)
                {
                    SetValueEventArgs setValueEventArgs = new SetValueEventArgs();
                    setValueEventArgs.ValueAddress = ca.ValueContext;

                    CavOption option = optionSet.CheckedItem.DataValue as CavOption;
                    // An option with a null or empty Value still raises SetValue, but with Value
                    // left at its default.
                    if (option != null && !string.IsNullOrEmpty(option.Value))
                    {
                        setValueEventArgs.Value = option.Value;
                    }
                    setValue(this, setValueEventArgs);
                }
            }
        }

        #endregion

        private static void AddOptions(CavControl cavControl, UltraOptionSet optionSet)
        {
            if (cavControl.Options != null)
            {
                // One visitor is reused for all options; its Text is read right after each Accept,
                // so each item gets the plain text of its own option.
                PlainTextNodeVisitor visitor = new PlainTextNodeVisitor();
                foreach (CavOption option in cavControl.Options)
                {
                    option.StyledDisplayText.Accept(visitor);
                    // The CavOption itself is stored as the item's data value, and UpdateValue and
                    // OptionSet_Validated read it back from there.
                    optionSet.Items.Add(option, visitor.Text);
                }
            }
            else
            {
                Logger.Instance().Warn ("Options not found for an UltraOptionSet. CAV Control ID = " + cavControl.Id);
            }
        }
    }
}
