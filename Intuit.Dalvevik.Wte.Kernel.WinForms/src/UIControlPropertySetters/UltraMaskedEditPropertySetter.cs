namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    using Infragistics.Win.UltraWinMaskedEdit;
    using Intuit.Dalvevik.Map;
    using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
    using Intuit.Dalvevik.Wte.Kernel.Resource;
    using Intuit.Jalrato.Foundations.Primary.Logging;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// Sets properties on an UltraMaskedEdit.
    /// </summary>
    public class UltraMaskedEditPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        /// <summary>
        /// Sets design time properties.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="cavElement">The CavElement.</param>
        /// <param name="templateProperties">Template properties.</param>
        /// <param name="resourceFinder">ResourceFinder to use for locating serialized resources.</param>
        /// <exception cref="ArgumentNullException">The control is null.</exception>
        /// <exception cref="InvalidOperationException">The specified control is not an UltraMaskedEdit.</exception>
        public void SetDesignTimeProperties(System.Windows.Forms.Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            // Failures are logged rather than thrown, so a null control leaves the screen as it
            // was and the caller carries on.
            if (control == null)
            {
                Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
                return;
            }

            UltraMaskedEdit maskedEdit = control as UltraMaskedEdit;
            if (maskedEdit == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraMaskedEdit."), SpcfLevel.All);
                return;
            }

            //InputMask can not be set to an empty string when the control is sited. Simply skipping this property for an empty InputMask.
            UltraMaskedEditProperties properties = null;
            if (templateProperties != null)
            {
                properties = templateProperties.Item as UltraMaskedEditProperties;
            }

            // The shared template properties are applied first, and the input mask is set only
            // afterwards so that it is written once the template has been applied.
            SetDesignTimeProperties(control, properties, resourceFinder);
            // An empty or missing mask is skipped, because InputMask cannot be set to an empty
            // string once the control is sited; the control keeps whatever mask it already had.
            if ((properties != null) && (!String.IsNullOrEmpty(properties.InputMask)))
            {
                maskedEdit.InputMask = properties.InputMask;
            }
        }

        /// <summary>
        /// Sets runtime properties.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="table">table variable</param>
        /// <param name="cavElement">The cav element associated with the control. It might not exist if the control is a label, for example.</param>
        /// <exception cref="ArgumentNullException">One of the parameters is null.</exception>
        /// <exception cref="InvalidOperationException">The control is not the right type to use with this method.</exception>
        /// <exception cref="InvalidOperationException">The cav element is not the right type to use with this method.</exception>
        public override void SetRuntimeProperties(System.Windows.Forms.TableLayoutPanel table, System.Windows.Forms.Control control, CavElement cavElement)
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

            UltraMaskedEdit maskedEdit = control as UltraMaskedEdit;
            if (maskedEdit == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraMaskedEdit."), SpcfLevel.All);
                return;
            }

            // The base setter runs only after both arguments and the control type have been
            // checked, so it never sees a null or mismatched control.
            base.SetRuntimeProperties(table, control, cavElement);

            CavControl cavControl = cavElement as CavControl;
            if ((cavControl != null))
            {
                maskedEdit.ReadOnly = cavControl.ReadOnly;

                // Need to tag the control so that the validation logic can access the CavControl
                // We otherwise don't typically need to reference the entire CavControl, so it wasn't being tagged before, but it is now.
                maskedEdit.Tag = cavControl;

                if (cavControl.Validation != null)
                {
                    if (!String.IsNullOrEmpty(cavControl.Validation.Regex))
                    {
                        // The regex check is hooked up only when a pattern exists, so an empty
                        // Regex never reaches Regex.IsMatch.
                        maskedEdit.Validating += new CancelEventHandler(UltraMaskedEdit_Validating);
                    }
                    maskedEdit.DisplayMode = MaskMode.IncludeLiteralsWithPadding;

                    // A space prompt with padded display keeps the unfilled positions blank rather
                    // than showing prompt characters.
                    maskedEdit.PromptChar = ' ';
                    // The mask is assigned after the display settings; with a null or empty Mask
                    // these handlers are still attached.
                    if (!String.IsNullOrEmpty(cavControl.Validation.Mask))
                    {
                        maskedEdit.InputMask = cavControl.Validation.Mask;
                    }
                    maskedEdit.MaskValidationError += new UltraMaskedEdit.MaskValidationErrorEventHandler(UltraMaskedEdit_MaskValidationError);
                    maskedEdit.InvalidOperation += new UltraMaskedEdit.InvalidOperationEventHandler(UltraMaskedEdit_InvalidOperation);
                    maskedEdit.InvalidChar += new UltraMaskedEdit.InvalidCharEventHandler(UltraMaskedEdit_InvalidChar);
                }

                if (!String.IsNullOrEmpty(cavControl.Field))
                {
                    // A value is reported back only for controls bound to a Field; unbound
                    // controls raise no SetValue.
                    maskedEdit.Validated += new EventHandler(UltraMaskedEdit_Validated);
                }
            }
            else { LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl)); }
        }

        /// <summary>Called when the control does not contain a valid character for the specified mask element, or if an invalid character is pasted into the control.</summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">InvalidCharEventArgs class</param>
        private void UltraMaskedEdit_InvalidChar(object sender, InvalidCharEventArgs e)
        {
            UltraMaskedEdit editor = sender as UltraMaskedEdit;

            // This assumes Tag holds a CavControl with a Validation, which SetRuntimeProperties
            // sets before this handler is attached.
            ShowValidationIndicator(editor, (editor.Tag as CavControl).Validation.InvalidValueMessage);
        }

        /// <summary>
        /// Hides any current validation indicator for the MaskedEdit and shows a new one with the given message.
        /// </summary>
        /// <param name="maskedEdit">The masked edit.</param>
        /// <param name="message">The message to show.</param>
        private static void ShowValidationIndicator(UltraMaskedEdit maskedEdit, string message)
        {
            // Hiding first keeps at most one indicator per control, so repeated errors replace the
            // message instead of stacking.
            ValidationIndicatorService.Instance.Hide(maskedEdit);
            ValidationIndicatorService.Instance.Indicate(maskedEdit, message);
        }

        /// <summary>Called when the control has an invalid display during data entry. </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">InvalidOperationEventArgs class</param>
        private void UltraMaskedEdit_InvalidOperation(object sender, InvalidOperationEventArgs e)
        {
            // The beep is suppressed because the indicator already tells the user what went wrong.
            e.Beep = false;
            ShowValidationIndicator(sender as UltraMaskedEdit, e.Message);
        }

        /// <summary>
        /// This event fires when the ultramaskededit loses focus
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">lost focus event args</param>
        private void UltraMaskedEdit_Validating(object sender, CancelEventArgs e)
        {
            UltraMaskedEdit editor = sender as UltraMaskedEdit;
            ValidationIndicatorService.Instance.Hide(editor);
            // Empty text is allowed here; only non-empty text has to match the pattern.
            if (!String.IsNullOrEmpty(editor.Text))
            {
                CavValidation cavValidation = (editor.Tag as CavControl).Validation;
                string pattern = cavValidation.Regex;

                // The pattern is unanchored unless it anchors itself, so a match anywhere in the
                // text passes; for example "\d" accepts "a1".
                if (!Regex.IsMatch(editor.Text, pattern))
                {
                    ShowValidationIndicator(editor, cavValidation.InvalidValueMessage);
                    // Cancelling keeps focus in the control, so Validated, and with it SetValue,
                    // does not fire for a value that fails the pattern.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Occurs when a mask is not matched. 
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">MaskValidationError class</param>
        private void UltraMaskedEdit_MaskValidationError(object sender, MaskValidationErrorEventArgs e)
        {
            e.Beep = false;
            // Focus is kept and the typed text is not reverted, so the user can correct the entry
            // while the indicator is shown.
            e.RetainFocus = true;
            e.Revert = false;

            ShowValidationIndicator(sender as UltraMaskedEdit, e.Message);
        }

        /// <summary>
        /// Updates the control's displayed value
        /// </summary>
        /// <param name="control">The control to update
        /// </param>
        /// <param name="value">the value to update with</param>
        public override void UpdateValue(System.Windows.Forms.Control control, string value)
        {
            UltraMaskedEdit maskedEdit = control as UltraMaskedEdit;

            if (maskedEdit != null)
            {
                maskedEdit.Text = value;
            }
        }

        /// <summary>
        /// Starting with an empty delegate means setValue is never null, so it can be invoked
        /// without a null check even when nobody has subscribed.
        /// </summary>
        private EventHandler<SetValueEventArgs> setValue = new EventHandler<SetValueEventArgs>((sender, e) => { });

        /// <summary>
        /// Description is from the interface.
        /// </summary>
        public override event EventHandler<SetValueEventArgs> SetValue
        {
            // Synchronized accessors lock the instance, so concurrent subscribe and unsubscribe
            // calls cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { setValue += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { setValue -= value; }
        }

        private void UltraMaskedEdit_Validated(object sender, EventArgs e)
        {
            UltraMaskedEdit maskedEdit = sender as UltraMaskedEdit;
            if (maskedEdit == null) { return; }

            // The value is reported only when the control is registered with the mapper; its
            // ValueContext tells the model where the value belongs.
            CAWinformsControlAssociation ca = CAWinformsMapper.Instance.FindByUIControl(maskedEdit);
            if (ca != null)
            {
                SetValueEventArgs setValueEventArgs = new SetValueEventArgs();
                setValueEventArgs.ValueAddress = ca.ValueContext;
                // This is the displayed text, including literals and padding because of the
                // display mode set at runtime.
                setValueEventArgs.Value = maskedEdit.Text;

                setValue(this, setValueEventArgs);
            }
        }
    }
}
