/*
 * Configures a WinForms RadioButton from template and CAV data, and turns a list of options into a
 * stacked group of radio buttons. SetDesignTimeProperties applies fixed defaults and then any
 * template overrides. SetRuntimeProperties wraps the button in a new Panel, and that panel is what
 * the base setter receives. SetData fills the first button from the first option, clones it once
 * for each further option into the same panel, and hooks the panel's Validated event. UpdateValue
 * checks the button whose option value matches, and Panel_Validated reads the checked option back
 * out and raises SetValue; SetData needs SetRuntimeProperties to have run first, because it reads
 * the button's parent as that Panel.
 */
using System;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Resource;
using Intuit.Dalvevik.Map;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Dalvevik.Wte.Kernel.WinForms;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    public class RadioButtonPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        #region IControlPropertySetter Members

        /// <summary>
        /// Defaults are written first, and a template value replaces one only when its Specified
        /// flag is set or TrySetEnum succeeds, so a template that omits a property keeps the
        /// default. CheckAlign, TextAlign, AutoCheck and Dock have no template override here.
        /// </summary>
        public void SetDesignTimeProperties(System.Windows.Forms.Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            RadioButton radioButton = control as RadioButton;

            if (radioButton == null)
            {
                Logger.Log(new InvalidOperationException("control is not a Radio Button."), SpcfLevel.All);
                return;
            }

            // Stays null when there is no template or its Item is another properties type, and the
            // base setter is still called with that null.
            RadioButtonProperties radioButtonProperties = null;

            if (templateProperties != null)
            {
                radioButtonProperties = templateProperties.Item as RadioButtonProperties;
            }

            // Let's set the base properties
            BasePropertySetter.SetDesignTimeProperties(control, radioButtonProperties, resourceFinder);

            // Set Default Values
            radioButton.Appearance = System.Windows.Forms.Appearance.Normal;
            radioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            radioButton.FlatStyle = FlatStyle.System;
            radioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            radioButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            radioButton.AutoCheck = true;
            radioButton.Dock = System.Windows.Forms.DockStyle.None;

            radioButton.AutoEllipsis = true;
            radioButton.AutoSize = true;

            if (radioButtonProperties != null)
            {
                if (radioButtonProperties.AutoEllipsisSpecified)
                {
                    radioButton.AutoEllipsis = radioButtonProperties.AutoEllipsis;
                }
                if (radioButtonProperties.AutoSizeSpecified)
                {
                    radioButton.AutoSize = radioButtonProperties.AutoSize;
                }

                Appearance appearance;
                // When TrySetEnum reports false for the template value, the Normal default set
                // above stays.
                if (UIControlPropertySetterHelper.TrySetEnum<Appearance>(out appearance, radioButtonProperties.Appearance))
                {
                    radioButton.Appearance = appearance;
                }
                FlatStyle flatStyle;
                if (UIControlPropertySetterHelper.TrySetEnum<FlatStyle>(out flatStyle, radioButtonProperties.FlatStyle))
                {
                    radioButton.FlatStyle = flatStyle;
                }
                TextImageRelation textImageRelation;
                if (UIControlPropertySetterHelper.TrySetEnum<TextImageRelation>(out textImageRelation, radioButtonProperties.TextImageRelation))
                {
                    radioButton.TextImageRelation = textImageRelation;
                }
            }
        }
        
        public override void SetRuntimeProperties(TableLayoutPanel table, System.Windows.Forms.Control control, CavElement cavElement)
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

            RadioButton radioButton = control as RadioButton;

            if (radioButton == null)
            {
                Logger.Log(new InvalidOperationException("control is not a Radio Button."), SpcfLevel.All);
                return;
            }

            // The panel's Tag keeps the original button so that Panel_Validated can look up the
            // mapper association by that button rather than by the panel.
            Panel panel = new Panel();
            panel.AutoScroll = true;
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.AutoSize = true;
            panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panel.Tag = control;

            // The base runtime setup is given the panel, not the button, so it applies to the
            // container that will hold every option button.
            base.SetRuntimeProperties(table, panel, cavElement);

            control.Parent = panel;

            CavControl cavControl = cavElement as CavControl;

            if (cavControl != null)
            {
                // The read-only handling is given the panel, which will hold every button
                // AddOptions creates.
                SetEnabledFromReadOnly(panel, cavControl);
                UIControlPropertySetterHelper.SetContentAlignment(control, "TextAlign", cavControl);
            }
            else
            {
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
        }

        /// <summary>
        /// Expects the button's parent to be the Panel made in SetRuntimeProperties. The Validated
        /// handler is attached only when the control has a Field and at least one option, since
        /// otherwise there is no value to report.
        /// </summary>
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

            RadioButton radioButton = control as RadioButton;

            CavControl cavControl = cavElement as CavControl;

            if (cavControl != null)
            {
                AddOptions(cavControl, radioButton);

                // Link the Panel directly to the cav control via the event handler.
                if (!string.IsNullOrEmpty(cavControl.Field)
                    && cavControl.Options != null
                    && cavControl.Options.Length > 0)
                {
                    Panel panel = radioButton.Parent as Panel;

                    // The handler is on the panel rather than on a button, so Panel_Validated can
                    // scan all the sibling buttons in one place.
                    panel.Validated += new EventHandler(this.Panel_Validated);
                }
            }
            else
            {
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
        }

        /// <summary>
        /// Copies the style settings and Enabled, but not Text, Tag, Top or size. Assigning Parent
        /// adds the clone to the same panel's Controls, and that is how it joins the group that
        /// UpdateValue and Panel_Validated scan.
        /// </summary>
        private static RadioButton CloneRadioButton(RadioButton sourceButton)
        {
            RadioButton radioButton = new RadioButton();
            radioButton.Appearance = sourceButton.Appearance;
            radioButton.CheckAlign = sourceButton.CheckAlign;
            radioButton.FlatStyle = sourceButton.FlatStyle;
            radioButton.TextAlign = sourceButton.TextAlign;
            radioButton.TextImageRelation = sourceButton.TextImageRelation;
            radioButton.AutoCheck = sourceButton.AutoCheck;
            radioButton.AutoEllipsis = sourceButton.AutoEllipsis;
            radioButton.AutoSize = sourceButton.AutoSize;
            radioButton.Enabled = sourceButton.Enabled;
            radioButton.Parent = sourceButton.Parent;
            return radioButton;
        }

        /// <summary>
        /// The existing button takes option 0 and each further option gets a clone, so N options
        /// give N buttons in one panel. Each button's Tag holds its CavOption, which UpdateValue
        /// and Panel_Validated read back.
        /// </summary>
        private static void AddOptions(CavControl cavControl, RadioButton radioButton)
        {
            PlainTextNodeVisitor plainTextVisitor = new PlainTextNodeVisitor();

            if (cavControl.Options != null
                && cavControl.Options.Length > 0)
            {
                radioButton.Tag = cavControl.Options[0];
                cavControl.Options[0].StyledDisplayText.Accept(plainTextVisitor);
                radioButton.Text = plainTextVisitor.Text;

                Control lastControl = radioButton;

                // Buttons are stacked top to bottom: if the first sits at Top 0 with Height 17,
                // the second goes to 17 and the third to 34. Left is not set on the clones.
                for (int i = 1; i < cavControl.Options.Length; i++)
                {
                    // Create the Radio Button
                    RadioButton newRadioButton = CloneRadioButton(radioButton);
                    newRadioButton.Tag = cavControl.Options[i];
                    cavControl.Options[i].StyledDisplayText.Accept(plainTextVisitor);
                    newRadioButton.Text = plainTextVisitor.Text;

                    // Adjust the Radio Button Position
                    newRadioButton.Top = lastControl.Top + lastControl.Height;

                    // update lastControl
                    lastControl = newRadioButton;
                }
            }
            else
            {
                // With no options the button keeps whatever text it had, and no clones are made.
                Logger.Instance().Warn("Options not found for a radio button. CAV Control ID = " + cavControl.Id);
            }
        }

        /// <summary>
        /// Walks every control in the button's parent, so the whole group is updated. string.Equals
        /// is ordinal and case-sensitive: with options "Y" and "N" and value "N", only the second
        /// is checked and the first is cleared. A button without a CavOption tag is always cleared.
        /// </summary>
        public override void UpdateValue(System.Windows.Forms.Control control, string value)
        {
            RadioButton groupButton = control as RadioButton;
            if (groupButton == null)
            {
                Logger.Log(new InvalidOperationException("control is not a Radio Button."), SpcfLevel.All);
                return;
            }

            // loop through all the radio buttons
            foreach (Control childControl in groupButton.Parent.Controls)
            {
                RadioButton radioButton = childControl as RadioButton;
                if (radioButton != null)
                {
                    CavOption option = radioButton.Tag as CavOption;
                    radioButton.Checked = option != null && string.Equals(option.Value, value);
                }
            }
        }

        /// <summary>
        /// Starts as an empty delegate so Panel_Validated can invoke it without a null check even
        /// when nobody has subscribed.
        /// </summary>
        private EventHandler<SetValueEventArgs> setValue=delegate { };

        /// <summary>
        /// Add and remove lock on the instance so that concurrent subscribers don't overwrite each
        /// other's handlers.
        /// </summary>
        public override event EventHandler<SetValueEventArgs> SetValue
        {
            add
            {
                lock (this)
                {
                    this.setValue += value; 
                }
            }
            remove
            {
                lock (this)
                {
                    this.setValue -= value;
                }
            }
        }

        private void Panel_Validated(object sender, EventArgs e)
        {
            Panel panel = sender as Panel;

            if (panel == null)
            {
                Logger.Log(new InvalidOperationException("control is not a panel."), SpcfLevel.All);
                return;
            }

            // The mapper is queried with the original button stored in panel.Tag; if no
            // association is found, no event is raised.
            CAWinformsControlAssociation association = CAWinformsMapper.Instance.FindByUIControl(panel.Tag as Control);

            if (association != null)
            {
                SetValueEventArgs args = new SetValueEventArgs();
                
                args.ValueAddress = association.ValueContext;

                // If several buttons are checked, the last one in Controls order wins. A checked
                // button whose option value is empty is skipped, and if no button qualifies, Value
                // is left as the constructor set it.
                foreach (Control childcontrol in panel.Controls)
                {
                    RadioButton radioButton = childcontrol as RadioButton;
                    if (radioButton != null
                        && radioButton.Checked)
                    {
                        CavOption option = radioButton.Tag as CavOption;
                        if (option != null
                            && !string.IsNullOrEmpty(option.Value))
                        {
                            args.Value = option.Value;
                        }
                    }
                }

                this.setValue(this, args);
            }
        }

        #endregion
    }
}
