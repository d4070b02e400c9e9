using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// Receives the content of a document from SpcfXmlReader.Parse, in document order. An
    /// exception thrown here stops the parse and comes out of Parse wrapped in
    /// SpcfInvalidXmlException.
    /// </summary>
    public abstract class SpcfSaxHandler
    {
        public virtual void StartDocument()
        {
        }

        public virtual void EndDocument()
        {
        }

        /// <param name="uri">Namespace of the element</param>
        /// <param name="name">Local name of the element</param>
        /// <param name="qName">Qualified name of the element</param>
        /// <param name="attributes">The element's attributes, possibly empty</param>
        public virtual void StartElement(string uri, string name, string qName, SpcfList<SpcfXmlAttribute> attributes)
        {
        }

        public virtual void EndElement(string uri, string name, string qName)
        {
        }

        /// <summary>
        /// Called once for each run of text, untrimmed; runs of whitespace only between
        /// elements are not passed on.
        /// </summary>
        public virtual void ElementValue(string val)
        {
        }
    }
}
