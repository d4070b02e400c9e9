using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
	/// <summary>Provides information about a geographical, political or cultural region</summary>
	public class SpcfLocaleInfo
	{
		/// <summary>
		/// Stays null only if a constructor is given null; the constants here always set it.
		/// </summary>
		protected string mLanguage = null;
		/// <summary>
		/// Null means a language-only locale, and then ToString leaves out the "-country" part.
		/// </summary>
		protected string mCountry = null;

		/// <summary>Returns a SpcfLocaleInfo from the language and optional country given as strings</summary>
		/// <returns>A SpcfLocaleInfo that represents the input values</returns>
		/// <param name="language">The language for the locale.</param>
		/// <param name="country">The country (optional) for the locale.</param>
		public static SpcfLocaleInfo GetLocaleInfoFromString (string language, string country)
		{
			// A null language gives null rather than an exception.
			if (language == null)
			{
				return null;
			}

			// Builds the same "lang-COUNTRY" text that ToString produces, so both can be compared
			// as strings.
			string lang = language;
			if (country != null)
			{
				// For example, "en" and "US" give "en-US", which matches EnglishUs.
				lang += "-" + country;
			}

			// The comparison is exact and case-sensitive, so "en-us" finds nothing.
			if (lang.Equals(English.ToString()))
				return English;
			if (lang.Equals(EnglishUs.ToString()))
				return EnglishUs;
			if (lang.Equals(EnglishEngland.ToString()))
				return EnglishEngland;
			if (lang.Equals(EnglishAustralia.ToString()))
				return EnglishAustralia;
			if (lang.Equals(EnglishCanada.ToString()))
				return EnglishCanada;
			if (lang.Equals(French.ToString()))
				return French;
			if (lang.Equals(FrenchCanada.ToString()))
				return FrenchCanada;
			if (lang.Equals(Spanish.ToString()))
				return Spanish;
			if (lang.Equals(SpanishMexico.ToString()))
				return SpanishMexico;

			// Any combination outside the nine constants gives null; no new instance is ever
			// created here.
			return null;
		}

		/// <summary>
		///   <para>Defines locale information for English</para>
		/// </summary>
		public static readonly SpcfLocaleInfo English
							 = new SpcfLocaleInfo ("en");
		/// <summary>
		///   <para>Defines locale information for English in United States</para>
		/// </summary>
		public static readonly SpcfLocaleInfo EnglishUs
							 = new SpcfLocaleInfo ("en", "US");
		/// <summary>
		///   <para>Defines locale information for English in England</para>
		/// </summary>
		public static readonly SpcfLocaleInfo EnglishEngland
							 = new SpcfLocaleInfo ("en", "GB");
		/// <summary>
		///   <para>Defines locale information for Enlgish in Austrialia</para>
		/// </summary>
		public static readonly SpcfLocaleInfo EnglishAustralia
							 = new SpcfLocaleInfo ("en", "AU");
		/// <summary>
		///   <para>Defines locale information for English in Canada</para>
		/// </summary>
		public static readonly SpcfLocaleInfo EnglishCanada
							 = new SpcfLocaleInfo ("en", "CA");
		/// <summary>
		///   <para>Defines locale information for French</para>
		/// </summary>
		public static readonly SpcfLocaleInfo French
							 = new SpcfLocaleInfo ("fr");
		/// <summary>
		///   <para>Defines locale information for French in Canada</para>
		/// </summary>
		public static readonly SpcfLocaleInfo FrenchCanada
							 = new SpcfLocaleInfo ("fr", "CA");
		/// <summary>
		///   <para>Defines locale information for Spanish</para>
		/// </summary>
		public static readonly SpcfLocaleInfo Spanish
							 = new SpcfLocaleInfo ("es");
		/// <summary>
		///   <para>Defines locale information for Spanish in Mexico</para>
		/// </summary>
		public static readonly SpcfLocaleInfo SpanishMexico
							 = new SpcfLocaleInfo ("es", "MX");

		/// <summary>
		/// The constructors are private, so outside this class the only instances are the constants
		/// and the ones built by Default.
		/// </summary>
		private SpcfLocaleInfo (string language)
		{
			mLanguage = language;
		}

		/// <summary>
		/// Sets both parts; the country is left exactly as passed.
		/// </summary>
		private SpcfLocaleInfo (string language, string country)
		{
			mLanguage = language;
			mCountry = country;
		}

		/// <summary>
		///   <para>Returns a string representation of the object. In this case, returns both 
		///    of the language and country.</para>
		/// </summary>
		/// <returns>
		///   <para>a string representation of the object.</para>
		/// </returns>
		public override string ToString ()
		{
			// Language-only locales print just the language, such as "fr".
			if (mCountry == null)
			{
				return mLanguage;
			}
			else
				return mLanguage + "-" + mCountry;
		}

		/// <summary>
		///   <para>The language for this locale information.</para>
		/// </summary>
		public virtual string Language
		{
			// Returns the language as stored.
			get
			{
				return mLanguage;
			}
		}

		/// <summary>
		///   <para>The country for this locale information.</para>
		/// </summary>
		public virtual string Country
		{
			// Null for language-only locales.
			get
			{
				return mCountry;
			}
		}

		/// <summary>
		///   <para>Returns the language code for the default locale</para>
		/// </summary>
		public static SpcfLocaleInfo Default
		{
			get
			{
				// Both platforms load the helper class by name and call it by reflection, so
				// renaming those classes or methods breaks this only at run time.
				try
				{
					//this is cool, we dont need an object for static methods, we simply
					//need the interop for the target language we are mapping to.
					string language, country, languageMethod, countryMethod;
					System.Object[] param;
					param = new System.Object[0];
					string utilityAssembly, utilityClass;
					// The Java names follow Java naming, with lowercase method names and no
					// assembly.
					if (SpcfSystem.IsJavaPlatform ())
					{
						// An empty assembly name is passed on the Java side.
						utilityClass = "com.intuit.jalrato.foundations.portabilitySpecific.text.SpcfLocaleInfoUtility";
						utilityAssembly = "";
						languageMethod = "getDefaultLanguage";
						countryMethod = "getDefaultCountry";
					}
					else
					{
						//this is cool, we dont need an object for static methods, we simply
						//need the interop for the target language we are mapping to.
						utilityClass = "Intuit.Jalrato.Foundations.PortabilitySpecific.Text.SpcfLocaleInfoUtility";
						// The assembly name is built from this type, so the helper has to ship in
						// a matching assembly.
						utilityAssembly = SpcfClass.CreateAssemblyFullName ("Intuit.Jalrato.Foundations.PortabilitySpecific", typeof (SpcfLocaleInfo));
						languageMethod = "GetDefaultLanguage";
						countryMethod = "GetDefaultCountry";
					}
					
					
					// No arguments are passed: param is an empty array, because the helper methods
					// are static and take no parameters.
					language = (string)SpcfClass.InvokeMethod (utilityAssembly, utilityClass, languageMethod, param);

					country = (string)SpcfClass.InvokeMethod (utilityAssembly, utilityClass, countryMethod, param);


					// A missing language or country falls back to English (US) instead of giving a
					// partial locale.
					if ((language == null) || (country == null))
					{
						return EnglishUs;
					}
					// Empty strings fall back the same way as null does.
					if ((language.Length == 0) || (country.Length == 0))
					{
						return EnglishUs;
					}
					// The result is a new instance, so comparing it by reference with the
					// constants such as EnglishUs never matches.
					return new SpcfLocaleInfo(language, country);
				}
				catch (Exception e)
				{
					// Any failure, including a failed reflection lookup, comes out as a format
					// exception that wraps the cause.
					throw new SpcfFormatException ("Could not call methods ", e);
				}
			}
		}

		/// <summary>
		///   <para>Returns the locale information for the display language with respect to 
		///   the specified locale</para>
		/// </summary>
		/// <returns>
		///   <para>The locale information in the display language</para>
		/// </returns>
		public virtual string DisplayName
		{
			get
			{
				try
				{
					System.Object[] param;
					// This locale is the only argument handed to the helper.
					param = new System.Object[]{this};
					string utilityAssembly, displayNameMethod, utilityClass;

					// The names are chosen per platform, as in Default.
					if (SpcfSystem.IsJavaPlatform ())
					{
						utilityClass = "com.intuit.jalrato.foundations.portabilitySpecific.text.SpcfLocaleInfoUtility";
						utilityAssembly = "";
						displayNameMethod = "getDisplayName";
					}
					else
					{
						utilityClass = "Intuit.Jalrato.Foundations.PortabilitySpecific.Text.SpcfLocaleInfoUtility";
						utilityAssembly = SpcfClass.CreateAssemblyFullName ("Intuit.Jalrato.Foundations.PortabilitySpecific", typeof (SpcfLocaleInfo));
						displayNameMethod = "GetDisplayName";
					}
					
					// The helper's result is cast to string; a result of any other type throws and
					// is wrapped below.
					return  (string) SpcfClass.InvokeMethod (utilityAssembly, utilityClass, displayNameMethod, param);
				}
				catch (Exception e)
				{
					// Every failure is wrapped in a format exception.
					throw new SpcfFormatException ("Could not call method", e);
				}
			}
		}
	}
}
