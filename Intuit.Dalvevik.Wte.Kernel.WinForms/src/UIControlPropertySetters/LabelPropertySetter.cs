/*
 * Applies template-defined design-time settings to a WinForms Label and checks the control type
 * before runtime setup. SetDesignTimeProperties first runs the base design-time setup, then forces
 * the Label defaults, and finally applies only those template values that are flagged as specified
 * or that the helper methods can parse or resolve. SetRuntimeProperties only confirms the control
 * is a Label and then defers to the base class.
 */
#region using
using System;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.BaseTypes;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.FeatureExtensions.ContentAggregation.UIControlPropertySetters;
using Intuit.Dalvevik.Wte.Kernel.Resource;

#endregion

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    /// <summary>
    /// Sets the property of the Label.
    /// </summary>
    public class LabelPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        #region IControlPropertySetter Members

        /// <summary>
        /// Sets the Label design properties.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="cavElement">The cav element.</param>
        /// <param name="templateProperties">The template properties.</param>
        /// <param name="resourceFinder">resource finder</param>
        public void SetDesignTimeProperties(Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            Label label = control as Label;
            if (label == null)
            {
                // A wrong control type is logged rather than thrown, and the method returns
                // without changing the control.
                Logger.Log(new InvalidOperationException("control is not a Label."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            // Set Base Properties
            LabelProperties labelProperties = null;
            if (templateProperties != null)
            {
                // If the template's Item is some other properties type, labelProperties stays
                // null. The base setup still runs with null, and only the defaults below are
                // applied.
                labelProperties = templateProperties.Item as LabelProperties;
            }
            SetDesignTimeProperties(control, labelProperties, resourceFinder);

            //set the default label properties

            label.BorderStyle = BorderStyle.None;
            // The defaults are set after the base setup and before the template values, so a
            // BorderStyle from the template can still replace None.
            label.AutoSize = true;

            // set the label properties
            if (labelProperties != null)
            {
                // Each boolean is copied only when its matching Specified flag is true, so an
                // absent value leaves the control's current setting alone.
                if (labelProperties.AutoEllipsisSpecified)
                {
                    label.AutoEllipsis = labelProperties.AutoEllipsis;
                }
                if (labelProperties.UseCompatibleTextRenderingSpecified)
                {
                    label.UseCompatibleTextRendering = labelProperties.UseCompatibleTextRendering;
                }
                if (labelProperties.UseMnemonicSpecified)
                {
                    label.UseMnemonic = labelProperties.UseMnemonic;
                }
                Image image;
                // The image is resolved through resourceFinder. If TrySetImage returns false, the
                // label keeps whatever image it already had.
                if (UIControlPropertySetterHelper.TrySetImage(out image, labelProperties.Image, resourceFinder))
                {
                    label.Image = image;
                }
                BorderStyle borderStyle;
                // The enum helpers return false when the template value cannot be turned into the
                // enum, and then the property is left unchanged.
                if (UIControlPropertySetterHelper.TrySetEnum<BorderStyle>(out borderStyle, labelProperties.BorderStyle))
                {
                    label.BorderStyle = borderStyle;
                }
                FlatStyle flatStyle;
                if (UIControlPropertySetterHelper.TrySetEnum<FlatStyle>(out flatStyle, labelProperties.FlatStyle))
                {
                    label.FlatStyle = flatStyle;
                }
                ContentAlignment imageAlign;
                if (UIControlPropertySetterHelper.TrySetEnum<ContentAlignment>(out imageAlign, labelProperties.ImageAlign))
                {
                    label.ImageAlign = imageAlign;
                }
            }
        }

        /// <summary>
        /// Sets the run time properties.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="control">The control.</param>
        /// <param name="cavElement">The cav element.</param>
        public override void SetRuntimeProperties(TableLayoutPanel table, Control control, CavElement cavElement)
        {
            Label label = control as Label;
            if (label == null)
            {
                // As at design time, a mismatched control is logged and skipped, so the base
                // runtime setup never sees a non-Label.
                Logger.Log(new InvalidOperationException("control is not a Label."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }
            base.SetRuntimeProperties(table, control, cavElement);
        }
        #endregion
    }
}
