/*
 * Feeds XML strings to the reader with a handler that records each callback as text. It checks
 * callback order, namespace and attribute reporting, and entity and CDATA handling. It also checks
 * that parse errors and handler exceptions arrive wrapped in SpcfInvalidXmlException.
 */
using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Primary.Xml;
using Xunit;

namespace Client.Tests.Primary
{
    public class SpcfXmlReaderTests
    {
        private class RecordingHandler : SpcfSaxHandler
        {
            public readonly List<string> Events = new List<string>();
            /// <summary>
            /// When set, ElementValue throws this instead of recording, so the test can see how the
            /// reader wraps handler exceptions.
            /// </summary>
            public Exception ToThrow;

            public override void StartDocument() { Events.Add("StartDocument"); }
            public override void EndDocument() { Events.Add("EndDocument"); }
            public override void EndElement(string uri, string name, string qName) { Events.Add("End " + name); }
            public override void ElementValue(string val)
            {
                if (ToThrow != null) throw ToThrow;
                Events.Add("Value [" + val + "]");
            }
            public override void StartElement(string uri, string name, string qName, SpcfList<SpcfXmlAttribute> attributes)
            {
                // The URI, local name and qualified name are joined with spaces, so an element
                // with no namespace shows two spaces after "Start".
                string text = "Start " + uri + " " + name + " " + qName;
                var iterator = attributes.Iterator;
                while (iterator.HasNext())
                {
                    SpcfXmlAttribute attribute = iterator.Next();
                    text += " " + attribute.Name + "=" + attribute.Value;
                }
                Events.Add(text);
            }
        }

        private static void Parse(string document, SpcfSaxHandler handler)
        {
            SpcfXmlReaderSettings settings = new SpcfXmlReaderSettings();
            settings.ContentHandler = handler;
            // The handler reaches the reader through the settings object, and the string reader
            // supplies the whole document.
            SpcfXmlReader.CreateInstance(settings).Parse(new SpcfStringReader(document));
        }

        [Fact]
        public void Parse_GivesCallbacksInDocumentOrder()
        {
            RecordingHandler handler = new RecordingHandler();
            Parse("<f:Flow xmlns:f='urn:flow' id='1'>\n  <ShortName> a <Value-Of ref='x'/>b&amp;c</ShortName>\n  <![CDATA[<d>]]></f:Flow>", handler);

            // Whitespace-only text between elements gives no Value event, and text on either side
            // of a child element comes as separate values. The &amp; entity is decoded to &, and
            // CDATA content is passed as plain text.
            Assert.Equal(new[] {
                "StartDocument",
                "Start urn:flow Flow f:Flow id=1",
                "Start  ShortName ShortName",
                "Value [ a ]",
                "Start  Value-Of Value-Of ref=x",
                "End Value-Of",
                "Value [b&c]",
                "End ShortName",
                "Value [<d>]",
                "End Flow",
                "EndDocument" }, handler.Events);
        }

        [Fact]
        public void Parse_WrapsSyntaxErrorsAndHandlerExceptions()
        {
            SpcfInvalidXmlException malformed = Assert.Throws<SpcfInvalidXmlException>(
                () => Parse("<Flow><Node></Flow>", new RecordingHandler()));
            // A mismatched end tag is reported with the underlying System.Xml exception as its
            // innermost cause.
            Assert.IsAssignableFrom<System.Xml.XmlException>(malformed.InnerMostCause);

            RecordingHandler throwing = new RecordingHandler();
            throwing.ToThrow = new InvalidOperationException("from handler");
            SpcfInvalidXmlException wrapped = Assert.Throws<SpcfInvalidXmlException>(
                () => Parse("<Flow>text</Flow>", throwing));
            // The handler's own exception object, not a copy, is the innermost cause.
            Assert.Same(throwing.ToThrow, wrapped.InnerMostCause);
        }
    }
}
