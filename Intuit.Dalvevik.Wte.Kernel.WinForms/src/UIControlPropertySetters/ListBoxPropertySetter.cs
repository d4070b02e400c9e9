/*
 * Configures a WinForms ListBox from a template, fills it with option objects, selects an item
 * from a model value and reports the user's choice back through SetValue. The design-time setup
 * defaults to single selection before template values apply. SetData binds display and value to
 * the options' Text and Value and adds the options. It subscribes to Validated only when the
 * element names a field. UpdateValue matches an incoming string against option values first and
 * display text second. On validation, the selected option's value, or the list box text as a
 * fallback, is sent to SetValue subscribers such as the delegate the factory attaches.
 */
#region using
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using Infragistics.Win;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.BaseTypes;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.FeatureExtensions.ContentAggregation.UIControlPropertySetters;
using Intuit.Dalvevik.Wte.Kernel.Resource;

#endregion

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    /// <summary>
    /// Sets the property of the List Box.
    /// </summary>
    public class ListBoxPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        #region IControlPropertySetter Members

        /// <summary>
        /// Sets the list box design properties.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="cavElement">The cav element.</param>
        /// <param name="templateProperties">The template properties.</param>
        /// <param name="resourceFinder">resource finder</param>
        public void SetDesignTimeProperties(Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            ListBox listBox = control as ListBox;
            if (listBox == null)
            {
                // A control of the wrong type is logged and returned from without changes.
                Logger.Log(new InvalidOperationException("control is not a List Box."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            // Set Base Properties
            ListBoxProperties listBoxProperties = null;
            if (templateProperties != null)
            {
                listBoxProperties = templateProperties.Item as ListBoxProperties;
            }
           
             // The base design-time setup runs with whatever properties object was found, which
             // may be null.
             SetDesignTimeProperties(control, listBoxProperties, resourceFinder);

            // set the list box properties
             listBox.SelectionMode = SelectionMode.One;
            // Single selection is set before the template values so that a template SelectionMode
            // can replace it.
            if (listBoxProperties != null)
            {
                if (listBoxProperties.FormattingEnabledSpecified)
                {
                    listBox.FormattingEnabled = listBoxProperties.FormattingEnabled;
                }
                if (listBoxProperties.ScrollAlwaysVisibleSpecified)
                {
                    listBox.ScrollAlwaysVisible = listBoxProperties.ScrollAlwaysVisible;
                }
                if (listBoxProperties.SortedSpecified)
                {
                    listBox.Sorted = listBoxProperties.Sorted;
                }

                // FormatString is copied whenever a properties object exists, even when it is
                // null, and replaces any earlier format.
                listBox.FormatString = listBoxProperties.FormatString;

                BorderStyle borderStyle;
                if (UIControlPropertySetterHelper.TrySetEnum<BorderStyle>(out borderStyle, listBoxProperties.BorderStyle))
                {
                    listBox.BorderStyle = borderStyle;
                }
                SelectionMode selectionMode;
                if (UIControlPropertySetterHelper.TrySetEnum<SelectionMode>(out selectionMode, listBoxProperties.SelectionMode))
                {
                    listBox.SelectionMode = selectionMode;
                }

            }
           
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="cavElement">The cav element.</param>
        public override void SetData(Control control, CavElement cavElement)
        {
            ListBox listBox = control as ListBox;
            if (listBox == null)
            {
                Logger.Log(new InvalidOperationException("control is not a List Box."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            // Items are shown through their Text member and valued through their Value member,
            // matching the members of the options added below.
            listBox.DisplayMember = "Text";
            listBox.ValueMember = "Value";

            CavControl cavControl = cavElement as CavControl;
            if (cavControl != null)
            {
                if (cavControl.Options != null && cavControl.Options.Length > 0)
                {
                    // AddRange appends to any items already in the list box. Nothing is cleared
                    // here.
                    listBox.Items.AddRange(cavControl.Options);
                }
                if (!string.IsNullOrEmpty(cavControl.Field))
                {
                    // Values are written back to the model only for elements bound to a field.
                    // Otherwise the Validated handler is never attached.
                    listBox.Validated += ListBox_Validated;
                }
               
            }
            else
            {
                // A non-CavControl element is logged, and the list box keeps its display and value
                // members but gets no items.
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
            }
            
        }

        /// <summary>
        /// Updates the value.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="value">The value.</param>
        public override void UpdateValue(Control control, string value)
        {
           
            ListBox listBox = control as ListBox;
            if (listBox != null)
            {
                // The selection is cleared first, so a null, empty or unmatched value leaves
                // nothing selected.
                listBox.SelectedIndex = -1;
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                if (listBox.Items.Count > 0)
                {
                    // first  loop through all the items to compare the values
                    foreach (object item in listBox.Items)
                    {
                        CavOption option = item as CavOption;
                        if (option != null && string.Equals(option.Value, value))
                        {
                            listBox.SelectedItem = option;
                            return;
                        }
                    }
                    // this loops compare the option text to the value
                    PlainTextNodeVisitor visitor = new PlainTextNodeVisitor();
                    foreach (object item in listBox.Items)
                    {
                        CavOption option = item as CavOption;
                        if (option != null)
                        {

                            option.StyledDisplayText.Accept(visitor);

                            if (string.Equals(visitor.Text, value))
                            {
                                listBox.SelectedItem = option;
                                return;
                            }
                           
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// SetValue event to set the value to the model.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "set should never throw an exception"), SuppressMessage("Microsoft.Design", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "m_eventHandlers does not call virtual function FireEventForValue")]
        public override event EventHandler<SetValueEventArgs> SetValue
        {
            // Handlers are stored in m_dlgSetValue, and add and remove are synchronized on the
            // instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_dlgSetValue += value;
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_dlgSetValue -= value;
            }
        }
#endregion

     /// <summary>
     /// The empty starting delegate means the field is never null, so the handler can invoke it
     /// without a null check. Removing subscribers never removes this placeholder.
     /// </summary>
     private EventHandler<SetValueEventArgs> m_dlgSetValue = delegate { };
        /// <summary>
        /// Handles the Validated event of the ListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ListBox_Validated(object sender, EventArgs e)
        {
            ListBox listBox = sender as ListBox;
            if (listBox == null)
            {
                return;
            }
            // The mapper's association supplies the model address. A list box with no association
            // raises nothing.
            CAWinformsControlAssociation association = CAWinformsMapper.Instance.FindByUIControl(listBox);
            if (association != null)

            {
                SetValueEventArgs args = new SetValueEventArgs();
                args.ValueAddress = association.ValueContext;
                CavOption cavOption = listBox.SelectedItem as CavOption;
                // The selected option's Value is used when it is non-empty. Otherwise the list box
                // text is sent, so with no selection the event carries ListBox.Text.
                args.Value = "";
                if (cavOption != null && !String.IsNullOrEmpty(cavOption.Value))
                    args.Value = cavOption.Value;
                if (String.IsNullOrEmpty(args.Value))
                    args.Value = listBox.Text;
                // Invokes every subscriber, including a setValueDelegate attached by
                // ControlPropertySetterFactory when this setter was created.
                m_dlgSetValue(this, args);
            }
        }
    }
}
