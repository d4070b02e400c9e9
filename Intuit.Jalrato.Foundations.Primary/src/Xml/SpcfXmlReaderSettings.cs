/*
 * Holds what a reader uses at Parse time: the content handler, which must be set, and an optional
 * resolver. Later changes affect later Parse calls.
 */
namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// What SpcfXmlReader.CreateInstance builds a reader with.
    /// </summary>
    public class SpcfXmlReaderSettings
    {
        private ISpcfXmlResolver mXmlResolver;
        private SpcfSaxHandler mContentHandler;

        public ISpcfXmlResolver XmlResolver
        {
            get { return mXmlResolver; }
            set { mXmlResolver = value; }
        }

        public SpcfSaxHandler ContentHandler
        {
            get { return mContentHandler; }
            set { mContentHandler = value; }
        }
    }
}
