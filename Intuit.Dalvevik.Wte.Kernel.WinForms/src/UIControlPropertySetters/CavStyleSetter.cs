using System;
using System.Windows.Forms;
using System.Drawing;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    /// <summary>
    /// Parses CavStyles and applies the styles to Winform Control objects.
    /// </summary>
    public static class CavStyleSetter
    {
        /// <summary>
        /// Apply the styles to the control that are contained in the CavControl.
        /// </summary>
        /// <param name="control">The control to which to apply the styles.</param>
        /// <param name="cavControl">The data encapsulating the Cav data for the control.</param>
        public static void SetControlStyles(Control control, CavControl cavControl)
        {
            // A null CavControl leaves the control untouched, which lets callers pass the result
            // of an "as" cast straight in.
            if (cavControl == null)
            {
                return;
            }

            if (cavControl.Style != null && cavControl.Style.HasCategories)
            {
                // Categories apply in list order, so a later Font category overrides the colour
                // and font set by an earlier one.
                foreach (CavStyleCategory category in cavControl.Style.CategoryList)
                {
                    switch (category.Category)
                    {
                        case CavStyleCategoryType.Font:
                            SetFontStyles(control, category);
                            break;
                        // Paragraph, border and background categories are recognised but change
                        // nothing on the control.
                        case CavStyleCategoryType.Paragraph:
                            break;
                        case CavStyleCategoryType.Border:
                            break;
                        case CavStyleCategoryType.Background:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the style for a Winforms Control based on its Cav data.
        /// </summary>
        /// <param name="control">The control whose style is being set.</param>
        /// <param name="cat">The font category of the CavStyle.</param>
        static private void SetFontStyles(Control control, CavStyleCategory cat)
        {
            CavFontProperties fontProperties = cat as CavFontProperties;
            if (fontProperties != null)
            {
                // Attributes not given fall back to 10 point regular Arial, so a font category
                // with only a colour still replaces the control's font.
                string myFontName = "Arial";
                FontStyle myStyle = FontStyle.Regular;
                float myPointSize = 10.0f;

                foreach (CavFontAttributeValuePair myItem in fontProperties.FontAttributeValues)
                {
                    switch (myItem.Attribute)
                    {
                        // Colour goes straight to ForeColor and does not depend on the other
                        // attributes, so its position in the list does not matter.
                        case CavFontAttribute.Color:
                            control.ForeColor = Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters.CavStyleSetter.StringToColor(myItem.Value);
                            break;
                        case CavFontAttribute.Face:
                            myFontName = myItem.Value;
                            break;
                        case CavFontAttribute.Size:
                            myPointSize = CavStyleSetter.StringToPointSize(myItem.Value);
                            break;
                        case CavFontAttribute.Weight:
                            // Only a case-insensitive "bold" sets bold; any other weight leaves
                            // the style as it was.
                            if (String.Compare(myItem.Value, "bold", true) == 0)
                            {
                                myStyle |= FontStyle.Bold;
                            }
                            break;
                        case CavFontAttribute.Style:
                            if (String.Compare(myItem.Value, "italic", true) == 0)
                            {
                                myStyle |= FontStyle.Italic;
                            }
                            break;
                    }
                }
                // The font is built once after every attribute has been read, so face, size,
                // weight and style combine whatever their order.
                control.Font = new Font(myFontName, myPointSize, myStyle);
            }
        }

        /// <summary>
        /// Parses the point size value from a string.
        /// </summary>
        /// <param name="paramValue">The string containing the pointsize.</param>
        /// <returns></returns>
        static private float StringToPointSize(string paramValue)
        {
            const float ourDefaultFontPointSize = 10.0f;
            float myPointSize = ourDefaultFontPointSize;

            // Everything from the first 'p' onward is dropped, so "12pt" becomes "12"; a value
            // starting with 'p' gives the default 10.
            paramValue = paramValue.ToLower();
            int myIndex = paramValue.IndexOf('p');
            if (myIndex > 0)
            {
                paramValue = paramValue.Substring(0, myIndex);
            }
            else if (myIndex == 0)
            {
                return ourDefaultFontPointSize;
            }

            try
            {
                // Parsing uses the invariant culture, and input that is not a number or is out of
                // range falls back to 10 instead of throwing.
                myPointSize = (float)(Convert.ToDouble(paramValue, System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (ArgumentException) { }
            catch (OverflowException) { }
            catch (FormatException) { }

            return myPointSize;
        }

        /// <summary>
        /// Parses a color value from a string.
        /// </summary>
        /// <param name="paramValue">The string containing the color value.</param>
        /// <returns></returns>
        static private Color StringToColor(string paramValue)
        {
            // One leading '#' is optional, so "#FF8000" and "FF8000" both give red 255, green 128,
            // blue 0.
            if (paramValue.Length > 0 && paramValue[0] == '#')
            {
                paramValue = paramValue.Substring(1, paramValue.Length - 1);
            }

            Color ourDefaultColor = Color.Black;

            try
            {
                // Only the first six hex digits are read; fewer than six make Substring throw
                // ArgumentOutOfRangeException, which the ArgumentException catch turns into black.
                int myRed = Int32.Parse(paramValue.Substring(0, 2),
                    System.Globalization.
                    NumberStyles.AllowHexSpecifier);

                int myGreen = Int32.Parse(paramValue.Substring(2, 2),
                    System.Globalization.
                    NumberStyles.AllowHexSpecifier);

                int myBlue = Int32.Parse(paramValue.Substring(4, 2),
                    System.Globalization.
                    NumberStyles.AllowHexSpecifier);

                return Color.FromArgb(myRed, myGreen, myBlue);
            }
            catch (ArgumentException) { }
            catch (OverflowException) { }
            catch (FormatException) { }

            return ourDefaultColor;
        }

    }
}
