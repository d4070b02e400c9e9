/*
 * Parses a document from an SpcfReader with System.Xml's XmlReader and replays it as calls on the
 * content handler taken from the settings. The calls come in this order: StartDocument, then
 * StartElement, EndElement and ElementValue in document order, then EndDocument. ReaderAdapter
 * presents the SpcfReader to XmlReader as a TextReader. ResolverAdapter is installed only when the
 * settings carry a resolver, and it fetches external DTDs and entities through that resolver. Any
 * exception raised during the parse, including one from the handler, reaches the caller wrapped in
 * SpcfInvalidXmlException.
 */
using System;
using System.IO;
using System.Xml;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// Reads a document and passes its content to the settings' content handler, SAX style,
    /// over the System.Xml reader.
    /// </summary>
    public class SpcfXmlReader
    {
        /// <summary>
        /// This is the NamespaceURI that XmlReader reports for xmlns and xmlns:prefix attributes.
        /// </summary>
        private const string XmlNamespaceDeclarations = "http://www.w3.org/2000/xmlns/";

        private readonly SpcfXmlReaderSettings mSettings;

        private SpcfXmlReader(SpcfXmlReaderSettings settings)
        {
            mSettings = settings;
        }

        public static SpcfXmlReader CreateInstance(SpcfXmlReaderSettings settings)
        {
            return new SpcfXmlReader(settings);
        }

        /// <summary>
        /// Parses the whole document. A malformed document, or an exception from the handler,
        /// comes out as SpcfInvalidXmlException.
        /// </summary>
        public void Parse(SpcfReader input)
        {
            SpcfSaxHandler handler = mSettings.ContentHandler;
            XmlReaderSettings settings = new XmlReaderSettings();
            // Whitespace-only runs between elements are not content.
            settings.IgnoreWhitespace = true;
            // DTDs are parsed so that entities declared in the document can be expanded; with
            // XmlReaderSettings' default, Prohibit, any DOCTYPE would make the parse fail.
            settings.DtdProcessing = DtdProcessing.Parse;
            // With no resolver in the settings, XmlResolver stays null and external DTDs and
            // entities are not fetched at all.
            settings.XmlResolver = mSettings.XmlResolver == null ? null : new ResolverAdapter(mSettings.XmlResolver);
            try
            {
                // StartDocument runs inside the try, so a handler that throws here is wrapped as
                // well. EndDocument is reached only after the reader has read to the end without
                // error.
                handler.StartDocument();
                using (XmlReader reader = XmlReader.Create(new ReaderAdapter(input), settings))
                {
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                string uri = reader.NamespaceURI;
                                string name = reader.LocalName;
                                string qName = reader.Name;
                                // IsEmptyElement has to be read before the attribute loop, because
                                // once the reader sits on an attribute it describes that node
                                // instead of the element.
                                bool isEmpty = reader.IsEmptyElement;
                                SpcfList<SpcfXmlAttribute> attributes = SpcfFactory.Instance.CreateArrayList<SpcfXmlAttribute>();
                                while (reader.MoveToNextAttribute())
                                {
                                    // Namespace declarations are not attributes of the element.
                                    if (reader.NamespaceURI != XmlNamespaceDeclarations)
                                    {
                                        // Only the local name and value are kept, so a:x and b:x
                                        // on the same element both come out named "x".
                                        attributes.Add(new SpcfXmlAttribute(reader.LocalName, reader.Value));
                                    }
                                }
                                handler.StartElement(uri, name, qName, attributes);
                                // A self-closing element such as <a/> yields no EndElement node,
                                // so its close is reported here; this keeps every StartElement
                                // matched by exactly one EndElement.
                                if (isEmpty)
                                {
                                    handler.EndElement(uri, name, qName);
                                }
                                break;
                            case XmlNodeType.EndElement:
                                handler.EndElement(reader.NamespaceURI, reader.LocalName, reader.Name);
                                break;
                            // Text, CDATA sections and significant whitespace each reach the
                            // handler as a separate ElementValue call. Comments and processing
                            // instructions fall through the switch and are dropped.
                            case XmlNodeType.Text:
                            case XmlNodeType.CDATA:
                            case XmlNodeType.SignificantWhitespace:
                                handler.ElementValue(reader.Value);
                                break;
                        }
                    }
                }
                handler.EndDocument();
            }
            catch (Exception e)
            {
                // The original message is kept and the cause stays as the inner exception.
                throw new SpcfInvalidXmlException(e.Message, e);
            }
        }

        /// <summary>
        /// Lets the System.Xml reader read the characters of an SpcfReader.
        /// </summary>
        private class ReaderAdapter : TextReader
        {
            private readonly SpcfReader mInput;

            public ReaderAdapter(SpcfReader input)
            {
                mInput = input;
            }

            public override int Read(char[] buffer, int index, int count)
            {
                // SpcfReader reports the end with -1, TextReader with 0.
                return Math.Max(mInput.Read(buffer, index, count), 0);
            }
        }

        /// <summary>
        /// Asks the ISpcfXmlResolver for external entities and DTDs; a null answer stands for
        /// empty content.
        /// </summary>
        private class ResolverAdapter : XmlResolver
        {
            private readonly ISpcfXmlResolver mResolver;

            public ResolverAdapter(ISpcfXmlResolver resolver)
            {
                mResolver = resolver;
            }

            public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
            {
                // The entity is copied whole into memory, so its source stream can be closed
                // before XmlReader reads it. The position is rewound to 0 so that reading starts
                // at the first byte.
                MemoryStream content = new MemoryStream();
                // The public id is passed as null; only the absolute URI, as text, identifies the
                // entity.
                SpcfStream entity = mResolver.ResolveEntity(null, absoluteUri.ToString());
                if (entity != null)
                {
                    byte[] buffer = new byte[4096];
                    int count;
                    while ((count = entity.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        content.Write(buffer, 0, count);
                    }
                    entity.Close();
                    content.Position = 0;
                }
                return content;
            }

            /// <summary>
            /// Credentials are accepted and discarded; they never reach the ISpcfXmlResolver.
            /// </summary>
            public override System.Net.ICredentials Credentials
            {
                set { }
            }
        }
    }
}
