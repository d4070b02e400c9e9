/*
 * Checks that a parsed content file carries a non-blank Version element and compares it with the
 * engine version. A missing or blank version makes EndDocument throw. A different version, other
 * than the TEST_PASS_THROUGH marker, is only logged and kept in WarningMessage.
 */
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Util;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Jalrato.Foundations.Primary.Xml;

namespace Intuit.Engine.Cate.Xml
{
	public class VersionVerifier : SpcfSaxHandler
	{
		private const string PLACE_HOLDER = "{0}";
		/// <summary>
		/// Built once when the type is initialised, with the engine version already filled in; only
		/// the placeholder is replaced for each file.
		/// </summary>
		private static string versionMismatch = "WARNING:The content version " + PLACE_HOLDER + "  does not match with the engine version " + CurrentCateVersion;
		private const string TEST_PASS_THROUGH = "TEST_PASS_THROUGH";
		private static SpcfLogger logger = SpcfLogManager.GetLogger(typeof(VersionVerifier));
		private const string NODE_VERSION = "Version";

		private string warningMessage;

		private string currentText;

		private SpcfFile contentFile;

		private bool foundVersion = false;


		public VersionVerifier(SpcfFile file)
		{
			contentFile = file;
		}

		public override void ElementValue(string val)
		{
			currentText = val;
		}

		public override void EndDocument()
		{
			if (!foundVersion)
			{
				throw new CateContentException(contentFile.Path + ":Content has not been compiled");
			}
		}

		public override void EndElement(string uri, string name, string qName)
		{
			if (NODE_VERSION.Equals(name))
			{
				CheckVersion();
			}
			// Cleared after every end tag, so Version sees only its own text.
			currentText = null;
		}

		private void CheckVersion()
		{
			if (currentText != null && currentText.Trim().Length > 0)
			{
				foundVersion = true;
				// The comparison is exact and untrimmed. If the engine version were 1.0, a text of
				// " 1.0" would count as found but still log a warning.
				if (!CurrentCateVersion.Equals(currentText) && !TEST_PASS_THROUGH.Equals(currentText))
				{
					warningMessage = versionMismatch.Replace(PLACE_HOLDER, currentText);
					logger.Warn(warningMessage);
				}
			}
		}

		public static string CurrentCateVersion
		{
			get
			{
				return CateVersion.VERSION;
			}
		}

		public virtual string WarningMessage
		{
			get
			{
				return warningMessage;
			}
		}

		public override void StartDocument()
		{
			// Reset so that a reused verifier judges each document on its own.
			foundVersion = false;
		}

		public override void StartElement(string uri, string name, string qName, SpcfList<SpcfXmlAttribute> attributes)
		{
		}
	}
}
