/*
 * Sets up an Infragistics UltraTextEditor in two passes and reports edits back through the
 * SetValue event. At design time it resets casing and the Return and Tab flags, applies the shared
 * base settings, then overrides each value only when the template specifies it. At runtime it
 * copies ReadOnly, stores the CavControl in Tag and attaches handlers according to the control's
 * Field, MaxLength and Regex settings. The handlers read their validation settings back from Tag.
 * After validation succeeds, Validated looks up the control's mapping association and raises
 * SetValue with its value address and the editor text.
 */
namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    using Intuit.Dalvevik.Map;
    using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
    using Intuit.Dalvevik.Wte.Kernel.Resource;
    using Intuit.Jalrato.Foundations.Primary.Logging;
    using System;
    using System.ComponentModel;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinEditors;
    using System.Runtime.CompilerServices;
    /// <summary>
    /// Sets properties on an UltraTextEditor.
    /// </summary>
    public class UltraTextEditorPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        /// <summary>
        /// Sets design time properties.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="cavElement">The CavElement.</param>
        /// <param name="templateProperties">Template properties.</param>
        /// <param name="resourceFinder">ResourceFinder to use for locating serialized resources.</param>
        /// <exception cref="ArgumentNullException">The control is null.</exception>
        /// <exception cref="InvalidOperationException">The specified control is not an UltraTextEditor.</exception>
        public void SetDesignTimeProperties(System.Windows.Forms.Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            // A null control is only logged, not thrown, so callers get no exception and nothing
            // is changed.
            if (control == null)
            {
                Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
                return;
            }

            UltraTextEditor editor = control as UltraTextEditor;
            if (editor == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraTextEditor."), SpcfLevel.All);
                return;
            }

            // A template item of another type leaves properties null, so only the defaults below
            // and the base settings apply.
            UltraTextEditorProperties properties = null;
            if (templateProperties != null)
            {
                properties = templateProperties.Item as UltraTextEditorProperties;
            }

            // These defaults are set before the base call and the template overrides, so a
            // template that omits a value still gets normal casing and rejects Return and Tab.
            editor.CharacterCasing = CharacterCasing.Normal;
            editor.AcceptsReturn = false;
            editor.AcceptsTab = false;
            SetDesignTimeProperties(control, properties, resourceFinder);
            if (properties != null)
            {
                if (properties.AcceptsReturnSpecified)
                {
                    editor.AcceptsReturn = properties.AcceptsReturn;
                }
                if (properties.AcceptsTabSpecified)
                {
                    editor.AcceptsTab = properties.AcceptsTab;
                }
                // Only the first character of the string is used, so "*#" gives '*'; a null or
                // empty string leaves PasswordChar unchanged.
                if (!String.IsNullOrEmpty(properties.PasswordChar))
                {
                    editor.PasswordChar = properties.PasswordChar[0];
                }
                if (properties.WordWrapSpecified)
                {
                    editor.WordWrap = properties.WordWrap;
                }
                CharacterCasing propertyCharacterCasing;
                // When the helper reports failure, the Normal casing set above stays in place.
                if (UIControlPropertySetterHelper.TrySetEnum<CharacterCasing>(out propertyCharacterCasing, properties.CharacterCasing))
                {
                    editor.CharacterCasing = propertyCharacterCasing;
                }
            }
        }

        /// <summary>
        /// Sets runtime properties.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="table">The table</param>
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

            UltraTextEditor editor = control as UltraTextEditor;
            if (editor == null)
            {
                Logger.Log(new InvalidOperationException("control is not an UltraTextEditor."), SpcfLevel.All);
                return;
            }

            base.SetRuntimeProperties(table, control, cavElement);

            CavControl cavControl = cavElement as CavControl;
            if (cavControl != null)
            {
                editor.ReadOnly = cavControl.ReadOnly;
                // The handlers attached below cast Tag back to CavControl to reach its Validation
                // settings, so Tag must hold it.
                editor.Tag = cavControl;

                if (!String.IsNullOrEmpty(cavControl.Field))
                {
                    // Only controls bound to a field send their text back through SetValue when
                    // they lose focus.
                    editor.Validated += new EventHandler(UltraTextEditor_Validated);
                }

                if (cavControl.Validation != null)
                {
                    if (cavControl.Validation.MaxLengthSpecified)
                    {
                        // MaxLength is one above the configured limit so that the editor accepts
                        // one extra character, which lets TextChanged detect the overflow. For
                        // example, a limit of 10 gives MaxLength 11, and typing an eleventh
                        // character shows the message and trims the text.
                        editor.MaxLength = cavControl.Validation.MaxLength.Value + 1;
                        editor.TextChanged += new EventHandler(UltraTextEditor_TextChanged);
                    }
                    if (!String.IsNullOrEmpty(cavControl.Validation.Regex))
                    {
                        // The Validating handler passes this pattern straight to Regex.IsMatch, so
                        // it is attached only when a pattern exists.
                        editor.Validating += new CancelEventHandler(UltraTextEditor_Validating);
                    }
                }
            }
            else { LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl)); }
        }

        /// <summary>
        /// Event handler for text-changed events on UltraTextEditors.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event arguments</param>
        private void UltraTextEditor_TextChanged(object sender, EventArgs e)
        {
            UltraTextEditor ultraTextEditor = sender as UltraTextEditor;
            // Hiding first clears a message left over from an earlier overflow once the text is
            // back within the limit.
            ValidationIndicatorService.Instance.Hide(ultraTextEditor);

            if (ultraTextEditor.TextLength >= ultraTextEditor.MaxLength)
            {
                ValidationIndicatorService.Instance.Indicate(ultraTextEditor, (ultraTextEditor.Tag as CavControl).Validation.InvalidValueMessage);
                // Remove(MaxLength - 1) keeps the first MaxLength - 1 characters, which is exactly
                // the configured limit. With MaxLength 11, an 11-character text is cut to 10.
                ultraTextEditor.Text = ultraTextEditor.Text.Remove(ultraTextEditor.MaxLength - 1);
            }
        }

        /// <summary>
        /// Event handler for UltraTextEditor validating events.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event arguments</param>
        private void UltraTextEditor_Validating(object sender, CancelEventArgs e)
        {
            UltraTextEditor ultraTextEditor = sender as UltraTextEditor;
            ValidationIndicatorService.Instance.Hide(ultraTextEditor);
            // Empty text skips the regex check, so an empty editor always passes validation.
            if (!String.IsNullOrEmpty(ultraTextEditor.Text))
            {
                CavValidation cavValidation = (ultraTextEditor.Tag as CavControl).Validation;
                string pattern = cavValidation.Regex;
                // IsMatch succeeds if the pattern matches anywhere in the text unless the pattern
                // is anchored. For example, the pattern \d accepts "a1".
                if (!Regex.IsMatch(ultraTextEditor.Text, pattern))
                {
                    ValidationIndicatorService.Instance.Indicate(ultraTextEditor, cavValidation.InvalidValueMessage);
                    // Cancelling keeps focus in the editor and stops Validated, so a value that
                    // fails the pattern is not pushed through SetValue.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Updates the control's displayed value
        /// </summary>
        /// <param name="control">The control to update
        /// </param>
        /// <param name="value">the value to update with</param>
        public override void UpdateValue(System.Windows.Forms.Control control, string value)
        {
            UltraTextEditor ultraTextEditor = control as UltraTextEditor;

            if (ultraTextEditor != null)
            {
                ultraTextEditor.Text = value;
            }
        }

        /// <summary>
        /// The field starts with an empty delegate, so it can be invoked without a null check even
        /// when nothing has subscribed.
        /// </summary>
        private EventHandler<SetValueEventArgs> setValue = new EventHandler<SetValueEventArgs>((sender, e) => { });

        /// <summary>
        /// Description is from the interface.
        /// </summary>
        public override event EventHandler<SetValueEventArgs> SetValue
        {
            // Synchronized makes add and remove lock on the instance, so concurrent subscriptions
            // can't overwrite each other's delegate chain.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { setValue += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { setValue -= value; }
        }

        private void UltraTextEditor_Validated(object sender, EventArgs e)
        {
            UltraTextEditor ultraTextEditor = sender as UltraTextEditor;
            if (ultraTextEditor == null)
            {
                return;
            }

            // A control with no mapping association is ignored, and no SetValue event is raised
            // for it.
            CAWinformsControlAssociation ca = CAWinformsMapper.Instance.FindByUIControl(ultraTextEditor);
            if (ca != null)
            {
                SetValueEventArgs setValueEventArgs = new SetValueEventArgs();
                setValueEventArgs.ValueAddress = ca.ValueContext;
                setValueEventArgs.Value = ultraTextEditor.Text;

                setValue(this, setValueEventArgs);
            }
        }
    }
}
