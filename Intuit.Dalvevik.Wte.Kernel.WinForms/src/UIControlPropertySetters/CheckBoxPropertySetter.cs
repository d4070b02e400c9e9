/*
 * Binds a single WinForms CheckBox to a data field through the element's options. Design-time
 * setup applies fixed defaults and then template overrides. SetData takes the caption and tag from
 * the options and hooks validation when the element has a field. Runtime setup sets text alignment
 * and enabled state. On validation, a checked box reports its option's value, or its own text if
 * there is none, while an unchecked box reports no value. UpdateValue reverses this by comparing
 * the incoming string against the same sources.
 */
namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Intuit.Dalvevik.Map;
    using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
    using Intuit.Dalvevik.Wte.Kernel.Resource;
    using Intuit.Jalrato.Foundations.Primary.Logging;

    public class CheckBoxPropertySetter : BasePropertySetter, IControlPropertySetter
    {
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
        /// Follows the same pattern as the list setter: it logs and returns on a bad control, props
        /// is null when the template is missing or of another type, and the shared base setup runs
        /// first.
        /// </summary>
        public void SetDesignTimeProperties(Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            if (control == null)
            {
                Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
                return;
            }
            
            CheckBox checkBox = control as CheckBox;
            if (checkBox == null)
            {
                Logger.Log(new InvalidOperationException("control is not a CheckBox."), SpcfLevel.All);
                return;
            }

            CheckBoxProperties props = null;
            if (templateProperties != null)
            {
                props = templateProperties.Item as CheckBoxProperties;
            }

            SetDesignTimeProperties(control, props, resourceFinder);

            // These defaults are applied on every call. Only AutoEllipsis, AutoSize, Appearance,
            // FlatStyle and TextImageRelation can be overridden from the template.
            checkBox.Appearance = Appearance.Normal;
            checkBox.CheckAlign = ContentAlignment.MiddleCenter;
            checkBox.FlatStyle = FlatStyle.System;
            checkBox.TextAlign = ContentAlignment.MiddleCenter;
            checkBox.TextImageRelation = TextImageRelation.ImageBeforeText;
            checkBox.AutoCheck = true;
            checkBox.ThreeState = false;

            checkBox.AutoEllipsis = true;
            checkBox.AutoSize = true;

            // The boolean settings need their Specified flag, and the enum settings need
            // TrySetEnum to succeed, before they replace the defaults.
            if (props != null)
            {
                if (props.AutoEllipsisSpecified)
                {
                    checkBox.AutoEllipsis = props.AutoEllipsis;
                }

                if (props.AutoSizeSpecified)
                {
                    checkBox.AutoSize = props.AutoSize;
                }

                Appearance appearance;
                if (UIControlPropertySetterHelper.TrySetEnum(out appearance, props.Appearance))
                {
                    checkBox.Appearance = appearance;
                }

                FlatStyle flatStyle;
                if (UIControlPropertySetterHelper.TrySetEnum(out flatStyle, props.FlatStyle))
                {
                    checkBox.FlatStyle = flatStyle;
                }

                TextImageRelation textImageRelation;
                if (UIControlPropertySetterHelper.TrySetEnum(out textImageRelation, props.TextImageRelation))
                {
                    checkBox.TextImageRelation = textImageRelation;
                }
            }
        }

        /// <summary>
        /// When there are several options, each pass overwrites Tag and Text, so the last option
        /// decides both. For example, with options X and Y the box ends up tagged with Y and
        /// showing Y's plain text.
        /// </summary>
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
            
            CheckBox checkBox = control as CheckBox;
            CavControl cavCheck = cavElement as CavControl;
            if (cavCheck != null)
            {
                if (cavCheck.Options != null && 0 < cavCheck.Options.Length)
                {
                    PlainTextNodeVisitor nodeVisitor = new PlainTextNodeVisitor();
                    foreach (CavOption option in cavCheck.Options)
                    {
                        checkBox.Tag = option;
                        option.StyledDisplayText.Accept(nodeVisitor);
                        checkBox.Text = nodeVisitor.Text;
                    }
                }
                else 
                {
                    // With no options, only a debug line is written and the caption and tag are
                    // left as they were.
                    Logger.Instance().Debug("No options found for Control " + cavCheck.Id);
                }

                // Validation is hooked only when the element names a field, so unbound boxes never
                // raise SetValue.
                if (!string.IsNullOrEmpty(cavCheck.Field))
                {
                    checkBox.Validated += new EventHandler(this.CheckBox_Validated);
                }
            }
            else
            {
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
        }

        /// <summary>
        /// Checks the inputs, runs the base setup, and then, for a CavControl, applies alignment
        /// and sets Enabled from read-only.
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

            CheckBox checkBox = control as CheckBox;
            if (checkBox == null)
            {
                Logger.Log(new InvalidOperationException("control is not a CheckBox."), SpcfLevel.All);
                return;
            }
            
            base.SetRuntimeProperties(table, control, cavElement);
            CavControl cavControl = cavElement as CavControl;

            if (cavControl != null)
            {
                // Passes the property name "TextAlign" to the helper together with the control
                // data, so the helper addresses that property by name.
                UIControlPropertySetterHelper.SetContentAlignment(control, "TextAlign", cavControl);

                SetEnabledFromReadOnly(checkBox, cavControl);
            }
            else
            {
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
        }

        #endregion

        /// <summary>
        /// A sender that is not a CheckBox, or one with no mapper association, returns without
        /// logging or raising anything.
        /// </summary>
        private void CheckBox_Validated(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            if (checkBox == null)
            {
                return;
            }

            CAWinformsControlAssociation association = CAWinformsMapper.Instance.FindByUIControl(checkBox);
            if (association != null)
            {
                SetValueEventArgs newArgs = new SetValueEventArgs();
                newArgs.ValueAddress = association.ValueContext;

                // An unchecked box leaves Value unassigned, but the event is still raised below.
                if (checkBox.Checked)
                {
                    if (checkBox.Tag != null)
                    {
                        CavOption option = checkBox.Tag as CavOption;
                        if (option != null)
                        {
                            if (!string.IsNullOrEmpty(option.Value))
                            {
                                newArgs.Value = option.Value;
                            }
                        }
                    }

                    // Falls back to the caption when the tag is null, is not a CavOption, or has
                    // an empty Value.
                    if (string.IsNullOrEmpty(newArgs.Value))
                    {
                        newArgs.Value = checkBox.Text;
                    }
                }

                this._setValue(this, newArgs);
            }
        }

        /// <summary>
        /// Chooses the source to compare in priority order: the option's non-empty Value, then the
        /// plain text of its StyledDisplayText, then the box's own Text. For example, with an
        /// option Value of "Y", an incoming "Y" checks the box and "N" or null unchecks it. The
        /// comparisons are case-sensitive.
        /// </summary>
        public override void UpdateValue(Control control, string value)
        {
            Logger.Instance().Debug("Entering Checkbox.UpdateValue");
            CheckBox checkbox = control as CheckBox;
            if (checkbox == null)
            {
                Logger.Instance().Debug("Control is not a checkbox");
                return;
            }
            CavOption option = checkbox.Tag as CavOption;
            if (option != null)
            {
                if (!string.IsNullOrEmpty(option.Value))
                {
                    checkbox.Checked = option.Value.Equals(value);
                    return;
                }
                else if (option.StyledDisplayText != null)
                {
                    PlainTextNodeVisitor visitor = new PlainTextNodeVisitor();
                    option.StyledDisplayText.Accept(visitor);
                    checkbox.Checked = visitor.Text.Equals(value);
                    return;
                }
            }
            // This is reached when the tag is not a CavOption or the option has neither a value
            // nor display text.
            checkbox.Checked = string.Equals(checkbox.Text, value);
        }
        
        /// <summary>
        /// Backing store for the SetValue event, starting as a no-op delegate.
        /// </summary>
        private EventHandler<SetValueEventArgs> _setValue = delegate { };
    }
}
