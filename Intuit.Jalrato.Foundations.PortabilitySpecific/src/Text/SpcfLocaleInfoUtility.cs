using System;
using Intuit.Jalrato.Foundations.Portability.Text;
using System.Globalization;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text
{
    /// <summary>
    /// Utility class for operations on locale info from Portability.Text.
    /// </summary>
    public class SpcfLocaleInfoUtility
    {
        /// <summary>
        /// Gets the culture info associated with the localeInfo provided 
        /// </summary>
        /// <param name="localeInfo">Object to convert</param>
        /// <returns>Returns the culture info.</returns>
        public static System.Globalization.CultureInfo GetCultureInfo(SpcfLocaleInfo localeInfo)
        {
            if (localeInfo == null)
            {
                // A null locale falls back to the thread's current culture instead of failing.
                return CultureInfo.CurrentCulture;
            }
            else if (localeInfo.Country != null)
            {
                // Builds a culture name such as "en" + "-" + "US" = "en-US". CultureInfo throws
                // CultureNotFoundException for a name it does not know.
                return new CultureInfo(localeInfo.Language + "-" + localeInfo.Country);
            }
            else
            {
                return new CultureInfo(localeInfo.Language);
            }
        }

        /// <summary>
        /// Gets the locale info corresponding to the default language at the time this method is
        /// called. Note in Windows, it is the regional setting, not necessarily the regional setting
        /// associated with the current device language.
        /// </summary>
        /// <returns>Default language as a string.</returns>
        public static string GetDefaultLanguage()
        {
            // Returns only the language part, so en-US and en-GB both give "en".
            return CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// Gets the locale info corresponding to the default country (region) at the time this method is
        /// called. This is determined by the regional country settings on desktops. If there is no country, then null is returned. 
        /// </summary>
        /// <returns>Default country as a string.</returns>
        public static string GetDefaultCountry()
        {
            string culture = CultureInfo.CurrentCulture.Name;
            // Returns everything after the first hyphen. "en-US" gives "US", while "sr-Latn-RS"
            // gives "Latn-RS". A neutral culture such as "en" has no hyphen and yields null.
            int pos = culture.IndexOf("-");

            if (pos < 0)
            {
                return null;
            }
            else
            {
                return culture.Substring(pos + 1);
            }
        }

        /// <summary>
        /// Gets the display name associated with the locale (language country pair) provided.
        /// This is the English name of the language and country.
        /// </summary>
        /// <param name="localeInfo">Object to convert</param>
        /// <returns>Returns the display name as a string.</returns>
        public static string GetDisplayName(SpcfLocaleInfo localeInfo)
        {
            if (localeInfo == null)
            {
                // Unlike GetCultureInfo, a null locale gives null here rather than the current
                // culture's name.
                return null;
            }
            else
            {
                CultureInfo culture = GetCultureInfo(localeInfo);
                // EnglishName is independent of the UI language, e.g. "English (United States)".
                return culture.EnglishName;
            }
        }
    }
}
