// Stand-in: Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel and TreatValueAs, written from
// the project's callers (015 UltraFormattedLinkLabelPropertySetter in IControlPropertySetter.cs,
// ControlPropertySetterFactory, WinFormsStyleSheet, which names it in assembly Infragistics2.Win.Misc).
// Built on the WinForms Label (the factory tests it before Label, so this is allowed). Value holds the
// text; with TreatValueAs.FormattedText it is HTML-like markup, shown as plain text: line-break and
// paragraph tags become line breaks, other tags are dropped and character entities are decoded.
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// How UltraFormattedLinkLabel.Value is read: as plain text, or as markup.
    /// </summary>
    public enum TreatValueAs
    {
        Text,
        FormattedText
    }

    public class UltraFormattedLinkLabel : Label
    {
        #region Member vars
        private static readonly Regex myLineBreakTags = new Regex(@"<\s*(br|/p|/div|/li)\b[^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex myTags = new Regex(@"<[^>]*>");

        private TreatValueAs myTreatValueAs = TreatValueAs.Text;
        private object myValue;
        #endregion

        #region Constructors
        public UltraFormattedLinkLabel()
        {
            // Markup has no access keys; an ampersand in it is text.
            UseMnemonic = false;
        }
        #endregion

        #region Properties
        public TreatValueAs TreatValueAs
        {
            get { return myTreatValueAs; }
            set
            {
                myTreatValueAs = value;
                ShowValue();
            }
        }

        public object Value
        {
            get { return myValue; }
            set
            {
                myValue = value;
                ShowValue();
            }
        }
        #endregion

        #region Methods
        private void ShowValue()
        {
            if (myValue == null)
            {
                return;
            }

            string value = myValue.ToString();
            Text = myTreatValueAs == TreatValueAs.FormattedText ? ToPlainText(value) : value;
        }

        private static string ToPlainText(string markup)
        {
            string text = markup.Replace("\r", "").Replace("\n", " ");
            text = myLineBreakTags.Replace(text, "\n");
            text = myTags.Replace(text, "");
            text = WebUtility.HtmlDecode(text).Replace('\u00a0', ' ');
            return text.Trim().Replace("\n", Environment.NewLine);
        }
        #endregion
    }
}
