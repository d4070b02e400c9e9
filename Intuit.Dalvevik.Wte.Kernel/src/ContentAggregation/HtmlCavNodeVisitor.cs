/*
 * Builds HTML from a walk over styled-text nodes by appending to one shared buffer. BeginVisit
 * clears the buffer, and each Enter/Exit callback pair appends an opening tag and its matching
 * closing tag. Style nodes dispatch each category to the font and background helpers. Exit steps
 * re-read the same node's lists in reverse so the tags close in nesting order. HtmlStyledText
 * reads the buffer once the walk is done.
 */
using System;
using System.Net;
using System.Text;

namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation
{
    /// <summary>
    /// Turns styled text into the html markup formatted labels show: font tags (with italic and
    /// bold), background spans, anchors and paragraphs. Each walk started by Accept starts a new text.
    /// Text and link destinations are HTML-encoded, so markup characters in them show as text.
    /// </summary>
    public class HtmlCavNodeVisitor : AbstractCavNodeVisitor
    {
        /// <summary>
        /// Shared by every callback of a walk; it holds the markup built so far and is emptied only
        /// by BeginVisit.
        /// </summary>
        private StringBuilder myHtmlStyledText = new StringBuilder();

        /// <summary>
        /// The markup of the last walk.
        /// </summary>
        public string HtmlStyledText
        {
            // Builds a new string from the buffer on each read, so read it once after the walk
            // rather than per node.
            get { return myHtmlStyledText.ToString(); }
        }

        public override void BeginVisit(CavNode root)
        {
            // Setting Length to zero empties the buffer but keeps its capacity, so markup from an
            // earlier walk never leaks into the next one.
            myHtmlStyledText.Length = 0;
        }

        public override void EnterHyper(CavHyperNode hyperNode)
        {
            // HtmlEncode turns a quote into &quot;, so a destination cannot end the href attribute
            // early; ExitHyper closes the anchor opened here.
            myHtmlStyledText.Append("<a href=\"").Append(WebUtility.HtmlEncode(hyperNode.Destination)).Append("\">");
        }

        public override void ExitHyper(CavHyperNode hyperNode)
        {
            myHtmlStyledText.Append("</a>");
        }

        public override void EnterParagraph(CavParagraphNode paragraphNode)
        {
            myHtmlStyledText.Append("<p>");
        }

        public override void ExitParagraph(CavParagraphNode paragraphNode)
        {
            myHtmlStyledText.Append("</p>");
        }

        public override void EnterTextNode(CavTextNode textNode)
        {
            myHtmlStyledText.Append(WebUtility.HtmlEncode(textNode.Text));
        }

        public override void EnterStyle(CavStyledNode styleNode)
        {
            // Exit checks the same three conditions, so a node with no style or no category list
            // opens nothing and closes nothing.
            if (styleNode.HasStyle && styleNode.Style != null && styleNode.Style.CategoryList != null)
            {
                foreach (CavStyleCategory category in styleNode.Style.CategoryList)
                {
                    if (category.Category == CavStyleCategoryType.Font)
                    {
                        // The as cast gives null when the object is not font properties, and
                        // EnterFont then writes nothing; ExitFont makes the same check, so no
                        // stray closing tag appears.
                        EnterFont(category as CavFontProperties);
                    }
                    else if (category.Category == CavStyleCategoryType.Background)
                    {
                        EnterBackground(category as CavBackgroundProperties);
                    }
                }
            }
        }

        public override void ExitStyle(CavStyledNode styleNode)
        {
            if (styleNode.HasStyle && styleNode.Style != null && styleNode.Style.CategoryList != null)
            {
                // Closed in reverse order, so the tags nest.
                for (int i = styleNode.Style.CategoryList.Length - 1; i >= 0; i--)
                {
                    CavStyleCategory category = styleNode.Style.CategoryList[i];
                    if (category.Category == CavStyleCategoryType.Font)
                    {
                        ExitFont(category as CavFontProperties);
                    }
                    else if (category.Category == CavStyleCategoryType.Background)
                    {
                        ExitBackground(category as CavBackgroundProperties);
                    }
                }
            }
        }

        private void EnterFont(CavFontProperties font)
        {
            if (font == null || font.FontAttributeValues == null)
            {
                return;
            }
            // Italic and bold tags follow the font tag, they cannot stand in its attributes.
            StringBuilder italicBold = new StringBuilder();
            // The font tag is opened before the attribute loop, so attributes are written inside
            // it while italic and bold wait in their own buffer.
            myHtmlStyledText.Append("<font ");
            foreach (CavFontAttributeValuePair pair in font.FontAttributeValues)
            {
                switch (pair.Attribute)
                {
                    case CavFontAttribute.Color:
                        myHtmlStyledText.AppendFormat("color=\"{0}\" ", pair.Value);
                        break;
                    case CavFontAttribute.Family:
                        // The first family of a list such as "Verdana,Arial".
                        myHtmlStyledText.AppendFormat("face=\"{0}\" ", (pair.Value ?? string.Empty).Split(',')[0]);
                        break;
                    case CavFontAttribute.Size:
                        myHtmlStyledText.AppendFormat("size=\"{0}\" ", pair.Value);
                        break;
                    case CavFontAttribute.Style:
                        // The comparison ignores case, so "Italic" opens an i tag, but any other
                        // value, such as "oblique", adds nothing.
                        if (string.Equals(pair.Value, "italic", StringComparison.OrdinalIgnoreCase))
                        {
                            italicBold.Append("<i>");
                        }
                        break;
                    case CavFontAttribute.Weight:
                        if (string.Equals(pair.Value, "bold", StringComparison.OrdinalIgnoreCase))
                        {
                            italicBold.Append("<b>");
                        }
                        break;
                }
            }
            // For the pairs [Weight bold, Style italic], this writes "<font ><b><i>", and ExitFont
            // later writes "</i></b></font>".
            myHtmlStyledText.Append(">").Append(italicBold);
        }

        private void ExitFont(CavFontProperties font)
        {
            if (font == null || font.FontAttributeValues == null)
            {
                return;
            }
            // Walking the same pairs backwards closes the last-opened tag first; this only matches
            // if the node's pairs are unchanged between Enter and Exit.
            for (int i = font.FontAttributeValues.Length - 1; i >= 0; i--)
            {
                CavFontAttributeValuePair pair = font.FontAttributeValues[i];
                if (pair.Attribute == CavFontAttribute.Style && string.Equals(pair.Value, "italic", StringComparison.OrdinalIgnoreCase))
                {
                    myHtmlStyledText.Append("</i>");
                }
                else if (pair.Attribute == CavFontAttribute.Weight && string.Equals(pair.Value, "bold", StringComparison.OrdinalIgnoreCase))
                {
                    myHtmlStyledText.Append("</b>");
                }
            }
            myHtmlStyledText.Append("</font>");
        }

        private void EnterBackground(CavBackgroundProperties background)
        {
            // The span is written only when a color is present; ExitBackground tests the same
            // condition, so opening and closing spans stay paired.
            if (background != null && background.HasColor && background.Color != null)
            {
                myHtmlStyledText.AppendFormat("<span style=\"background-color:{0};\">", background.Color);
            }
        }

        private void ExitBackground(CavBackgroundProperties background)
        {
            if (background != null && background.HasColor && background.Color != null)
            {
                myHtmlStyledText.Append("</span>");
            }
        }
    }
}
