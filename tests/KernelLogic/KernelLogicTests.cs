/*
 * Exercises the kernel logic's persistence service on files in a temporary folder, as well as its
 * security service, zip compressor and topic navigation. Containers are created with a named file
 * context, given sections, saved, closed and opened again by calling CreateContainer with the same
 * name. Protected containers need SetCryptoInfo before saving or loading. Each test gets a fresh
 * root work item and folder, because xUnit makes a new instance per test and Dispose deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Client.Tests.LocalAdapter;
using Intuit.Dalvevik.Map.SerializationEx;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Logic;
using Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Logic.Persistence;
using Intuit.Dalvevik.Wte.Kernel.Logic.Persistence.Compressor;
using Intuit.Dalvevik.Wte.Kernel.Logic.Persistence.Container;
using Intuit.Dalvevik.Wte.Kernel.Persistence;
using Intuit.Dalvevik.Wte.Kernel.Persistence.Data;
using Intuit.Dalvevik.Wte.Kernel.Security;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Xunit;

namespace Client.Tests.KernelLogic
{
    public class KernelLogicTests : IDisposable
    {
        /// <summary>
        /// The only policy name the loaded module offers, as the first test asserts.
        /// </summary>
        private const string Policy = "BinaryFilePersistencePolicy";
        /// <summary>
        /// Key and IV are fixed 16-byte arrays; swapping them gives wrong crypto info, which the
        /// tests use to make decryption fail.
        /// </summary>
        private static readonly byte[] Key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
        private static readonly byte[] IV = Enumerable.Range(20, 16).Select(i => (byte)i).ToArray();

        /// <summary>
        /// A new root for each test instance keeps the open containers of one test away from
        /// another.
        /// </summary>
        private readonly WorkItem myRoot = ModuleTestApp.Load(typeof(PersistenceService).Assembly);
        private readonly string myFolder = Path.Combine(Path.GetTempPath(), "kernel-logic-" + Guid.NewGuid().ToString("N"));

        public KernelLogicTests()
        {
            Directory.CreateDirectory(myFolder);
        }

        public void Dispose()
        {
            Directory.Delete(myFolder, true);
        }

        private ContainerContext Context(string name, ContainerContext.DataProtection protection)
        {
            // A Named status with a full path under the test folder lets Save and CreateContainer
            // work on that file without SaveAs.
            return new ContainerContext { Name = Path.Combine(myFolder, name), Policy = Policy, CurrentStatus = ContainerContext.Status.Named, ProtectionStatus = protection };
        }

        private static FilePersistableSection<string> Section(string text)
        {
            // Each section holds one string serialized by GenericBinaryFormatter; Section(null)
            // makes an empty target for LoadSection.
            return new FilePersistableSection<string>(text, new GenericBinaryFormatter());
        }

        /// <summary>Saves a protected container with one section and opens it again; gives the opened container's key.</summary>
        private string SaveAndOpenProtected(IPersistenceService persistence, string name)
        {
            string saved = persistence.CreateContainer(Context(name, ContainerContext.DataProtection.Protected));
            persistence.SetCryptoInfo(saved, new CryptoContext(Key, IV));
            persistence.AddSection(saved, Section("secret"), new SectionContext { Name = "interview" });
            persistence.Save(saved);
            persistence.Close(saved);
            // Creating a container under a name whose file exists opens that file, so the returned
            // key refers to the saved container, whose sections are not loaded yet.
            return persistence.CreateContainer(Context(name, ContainerContext.DataProtection.Protected));
        }

        [Fact]
        public void ProtectedContainerIsSavedEncryptedAndLoadedBackAndItsNameIsKept()
        {
            IPersistenceService persistence = myRoot.Services.Get<IPersistenceService>();
            string opened = SaveAndOpenProtected(persistence, "return.tax");
            string sectionKey = persistence.FindSections(opened, new SectionContext { Name = "interview" }, SectionContext.SearchCriteria.Name).Single();
            FilePersistableSection<string> loaded = Section(null);
            // The crypto info is swapped first, so loading fails with CryptographicException; once
            // the right info is set, the same section loads.
            persistence.SetCryptoInfo(opened, new CryptoContext(IV, Key));
            Assert.Throws<CryptographicException>(() => persistence.LoadSection(opened, sectionKey, loaded));
            persistence.SetCryptoInfo(opened, new CryptoContext(Key, IV));
            persistence.LoadSection(opened, sectionKey, loaded);

            Assert.Equal(new string[] { Policy }, persistence.PolicyNames);
            Assert.Equal("secret", loaded.SerializableObject);
            // GetLoadedSection returns the very object the section was loaded into.
            Assert.Same(loaded, persistence.GetLoadedSection(opened, sectionKey));
            // A second container with the name of one still open is refused, whatever its
            // protection.
            Assert.Throws<DuplicatePersistanceContainerException>(() => persistence.CreateContainer(Context("return.tax", ContainerContext.DataProtection.Unprotected)));
        }

        [Fact]
        public void UnnamedContainerIsSavedUnderANameWithItsSectionKeys()
        {
            IPersistenceService persistence = myRoot.Services.Get<IPersistenceService>();
            string unnamed = persistence.CreateContainer(new ContainerContext { Policy = Policy });
            string sectionKey = persistence.AddSection(unnamed, Section("draft"), new SectionContext { Name = "forms" });
            // Save needs a name, so an unnamed container can only be written with SaveAs.
            Assert.Throws<PersistenceOperationException>(() => persistence.Save(unnamed));

            persistence.SaveAs(unnamed, Context("copy.tax", ContainerContext.DataProtection.Unprotected));
            persistence.Close(unnamed);
            string opened = persistence.CreateContainer(Context("copy.tax", ContainerContext.DataProtection.Unprotected));
            FilePersistableSection<string> loaded = Section(null);
            // The section key from before SaveAs still finds the section in the reopened file, so
            // keys are saved with the container.
            persistence.LoadSection(opened, sectionKey, loaded);

            Assert.Equal("draft", loaded.SerializableObject);
            Assert.Equal("forms", persistence.GetSectionContext(opened, sectionKey).Name);
        }

        [Fact]
        public void DeepCopyOfAnOpenedContainerCopiesSectionsNotLoadedYet()
        {
            IPersistenceService persistence = myRoot.Services.Get<IPersistenceService>();
            string opened = SaveAndOpenProtected(persistence, "source.tax");
            persistence.SetCryptoInfo(opened, new CryptoContext(Key, IV));
            string sectionKey = persistence.GetSectionKeys(opened).Single();

            // The section was never loaded in the source, so the copy has to take it from the
            // source file.
            string copy = persistence.DeepCopy(opened, Context("copy.tax", ContainerContext.DataProtection.Protected));
            persistence.Close(copy);
            string reopened = persistence.CreateContainer(Context("copy.tax", ContainerContext.DataProtection.Protected));
            persistence.SetCryptoInfo(reopened, new CryptoContext(Key, IV));
            FilePersistableSection<string> loaded = Section(null);
            persistence.LoadSection(reopened, sectionKey, loaded);

            Assert.Equal("secret", loaded.SerializableObject);
            // Copying does not load the section into the source container.
            Assert.Null(persistence.GetLoadedSection(opened, sectionKey));
        }

        [Fact]
        public void ContainerEventsComeInOrderAndAnUnknownPolicyIsRefusedFirst()
        {
            IPersistenceService persistence = myRoot.Services.Get<IPersistenceService>();
            List<string> events = new List<string>();
            persistence.Creating += (s, e) => events.Add("creating");
            persistence.Created += (s, e) => events.Add("created");
            persistence.Saving += (s, e) => events.Add("saving");
            persistence.Saved += (s, e) => events.Add("saved " + e.Context.CurrentStatus);
            persistence.Closing += (s, e) => events.Add("closing");
            persistence.Closed += (s, e) => events.Add("closed");

            // An unknown policy is refused with KeyNotFoundException before any event fires, so
            // the list below starts with the valid container's creating.
            Assert.Throws<KeyNotFoundException>(() => persistence.CreateContainer(new ContainerContext { Policy = "Database" }));
            string key = persistence.CreateContainer(Context("events.tax", ContainerContext.DataProtection.Unprotected));
            persistence.AddSection(key, Section("x"), new SectionContext());
            persistence.Save(key);
            persistence.Close(key);

            // Saved reports the container's status as Named after the save.
            Assert.Equal(new string[] { "creating", "created", "saving", "saved Named", "closing", "closed" }, events);
            // After Close, the container's key is gone from ContainerKeys.
            Assert.Empty(persistence.ContainerKeys);
        }

        [Fact]
        public void EncryptedDataDecryptsOnlyWithTheSameKey()
        {
            SecurityService security = new SecurityService();
            byte[] plain = Encoding.UTF8.GetBytes("Adjusted gross income: 52,310");

            // Encrypt reads the whole stream and returns the encrypted bytes.
            byte[] encrypted = security.Encrypt(new MemoryStream(plain), new CryptoContext(Key, IV));

            Assert.NotEqual(plain, encrypted);
            Assert.Equal(plain, security.Decrypt(encrypted, new CryptoContext(Key, IV)));
            // With key and IV swapped, Decrypt throws rather than returning other bytes.
            Assert.Throws<CryptographicException>(() => security.Decrypt(encrypted, new CryptoContext(IV, Key)));
        }

        [Fact]
        public void PackedFilesUnpackWithTheirBytes()
        {
            SharpZipCompressor compressor = new SharpZipCompressor();
            string first = Path.Combine(myFolder, "a.bin");
            string second = Path.Combine(myFolder, "b.txt");
            // At i = 251 the value wraps to 0, so the 5000 bytes repeat 0 to 250 in turn.
            File.WriteAllBytes(first, Enumerable.Range(0, 5000).Select(i => (byte)(i % 251)).ToArray());
            File.WriteAllText(second, "second");
            string zip = Path.Combine(myFolder, "pack.zip");
            string target = Path.Combine(myFolder, "out");

            compressor.Pack(new string[] { first, second }, zip, 1);
            IList<string> unpacked = compressor.Unpack(zip, target);

            // Entries are unpacked under the target folder by file name alone, in packing order.
            Assert.Equal(new string[] { Path.Combine(target, "a.bin"), Path.Combine(target, "b.txt") }, unpacked);
            Assert.Equal(File.ReadAllBytes(first), File.ReadAllBytes(unpacked[0]));
            // Unpack with an entry name extracts only that entry and tells whether the zip
            // contained it.
            Assert.True(compressor.Unpack(zip, Path.Combine(myFolder, "one"), "b.txt"));
            Assert.False(compressor.Unpack(zip, Path.Combine(myFolder, "none"), "c.txt"));
            Assert.Equal("second", File.ReadAllText(Path.Combine(myFolder, "one", "b.txt")));
        }
    }

    /// <summary>Creates a window handle, so it runs alone, after the tests that run in parallel.</summary>
    [CollectionDefinition("Windows", DisableParallelization = true)]
    public class WindowsCollection
    {
    }

    [Collection("Windows")]
    public class TopicNavigationTests
    {
        [Fact]
        public void TreeNavigatorShowsTheTopicsAndReportsTheChosenOne()
        {
            // The navigator is created through the type catalog for the forms work item and added
            // to it; the presenter added next reports the choices through TopicSelected.
            WorkItem root = ModuleTestApp.Load(typeof(TreeTopicNavigator).Assembly);
            WorkItem forms = root.WorkItems.AddNew<WorkItem>();
            TreeTopicNavigator navigator = root.Services.Get<ITypeCatalogService>().CreateSingleType<TreeTopicNavigator>(forms);
            forms.Items.Add(navigator);
            TopicNavigationPresenter presenter = forms.Items.AddNew<TopicNavigationPresenter>();
            List<string> chosen = new List<string>();
            presenter.TopicSelected += (s, e) => chosen.Add(e.NewTopic);

            // CreateControl builds the tree's handle and nodes without a visible form, which is
            // why the class runs alone in the Windows collection.
            navigator.CreateControl();
            // Emphasizing a topic counts as choosing it: the presenter raises TopicSelected once,
            // with the same name.
            navigator.EmphasizeTopic("TNformlist");

            Assert.Equal(new string[] { "TNformlist" }, chosen);
        }
    }
}
