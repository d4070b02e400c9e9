/*
 * Applies template-defined design-time settings to a LineControl, then sizes the control to the
 * line's thickness. The flow matches the other setters: type check, base design-time setup, then
 * each template value that is specified or can be parsed or resolved. After that, the control's
 * cross-axis dimension is set to the resulting LineWidth. There is no runtime override here, so
 * runtime behaviour comes from the base class.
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
    /// Sets the property of the line control.
    /// </summary>
    public class LineControlPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        #region IControlPropertySetter Members

        /// <summary>
        /// Sets the property of the line control
        /// </summary>
        /// <param name="control"></param>
        /// <param name="cavElement"></param>
        /// <param name="templateProperties"></param>
        /// <param name="resourceFinder"></param>
        public void SetDesignTimeProperties(Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            LineControl lineControl = control as LineControl;
            if (lineControl == null)
            {
                // A mismatched control is logged and left untouched, with no exception raised.
                Logger.Log(new InvalidOperationException("control is not a LineControl."), Intuit.Jalrato.Foundations.Primary.Logging.SpcfLevel.All);
                return;
            }

            // Set Base Properties
            LineControlProperties lineControlProperties = null;
            if (templateProperties != null)
            {
                // A null template or a different Item type leaves lineControlProperties null. In
                // that case only the base setup runs and no sizing happens.
                lineControlProperties = templateProperties.Item as LineControlProperties;
            }
            SetDesignTimeProperties(control, lineControlProperties, resourceFinder);

            // set the line control properties
            if (lineControlProperties != null)
            {
                // Length, width and image repeat are copied only when their Specified flags are
                // set. Otherwise the control keeps its existing values.
                if (lineControlProperties.LineLengthSpecified)
                {
                    lineControl.LineLength = lineControlProperties.LineLength;
                }
                if (lineControlProperties.LineWidthSpecified)
                {
                    lineControl.LineWidth = lineControlProperties.LineWidth;
                }
                if (lineControlProperties.ImageRepeatSpecified)
                {
                    lineControl.ImageRepeat = lineControlProperties.ImageRepeat;
                }
                //Line Orientation
                Orientation lineOrientation;
                if (UIControlPropertySetterHelper.TrySetEnum<Orientation>(out lineOrientation, lineControlProperties.LineOrientation))
                {
                    lineControl.LineOrientation = lineOrientation;
                }
                //Alignment
                ContentAlignment contentAlignment;
                if (UIControlPropertySetterHelper.TrySetEnum<ContentAlignment>(out contentAlignment, lineControlProperties.Alignment))
                {
                    lineControl.Alignment = contentAlignment;
                }
                //line color
                Color lineColor;
                // The color string is parsed by TrySetColor, and on failure the current LineColor
                // is kept.
                if (UIControlPropertySetterHelper.TrySetColor(out lineColor, lineControlProperties.LineColor.Value))
                {
                    lineControl.LineColor = lineColor;
                }
                //line image
                Image lineImage;
                // The line image is looked up through resourceFinder and is assigned only when the
                // lookup succeeds.
                if (UIControlPropertySetterHelper.TrySetImage(out lineImage, lineControlProperties.LineImage, resourceFinder))
                {
                    lineControl.LineImage = lineImage;
                }

                // Sizing reads the control's final orientation and width, including values that
                // the template left unchanged. For example, a horizontal line with LineWidth 3
                // gets Height 3, while a vertical one gets Width 3. The other dimension is left as
                // it is.
                if (lineControl.LineOrientation == Orientation.Horizontal)
                {
                    lineControl.Height = lineControl.LineWidth;
                }
                else
                {
                    lineControl.Width = lineControl.LineWidth;
                }
            }
        }

        #endregion
    }
}
