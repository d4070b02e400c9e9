/*
 * Picks the property setter for a WinForms or Infragistics control type and caches one setter per
 * conversion strategy for each setter type. The public overload tests the control type against a
 * fixed list of base types with IsAssignableFrom, and the first match wins. Each match goes
 * through a generic helper that lazily creates that setter type's static dictionary and then
 * either returns a cached setter or creates, wires and stores a new one. A null strategy skips the
 * cache and yields a fresh setter on each call. A type that matches nothing yields null. The two
 * shorter overloads only supply the control's runtime type and pass null for the missing
 * arguments.
 */
#region using
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;


#endregion

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    /// <summary>
    /// Gets the right control property setter based on the passed type.
    /// </summary>
    public static class ControlPropertySetterFactory
    {
        #region PropertySetterDictionaries
        /// <summary>
        /// Static caches, one per setter type, keyed by strategy and shared by all callers for the
        /// process lifetime. Each stays null until the first request for that setter type with a
        /// non-null strategy.
        /// </summary>
        static Dictionary<IPlatformSpecificConversionStrategy, TableLayoutPanelPropertySetter> myTableLayoutPanelPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, LabelPropertySetter> myLabelPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, UltraLabelPropertySetter> myUltraLabelPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, TextBoxPropertySetter> myTextBoxPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, UltraTextEditorPropertySetter> myUltraTextEditorPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, UltraMaskedEditPropertySetter> myUltraMaskedEditPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, ButtonPropertySetter> myButtonPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, UltraButtonPropertySetter> myUltraButtonPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, ListBoxPropertySetter> myListBoxPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, CheckBoxPropertySetter> myCheckBoxPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, UltraCheckEditorPropertySetter> myUltraCheckEditorPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, UltraListViewPropertySetter> myUltraListViewPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, CheckBoxListPropertySetter> myCheckBoxListPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, RadioButtonPropertySetter> myRadioButtonPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, UltraOptionSetPropertySetter> myUltraOptionSetPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, LineControlPropertySetter> myLineControlPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, ImageControlPropertySetter> myImageControlPropertySetters;
        static Dictionary<IPlatformSpecificConversionStrategy, UltraFormattedLinkLabelPropertySetter> myUltraFormattedLinkLabelPropertySetters;

        /// <summary>
        /// Overload for setters that get no event handlers. A setter first created through this
        /// path is cached with no SetValue or Action subscribers.
        /// </summary>
        static T GetPropertySetter<T>(IPlatformSpecificConversionStrategy strategy, ref Dictionary<IPlatformSpecificConversionStrategy, T> dict) where T : IControlPropertySetter, new()
        {
            return GetPropertySetter<T>(strategy, null, null, ref dict);
        }

        /// <summary>
        /// The dictionary is passed by ref so that a lazily created dictionary is written back into
        /// the static field the caller named. Without ref, every call would build and discard a new
        /// cache.
        /// </summary>
        static T GetPropertySetter<T>(IPlatformSpecificConversionStrategy strategy, EventHandler<SetValueEventArgs> setValueDelegate, EventHandler<ActionEventArgs> actionDelegate, ref Dictionary<IPlatformSpecificConversionStrategy, T> dict) where T : IControlPropertySetter, new()
        {
            //strategy can be null if the main method is called with a control that does not DEFINE a strategy attibute.

            if (strategy == null)
            {
                // A null strategy cannot be a Dictionary key, so the setter is built fresh, is not
                // cached and gets none of the passed delegates.
                return new T();
            }

            if (dict == null)
                dict = new Dictionary<IPlatformSpecificConversionStrategy, T>();

            // Lookup uses the strategy's Equals and GetHashCode, so two strategy objects that
            // compare equal share one setter.
            if (!dict.ContainsKey(strategy))
            {
                T setter = new T();
                // Handlers are attached only when the setter is first created for this strategy.
                // Later calls that pass other delegates get the cached setter with the original
                // subscribers and no new ones.
                if (setValueDelegate != null)
                {
                    setter.SetValue += setValueDelegate;
                }
                if (actionDelegate != null)
                {
                    setter.Action += actionDelegate;
                }
                dict.Add(strategy, setter);
            }

            return dict[strategy];
        } 
        #endregion

        /// <summary>
        /// The checks run in order, and the first base type the control type is assignable to
        /// decides the setter. A type that passes more than one check gets the setter of the
        /// earlier one. For example, a class derived from TextBox passes the TextBox check and gets
        /// TextBoxPropertySetter.
        /// </summary>
        public static IControlPropertySetter GetPropertySetter(Type controlType, IPlatformSpecificConversionStrategy strategy, EventHandler<SetValueEventArgs> setValueDelegate, EventHandler<ActionEventArgs> actionDelegate)
        {
            if (typeof(TableLayoutPanel).IsAssignableFrom(controlType))
            {
                // TableLayoutPanel, Label, UltraLabel and ImageControl go through the two-argument
                // helper, so any setValueDelegate or actionDelegate passed in is ignored for them.
                return GetPropertySetter<TableLayoutPanelPropertySetter>(strategy, ref myTableLayoutPanelPropertySetters);
            }
            if (typeof(UltraFormattedLinkLabel).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<UltraFormattedLinkLabelPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myUltraFormattedLinkLabelPropertySetters);
            }
            if (typeof(Infragistics.Win.Misc.UltraButton).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<UltraButtonPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myUltraButtonPropertySetters);
            }
            if (typeof(Label).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<LabelPropertySetter>(strategy, ref myLabelPropertySetters);
            }
            if (typeof(UltraLabel).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<UltraLabelPropertySetter>(strategy, ref myUltraLabelPropertySetters);
            }
            if (typeof(TextBox).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<TextBoxPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myTextBoxPropertySetters);
            }
            if (typeof(UltraTextEditor).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<UltraTextEditorPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myUltraTextEditorPropertySetters);
            }
            if (typeof(UltraMaskedEdit).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<UltraMaskedEditPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myUltraMaskedEditPropertySetters);
            }
            if (typeof(ImageControl).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<ImageControlPropertySetter>(strategy, ref myImageControlPropertySetters);
            }
            if (typeof(Button).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<ButtonPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myButtonPropertySetters);
            }
            if (typeof(ListBox).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<ListBoxPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myListBoxPropertySetters);
            }
            if (typeof(CheckBox).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<CheckBoxPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myCheckBoxPropertySetters);
            }
            // The WinForms ListView type is served by CheckBoxListPropertySetter, which has its
            // own cache.
            if (typeof(ListView).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<CheckBoxListPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myCheckBoxListPropertySetters);
            }
            if (typeof(UltraListView).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<UltraListViewPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myUltraListViewPropertySetters);
            }
            if (typeof(UltraCheckEditor).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<UltraCheckEditorPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myUltraCheckEditorPropertySetters);
            }
            if (typeof(RadioButton).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<RadioButtonPropertySetter>(strategy,
                  setValueDelegate, actionDelegate, ref myRadioButtonPropertySetters);
            }
            if (typeof(UltraOptionSet).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<UltraOptionSetPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myUltraOptionSetPropertySetters);
            }
            if (typeof(LineControl).IsAssignableFrom(controlType))
            {
                return GetPropertySetter<LineControlPropertySetter>(strategy, setValueDelegate, actionDelegate, ref myLineControlPropertySetters);
            }

            // No listed base type matched, so callers must handle a null setter.
            return null;
        }


        /// <summary>
        /// Gets the control property setter.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="strategy">The strategy.</param>
        /// <returns>IControlPropertySetter for the UIElement</returns>
        public static IControlPropertySetter GetPropertySetter(Control control, IPlatformSpecificConversionStrategy strategy)
        {
            // Uses the runtime type, so a subclass is matched like its base. A null control throws
            // here.
            Type controlType = control.GetType();
            return GetPropertySetter(controlType, strategy, null, null);
        }

        /// <summary>
        /// Gets the property setter.
        /// </summary>
        /// <param name="controlType">Type of the control.</param>
        /// <returns>
        /// IControlPropertySetter for the UIElement
        /// </returns>
        public static IControlPropertySetter GetPropertySetter(Type controlType)
        {
           
            // Passing no strategy means every call returns a new, uncached setter with no event
            // handlers.
            return GetPropertySetter(controlType, null, null, null);
        }
    }
}
