/*
 * These tests cover reading, missing entries and storing in the configuration manager singleton.
 * Modules such as "WinForms" and "LocalAdapter" must already exist for them to pass. Missing
 * modules and entries are expected to throw SpcfConfigEntryMissingException rather than return a
 * default. Because Instance is shared, the entries and modules stored here stay visible to later
 * code in the same process.
 */
using System.Xml;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Jalrato.Foundations.Primary.Config;
using Xunit;

namespace Client.Tests.Primary
{
    public class SpcfConfigurationTests
    {
        [Fact]
        public void ModuleFromFile_ReturnsItsEntries()
        {
            ISpcfConfiguration winForms = SpcfConfigurationManager.Instance.GetConfiguration("WinForms");

            // The result is ignored; the test only needs the entry to exist and read as an integer
            // without throwing.
            winForms.GetInteger("ValidationMessageDisplaySeconds");
            XmlDocument styleSheet = new XmlDocument();
            // This entry holds XML text whose root element is StyleSheetFileName.
            styleSheet.LoadXml(winForms.GetString("StyleSheet"));
            Assert.NotNull(styleSheet.SelectSingleNode("/StyleSheetFileName"));
        }

        [Fact]
        public void MissingModuleOrEntry_Throws()
        {
            SpcfConfigurationManager manager = SpcfConfigurationManager.Instance;
            Assert.False(manager.HasModuleId("NoSuchModule"));
            Assert.Throws<SpcfConfigEntryMissingException>(() => manager.GetConfiguration("NoSuchModule"));
            Assert.Throws<SpcfConfigEntryMissingException>(() => manager.GetConfiguration("WinForms").GetString("NoSuchEntry"));
        }

        [Fact]
        public void StoredEntries_AreReadBack_CopiesStayApart()
        {
            SpcfConfigurationManager manager = SpcfConfigurationManager.Instance;
            manager.GetConfiguration("LocalAdapter").SetString("Test.Entry", "stored");
            // Copy gives a separate configuration, so changing it leaves the stored entry as it
            // was.
            ISpcfConfiguration copy = manager.GetConfiguration("LocalAdapter").Copy;
            copy.SetString("Test.Entry", "changed in copy");
            Assert.Equal("stored", manager.GetConfiguration("LocalAdapter").GetString("Test.Entry"));

            SpcfInMemoryConfiguration module = new SpcfInMemoryConfiguration();
            module.SetEntry("Count", "3");
            manager.StoreConfiguration("Test.Module", module);
            Assert.Equal(3, manager.GetConfiguration("Test.Module").GetInteger("Count"));
            CateConfiguration.Instance.SaveConfiguration("Test.Cate", module);
            // Saving through CateConfiguration puts the same object, not a copy, under that module
            // id in the manager.
            Assert.Same(module, manager.GetConfiguration("Test.Cate"));
        }
    }
}
