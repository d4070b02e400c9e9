namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Drawing2D;
    using System.Net;
    using System.Text;
    using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

    /// <summary>
    /// This class is a visitor implementation for CavNodes.  For a complete description of a visitor pattern
    /// implementation, please review "Design Patterns: Elements of Reusable Object Oriented Software".
    /// This visitor's specific concern is converting styled text nodes into html styled text.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class GdiCavNodeVisitor : AbstractCavNodeVisitor
    {
        public string HtmlStyledText 
        {
            get
            {
                return this.myHtmlStyledText.ToString();
            }
        }
        
        private StringBuilder myHtmlStyledText;

        /// <summary>
        /// The installed family names are gathered and sorted once for each visitor. Building the
        /// visitor enumerates every system font.
        /// </summary>
        private System.Collections.Generic.List<string> myFontFamilies = new System.Collections.Generic.List<string>();

        public GdiCavNodeVisitor(System.Drawing.Graphics g, Matrix transformation)
        {
            this.myHtmlStyledText = new StringBuilder("");

            System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection();
            System.Drawing.FontFamily[] fontFamilies = installedFontCollection.Families;

            foreach (System.Drawing.FontFamily af in fontFamilies)
            {
                this.myFontFamilies.Add(af.Name);
            }

            this.myFontFamilies.Sort();
        }

        /// <summary>
        /// Records the enter hyper event for a CavHyperNode.  Specifically it will create an anchor tag
        /// </summary>
        /// <param name="hyperNode">The node being entered onto the visitor</param>
        public override void EnterHyper(CavHyperNode hyperNode)
        {
            if (hyperNode != null)
            {
                // The destination is HTML-escaped, so a quote inside it stays within the href
                // attribute.
                this.myHtmlStyledText.Append("<a href=\"");
                this.myHtmlStyledText.Append(WebUtility.HtmlEncode(hyperNode.Destination));
                this.myHtmlStyledText.Append("\">");

            }
        }

        /// <summary>
        /// Records the exit hyper event for a CavHyperNode.  
        /// </summary>
        /// <param name="hyperNode">The node being exited by the visitor</param>
        public override void ExitHyper(CavHyperNode hyperNode)
        {
            if (hyperNode != null)
            {
                this.myHtmlStyledText.Append("</a>");
            }
        }

        /// <summary>
        /// Records the enter paragraph event for a CavParagraphNode.  
        /// </summary>
        /// <param name="paragraphNode">The node being entred by the visitor</param>
        public override void EnterParagraph(CavParagraphNode paragraphNode)
        {
            if (paragraphNode != null)
            {
                this.myHtmlStyledText.Append("<p>");
            }
        }

        /// <summary>
        /// Records the exit paragraph event for a CavParagraphNode.  
        /// </summary>
        /// <param name="paragraphNode">The node being entred by the visitor</param>
        public override void ExitParagraph(CavParagraphNode paragraphNode)
        {
            if (paragraphNode != null)
            {
                this.myHtmlStyledText.Append("</p>");
            }
        }

        /// <summary>
        /// Records the enter styled node event for a CavStyledNode.  
        /// </summary>
        /// <param name="styleNode">The node being entred by the visitor</param>
        public override void EnterStyle(CavStyledNode styleNode)
        {
            // All four checks must pass, or the node writes nothing here. ExitStyle applies the
            // same test, so the opening and closing tags stay balanced.
            if (styleNode != null && styleNode.HasStyle && styleNode.Style != null && styleNode.Style.CategoryList != null)
            {
                foreach (CavStyleCategory category in styleNode.Style.CategoryList)
                {
                    switch (category.Category)
                    {
                        case CavStyleCategoryType.FontCategory:
                            this.EnterCavFontProperties((CavFontProperties)category);
                            break;

                        case CavStyleCategoryType.BackgroundCategory:
                            this.EnterCavBackgroundProperties((CavBackgroundProperties)category);
                            break;
                        
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Records the exit styled node event for a CavStyledNode.  
        /// </summary>
        /// <param name="styleNode">The node being exited by the visitor</param>
        public override void ExitStyle(CavStyledNode styleNode)
        {
            if (styleNode != null && styleNode.HasStyle && styleNode.Style != null && styleNode.Style.CategoryList != null)
            {
                // Categories are closed in reverse order so the span and font tags nest. If font
                // then background was opened, background is closed first.
                for (int i = styleNode.Style.CategoryList.Length - 1; i >= 0; i--)
                {
                    CavStyleCategory category = styleNode.Style.CategoryList[i];

                    switch (category.Category)
                    {
                        case CavStyleCategoryType.FontCategory:
                            this.ExitCavFontProperties((CavFontProperties)category);
                            break;

                        case CavStyleCategoryType.BackgroundCategory:
                            this.ExitCavBackgroundProperties((CavBackgroundProperties)category);
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Append the value of a CavTextNode to the myHtmlStyledText
        /// </summary>
        /// <param name="textNode">The node being entred by the visitor</param>
        public override void EnterTextNode(CavTextNode textNode)
        {
            if (textNode != null)
            {
                // Text is HTML-escaped, so any markup characters in the node are shown as text.
                this.myHtmlStyledText.Append(WebUtility.HtmlEncode(textNode.Text));
            }
        }

        /// <summary>
        /// Records the exit text node event for a CavTextNode.  For a textnode, there is nothing
        /// additional to record in the text blob.  
        /// </summary>
        /// <param name="textNode">The node being exited by the visitor</param>
        public override void ExitTextNode(CavTextNode textNode)
        {

        }

        /// <summary>
        /// Opens a font tag, with italic and bold tags, for a CavFontProperties sub class of CavStyleCategory 
        /// instance.
        /// </summary>
        /// <param name="font"></param>
        private void EnterCavFontProperties(CavFontProperties font)
        {
            if (font != null)
            {
                // Italic and bold tags are collected apart and written only after the font tag is
                // closed with ">", because they cannot sit inside its attribute list.
                StringBuilder italicBoldHolder = new StringBuilder("");
                
                // The leading space before the font tag, and the trailing one after ">", become
                // part of the markup output.
                this.myHtmlStyledText.Append(" <font ");

                for (int i = 0; i < font.FontAttributeValues.Length; i++)
                {
                    CavFontAttributeValuePair att = font.FontAttributeValues[i];
                    switch (att.Attribute)
                    {
                        case CavFontAttribute.COLOR:
                            // Color
                            this.myHtmlStyledText.AppendFormat("color=\"{0}\" ", att.Value);
                            break;
                        case CavFontAttribute.FAMILY:
                            this.myHtmlStyledText.AppendFormat("face=\"{0}\" ", GetSingleFontFamily(att));
                            break;
                        case CavFontAttribute.SIZE:
                            this.myHtmlStyledText.AppendFormat("size=\"{0}\" ", att.Value);
                            break;
                        case CavFontAttribute.STROKE:
                            // Matching is case-insensitive. Any stroke other than italic, or
                            // weight other than bold, adds no tag.
                            if (string.Compare(att.Value, "italic", true) == 0)
                            {
                                italicBoldHolder.Append("<i>");
                            }
                            break;
                        case CavFontAttribute.WEIGHT:
                            if (string.Compare(att.Value, "bold", true) == 0)
                            {
                                italicBoldHolder.Append("<b>");
                            }
                            break;
                        default:
                            break;
                    }
                }

                this.myHtmlStyledText.Append("> ");
                this.myHtmlStyledText.Append(italicBoldHolder);
            }
        }

        /// <summary>
        /// Closes the italic, bold and font tags for a CavFontProperties sub class of CavStyleCategory 
        /// instance.
        /// </summary>
        /// <param name="font"></param>
        private void ExitCavFontProperties(CavFontProperties font)
        {
            if (font != null)
            {
                // Attributes are walked in reverse so the closing tags mirror the order they were
                // opened. For example, italic then bold opens as <i><b> and closes as </b></i>.
                for (int i = font.FontAttributeValues.Length - 1; i >= 0; i--)
                {
                    CavFontAttributeValuePair att = font.FontAttributeValues[i];
                    switch (att.Attribute)
                    {
                        case CavFontAttribute.STROKE:
                            if (string.Compare(att.Value, "italic", true) == 0)
                            {
                                this.myHtmlStyledText.Append("</i>");
                            }
                            break;
                        case CavFontAttribute.WEIGHT:
                            if (string.Compare(att.Value, "bold", true) == 0)
                            {
                                this.myHtmlStyledText.Append("</b>");
                            }
                            break;
                        default:
                            break;
                    }
                }

                // The font tag is always closed, even when no attribute produced any output, which
                // matches the unconditional open.
                this.myHtmlStyledText.Append("</font>");
            }
        }

        private void EnterCavBackgroundProperties(CavBackgroundProperties background)
        {
            // The span is only emitted when a colour is present. The exit method uses the same
            // test so the span is closed just when it was opened.
            if (background.HasColor && background.Color != null)
            {
                this.myHtmlStyledText.AppendFormat("<span style=\"Background-color:{0};\">", background.Color);
            }
        }

        private void ExitCavBackgroundProperties(CavBackgroundProperties background)
        {
            if (background.HasColor && background.Color != null)
            {
                this.myHtmlStyledText.AppendFormat("</span>");
            }
        }

        /// <summary>
        /// Returns the first font family of a comma-separated FAMILY attribute-value pair, or Arial when no pair is given.
        /// </summary>
        /// <param name="pair"></param>
        /// <returns></returns>
        private static string GetSingleFontFamily(CavFontAttributeValuePair pair)
        {
            // Arial is returned only for a null pair. A non-FAMILY pair throws instead.
            string font = "Arial";
            if (pair != null)
            {
                if (pair.Attribute != CavFontAttribute.FAMILY)
                {
                    throw new System.ArgumentException("argument must be a 'FAMILY' attribute-value pair", "pair");
                }
                else
                {
                    string value = pair.Value;
                    // Split always returns at least one element, so the first listed family is
                    // taken, for example "Verdana" from "Verdana,Arial". Surrounding spaces are
                    // kept.
                    string[] values = value.Split(',');
                    if (values.Length > 0)
                    {
                        font = values[0];
                    }
                }
            }
            return font;
        }
    }
}
