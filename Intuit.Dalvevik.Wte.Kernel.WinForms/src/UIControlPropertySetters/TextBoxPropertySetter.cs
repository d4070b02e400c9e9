/*
 * Configures a WinForms TextBox from template and CAV data and reports edits back.
 * SetDesignTimeProperties sets input defaults and applies template overrides. SetRuntimeProperties
 * copies the read-only and alignment settings from the CavControl and hooks Validated when the
 * control has a Field. TextBox_Validated then looks up the box's mapper association and raises
 * SetValue with the text, while UpdateValue writes incoming values into the box.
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
    public class TextBoxPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        #region IControlPropertySetter Members

        /// <summary>
        /// Defaults come first, and each template value replaces one only when its Specified flag
        /// is set, its string is non-empty or TrySetEnum succeeds. WordWrap and ScrollBars get no
        /// default here, so they keep the control's current values unless the template sets them.
        /// </summary>
        public void SetDesignTimeProperties(System.Windows.Forms.Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            if (control == null)
            {
                Logger.Log( new ArgumentNullException("control"), SpcfLevel.All);
                return;
            }

            TextBox textBox = control as TextBox;
            
            if (textBox == null)
            {
                Logger.Log(new InvalidOperationException("control is not a TextBox."), SpcfLevel.All);
                return;
            }

            //get the properties from the template as TextBoxProperties
            TextBoxProperties textBoxProperties = null;

            if (templateProperties != null)
            {
                textBoxProperties = templateProperties.Item as TextBoxProperties;
            }

            // Called even when textBoxProperties is null, so the base setter also handles
            // templates with no properties or properties of another type.
            BasePropertySetter.SetDesignTimeProperties(control, textBoxProperties, resourceFinder);

            // Set Default Values
            textBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            textBox.AcceptsReturn = false;
            textBox.AcceptsTab = false;
            textBox.ShortcutsEnabled = false;
            textBox.UseSystemPasswordChar = false;

            if (textBoxProperties != null)
            {
                if (textBoxProperties.AcceptsReturnSpecified)
                {
                    textBox.AcceptsReturn = textBoxProperties.AcceptsReturn;
                }
                if (textBoxProperties.AcceptsTabSpecified)
                {
                    textBox.AcceptsTab = textBoxProperties.AcceptsTab;
                }
                if (textBoxProperties.ShortcutsEnabledSpecified)
                {
                    textBox.ShortcutsEnabled = textBoxProperties.ShortcutsEnabled;
                }
                if (textBoxProperties.UseSystemPasswordCharSpecified)
                {
                    textBox.UseSystemPasswordChar = textBoxProperties.UseSystemPasswordChar;
                }
                if (!string.IsNullOrEmpty(textBoxProperties.PasswordChar))
                {
                    // Only the first character is used: a template value of "*#" gives '*'.
                    textBox.PasswordChar = textBoxProperties.PasswordChar[0];
                }
                if (textBoxProperties.WordWrapSpecified)
                {
                    textBox.WordWrap = textBoxProperties.WordWrap;
                }

                CharacterCasing characterCasing;
                if (UIControlPropertySetterHelper.TrySetEnum<CharacterCasing>(out characterCasing, textBoxProperties.CharacterCasing))
                {
                    textBox.CharacterCasing=characterCasing;
                }
                ScrollBars scrollBars;
                if (UIControlPropertySetterHelper.TrySetEnum<ScrollBars>(out scrollBars, textBoxProperties.ScrollBars))
                {
                    textBox.ScrollBars = scrollBars;
                }
            }
        }
     
		/// <summary>
		/// The base setup runs before the CavControl values are applied. An element that is not a
		/// CavControl is logged only after the base setup has already run.
		/// </summary>
		public override void SetRuntimeProperties(TableLayoutPanel table, System.Windows.Forms.Control control, CavElement cavElement)
        {
            if (control == null)
            {
                Logger.Log( new System.ArgumentNullException("control"), SpcfLevel.All);
                return;
            }
			if (cavElement == null)
            {
                Logger.Log( new System.ArgumentNullException("cavElement"), SpcfLevel.All);
                return;
			}

			TextBox textBox = control as TextBox;
            
            if (textBox == null)
			{
                Logger.Log( new InvalidOperationException("control is not a TextBox."), SpcfLevel.All);
                return;
			}

            base.SetRuntimeProperties(table, control, cavElement);

			if (cavElement is CavControl)
			{
                this.SetControlValues((CavControl)cavElement, textBox);

				return;
			}

            LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
        }

        private void SetControlValues(CavControl cavControl, TextBox textBox)
        {
            textBox.ReadOnly = cavControl.ReadOnly;

            // Any alignment other than "obsolete" (compared ignoring case under the current
            // culture) is passed by name to the helper, which sets TextAlign through the
            // HorizontalAlignment enum.
            if (!cavControl.HorizontalAlignment.Equals("obsolete", StringComparison.CurrentCultureIgnoreCase))
            {
                UIControlPropertySetterHelper.SetEnum(textBox, "TextAlign", typeof(HorizontalAlignment), cavControl.HorizontalAlignment);
            }

            // Only bound controls report edits; a box without a Field never raises SetValue.
            if (!string.IsNullOrEmpty(cavControl.Field))
            {
                textBox.Validated += this.TextBox_Validated;
            }
        }

        /// <summary>
        /// A control that is not a TextBox is ignored without logging, and a null value is assigned
        /// to Text as it is.
        /// </summary>
        public override void UpdateValue(System.Windows.Forms.Control control, string value)
        {
            TextBox textBox = control as TextBox;
            if (textBox != null)
            {
                textBox.Text = value;
            }
        }        

        /// <summary>
        /// Starts as an empty delegate so TextBox_Validated can invoke it with no subscribers.
        /// </summary>
        private EventHandler<SetValueEventArgs> setValue=delegate { };

        /// <summary>
        /// Adding and removing under a lock on the instance keeps concurrent subscriptions from
        /// overwriting each other.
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

        /// <summary>
        /// The mapper lookup uses the text box itself, and no event is raised when it has no
        /// association. The full Text is sent, with the association's ValueContext as the address.
        /// </summary>
        private void TextBox_Validated(object sender, EventArgs e)
        {
            Control control = sender as TextBox;

            if (control == null)
            {
                return;
            }

            CAWinformsControlAssociation association = CAWinformsMapper.Instance.FindByUIControl(control);

            if (association != null)
            {
                SetValueEventArgs args = new SetValueEventArgs();
                args.ValueAddress = association.ValueContext;
                args.Value = control.Text;

                this.setValue(this, args);
            }
        }
        #endregion
    }
}
