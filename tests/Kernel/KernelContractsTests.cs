/*
 * Checks the value rules of small kernel types: how ContextKey compares, hashes and converts, how
 * ValueContext compares, and what the plain-text and HTML node visitors produce from a node tree.
 */
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Xunit;

namespace Client.Tests.Kernel
{
    public class KernelContractsTests
    {
        [Fact]
        public void ContextKeysWithTheSameKeyAreEqualAndFindTheSameEntry()
        {
            ContextKey generated = ContextKey.GenerateKey();
            // A key built from the same string equals the generated one and must hash alike, or
            // the dictionary lookup below would miss its entry.
            ContextKey sameKey = new ContextKey(generated.Key);
            Dictionary<ContextKey, string> sessions = new Dictionary<ContextKey, string>();
            sessions.Add(generated, "session");

            Assert.True(generated == sameKey);
            Assert.Equal("session", sessions[sameKey]);
            // Converting a key to string gives back its Key.
            Assert.Equal(generated.Key, (string)sameKey);
            Assert.True(generated != ContextKey.GenerateKey());
            // Comparing a key with null gives false instead of throwing.
            Assert.False(generated == null);
        }

        [Fact]
        public void ValueContextsAreEqualOnTheirValueAddressAlone()
        {
            // OptionAddress does not count: an equal ValueAddress is enough, and a different one
            // makes the contexts unequal even with the same OptionAddress.
            ValueContext kept = new ValueContext { ValueAddress = "c1", OptionAddress = "o2" };

            Assert.Equal(kept, new ValueContext { ValueAddress = "c1" });
            Assert.NotEqual(kept, new ValueContext { ValueAddress = "c2", OptionAddress = "o2" });
        }

        [Fact]
        public void PlainTextVisitorGivesTheTextOfEachWalkInOrder()
        {
            CavStyledNode first = new CavStyledNode();
            CavHyperNode link = new CavHyperNode();
            link.ChildNodes = new CavNode[] { new CavTextNode { Text = "world" } };
            first.ChildNodes = new CavNode[] { new CavTextNode { Text = "Hello " }, link };
            CavParagraphNode second = new CavParagraphNode();
            second.ChildNodes = new CavNode[] { new CavTextNode { Text = "Other" } };
            PlainTextNodeVisitor visitor = new PlainTextNodeVisitor();

            // The visitor walks nested nodes depth first, so the link's text follows Hello; a
            // second walk replaces Text rather than adding to it.
            first.Accept(visitor);
            Assert.Equal("Hello world", visitor.Text);
            second.Accept(visitor);
            Assert.Equal("Other", visitor.Text);
        }

        [Fact]
        public void HtmlVisitorNestsTheTagsOfStyleAndLink()
        {
            CavFontProperties font = new CavFontProperties();
            font.Category = CavStyleCategoryType.Font;
            font.FontAttributeValues = new CavFontAttributeValuePair[]
            {
                new CavFontAttributeValuePair { Attribute = CavFontAttribute.Face, Value = "Verdana,Arial" },
                new CavFontAttributeValuePair { Attribute = CavFontAttribute.Style, Value = "Italic" },
                new CavFontAttributeValuePair { Attribute = CavFontAttribute.Weight, Value = "bold" }
            };
            CavHyperNode link = new CavHyperNode { Destination = "help:1", HasStyle = true };
            link.Style = new CavStyle { HasCategories = true, CategoryList = new CavStyleCategory[] { font } };
            link.ChildNodes = new CavNode[] { new CavTextNode { Text = "Help" } };
            HtmlCavNodeVisitor visitor = new HtmlCavNodeVisitor();

            // From the comma list of faces only the first, Verdana, is written; Italic gives i and
            // bold gives b, nested inside font, inside the link's a tag.
            link.Accept(visitor);

            Assert.Equal("<a href=\"help:1\"><font face=\"Verdana\" ><i><b>Help</b></i></font></a>", visitor.HtmlStyledText);
        }
    }
}
