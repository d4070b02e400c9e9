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
            ContextKey sameKey = new ContextKey(generated.Key);
            Dictionary<ContextKey, string> sessions = new Dictionary<ContextKey, string>();
            sessions.Add(generated, "session");

            Assert.True(generated == sameKey);
            Assert.Equal("session", sessions[sameKey]);
            Assert.Equal(generated.Key, (string)sameKey);
            Assert.True(generated != ContextKey.GenerateKey());
            Assert.False(generated == null);
        }

        [Fact]
        public void ValueContextsAreEqualOnTheirValueAddressAlone()
        {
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

            first.Accept(visitor);
            Assert.Equal("Hello world", visitor.Text);
            second.Accept(visitor);
            Assert.Equal("Other", visitor.Text);
        }
    }
}
