/*
 * Configures WinForms Buttons from template properties and content elements, and turns button
 * clicks into Action events. SetDesignTimeProperties applies the template's button settings and
 * may mark the button through Tag so that its text gets blanked. SetData later reads that mark and
 * fills the data; for elements with an action it then replaces Tag with an ActionContext and hooks
 * Click. On a click, the button is looked up in CAWinformsMapper, and Action is raised only for
 * registered buttons, carrying the ActionContext from Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.Resource;
using Intuit.Jalrato.Foundations.Primary.Logging;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    public class ButtonPropertySetter : BasePropertySetter, Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters.IControlPropertySetter
    {
        #region Constants

        /// <summary>
        /// Tag marker meaning blank the text; SetData treats any non-null Tag that is not an
        /// ActionContext this way.
        /// </summary>
        private readonly string myBlankOutOption = "BlankOut";

        #endregion

        #region IPropertySetter Implements

        /// <summary>
        /// A control that is not a Button is logged and left unchanged. The base settings go first,
        /// then FlatStyle defaults to System and template values override it; with no
        /// ButtonProperties only the base settings and that default apply.
        /// </summary>
        public void SetDesignTimeProperties(System.Windows.Forms.Control control, Intuit.Dalvevik.Wte.Kernel.ContentAggregation.CavElement cavElement, Template templateProperties, Intuit.Dalvevik.Wte.Kernel.Resource.IResourceFinder resourceFinder)
        {
            Button button = control as Button;
            if (button == null)
            {
                Logger.Log(new InvalidOperationException("control is not a Button."), SpcfLevel.All);
                return;
            }

            ButtonProperties buttonProperties = null;
            if (templateProperties != null)
            {
                // Null when the template's Item is another properties type, which skips every
                // button-specific step below.
                buttonProperties = templateProperties.Item as ButtonProperties;
            }

            BasePropertySetter.SetDesignTimeProperties(control, buttonProperties, resourceFinder);

            button.FlatStyle = FlatStyle.System;
            if (buttonProperties != null)
            {
                // Each Specified flag guards its value, so settings absent from the template keep
                // the control's current values.
                if (buttonProperties.AutoEllipsisSpecified)
                {
                    button.AutoEllipsis = buttonProperties.AutoEllipsis;
                }
                if (buttonProperties.UseCompatibleTextRenderingSpecified)
                {
                    button.UseCompatibleTextRendering = buttonProperties.UseCompatibleTextRendering;
                }
                if (buttonProperties.UseMnemonicSpecified)
                {
                    button.UseMnemonic = buttonProperties.UseMnemonic;
                }
                if (buttonProperties.UseVisualStyleBackColorSpecified)
                {
                    button.UseVisualStyleBackColor = buttonProperties.UseVisualStyleBackColor;
                }

                // if background image sets text to "" and option is selected
                button.Tag = null;
                // Tag was cleared just above so a marker from an earlier setup does not survive;
                // it is set only when the button already has a BackgroundImage here and the
                // template asks for blank text.
                if (button.BackgroundImage != null && buttonProperties.BlankTextWhenImage)
                {
                    button.Tag = myBlankOutOption;

                }

                DialogResult dialogResult;
                // Each property is assigned only when its TrySet helper returns true; otherwise it
                // keeps its current value, e.g. FlatStyle stays System from above.
                if (UIControlPropertySetterHelper.TrySetEnum<DialogResult>(out dialogResult, buttonProperties.DialogResult))
                {
                    button.DialogResult = dialogResult;
                }

                FlatStyle flatStyle;
                if (UIControlPropertySetterHelper.TrySetEnum<FlatStyle>(out flatStyle, buttonProperties.FlatStyle))
                {
                    button.FlatStyle = flatStyle;
                }

                TextImageRelation textImageRelation;
                if (UIControlPropertySetterHelper.TrySetEnum<TextImageRelation>(out textImageRelation, buttonProperties.TextImageRelation))
                {
                    button.TextImageRelation = textImageRelation;
                }

                ContentAlignment contentAlignment;
                if (UIControlPropertySetterHelper.TrySetEnum<ContentAlignment>(out contentAlignment, buttonProperties.ImageAlign))
                {
                    button.ImageAlign = contentAlignment;
                }

                Image image;
                if (UIControlPropertySetterHelper.TrySetImage(out image, buttonProperties.Image, resourceFinder))
                {
                    button.Image = image;
                }
            }
        }

        /// <summary>
        /// Non-Button controls are logged and skipped before any base settings are applied.
        /// </summary>
        public override void SetRuntimeProperties(System.Windows.Forms.TableLayoutPanel table, System.Windows.Forms.Control control, Intuit.Dalvevik.Wte.Kernel.ContentAggregation.CavElement cavElement)
        {
            Button button = control as Button;
            if (button == null)
            {
                Logger.Log(new InvalidOperationException("control is not a Button."), SpcfLevel.All);
                return;
            }

            base.SetRuntimeProperties(table, control, cavElement);

            // Reset anchor from the designer setting. This allows for the button to
            // be flush up against the right side if needed after the setting the width of the control.
            button.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            CavControl cavControl = cavElement as CavControl;           
            if (cavControl != null)
            {
                // TextAlign is set by property name through the helper; elements that are not
                // CavControl are logged and get no alignment.
                UIControlPropertySetterHelper.SetContentAlignment(control, "TextAlign", cavControl);                
            }
            else
            {
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
        }

        /// <summary>
        /// Checks run in order (null control, null element, non-Button), and each one is logged and
        /// returns before anything changes.
        /// </summary>
        public override void SetData(System.Windows.Forms.Control control, Intuit.Dalvevik.Wte.Kernel.ContentAggregation.CavElement cavElement)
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

            Button button = control as Button;
            if (button == null)
            {
                Logger.Log(new InvalidOperationException("control is not a Button."), SpcfLevel.All);
                return;
            }

            base.SetData(control, cavElement);

            // set button text to blank if there is a background and the Tag is not null
            if (button.Tag != null && !(button.Tag is ActionContext))
            {
                // This must run before Tag is replaced with an ActionContext below; the type test
                // keeps a Tag that already holds an ActionContext from blanking the text.
                button.Text = "";
            }

            CavControl cavControl = cavElement as CavControl;
            if (cavControl != null)
            {
                // With ActionType None, no ActionContext is stored and no Click handler is
                // attached, so the button raises no Action.
                if (cavControl.ActionType != ActionType.None)
                {
                    ActionContext actionContext = new ActionContext();
                    actionContext.Type = cavControl.ActionType;
                    actionContext.Address = cavControl.Address;
                    actionContext.ActionValue = cavControl.ActionValue;

                    // Overwrites any blank-out marker; Button_Click reads this object back from
                    // Tag.
                    button.Tag = actionContext;
                    // The handler is removed before being added, so repeated calls on one button
                    // raise Action once per click.
                    button.Click -= new EventHandler(this.Button_Click);
                    button.Click += new EventHandler(this.Button_Click);                    
                }                
            }
            else
            {
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
        }

        /// <summary>
        /// Starts with an empty handler so Button_Click can invoke it with no subscribers.
        /// </summary>
        private EventHandler<ActionEventArgs> myAction = delegate(object sender, ActionEventArgs e) {};

        public override event EventHandler<ActionEventArgs> Action
        {
            add 
            {
                myAction += value;
            }
            remove 
            {
                myAction -= value; 
            }

        }

        /// <summary>
        /// Shared by every button this setter has hooked, so the button comes from sender. Clicks
        /// on buttons not registered in CAWinformsMapper are ignored. The event's sender is this
        /// setter rather than the button, and ActionContext is null when Tag holds anything else.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            CAWinformsControlAssociation cawAssociation = CAWinformsMapper.Instance.FindByUIControl(button);

            if (cawAssociation != null)
            {
                ActionEventArgs actionEventArgs = new ActionEventArgs();
                actionEventArgs.ActionContext = button.Tag as ActionContext;

                // notify the listener that an Action has occurred and the context that occurred in
                myAction(this, actionEventArgs);
            }
        }
        #endregion
    }
}
