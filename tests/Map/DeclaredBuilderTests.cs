/*
 * Stores an XML object list in an in-memory configuration module, then asks the builder to create
 * each declared type. An unknown type yields a null slot and an unknown entry yields a null list.
 */
using System.Collections.Generic;
using System.Text;
using Intuit.Dalvevik.Map.Factory;
using Intuit.Jalrato.Foundations.Primary.Config;
using Xunit;

namespace Client.Tests.Map
{
    public class DeclaredBuilderTests
    {
        [Fact]
        public void ObjectsFromConfig_BuildsTheDeclaredObjects()
        {
            SpcfInMemoryConfiguration module = new SpcfInMemoryConfiguration();
            module.SetEntry("Builder.Objects",
                "<Objects><Object type='System.Text.StringBuilder' /><Object type='No.Such.Type' /></Objects>");
            // Registering the module under this name is what lets ObjectsFromConfig find it by the
            // same name.
            SpcfConfigurationManager.Instance.StoreConfiguration("Test.DeclaredBuilder", module);

            IList<object> objects = DeclaredBuilder.ObjectsFromConfig("Test.DeclaredBuilder", "Builder.Objects");

            Assert.Equal(2, objects.Count);
            Assert.IsType<StringBuilder>(objects[0]);
            Assert.Null(objects[1]);
            Assert.Null(DeclaredBuilder.ObjectsFromConfig("Test.DeclaredBuilder", "NoSuchEntry"));
        }
    }
}
