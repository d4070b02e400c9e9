using System;
using System.Collections.Generic;
using System.IO;
using Intuit.Dalvevik.Wte.Kernel.Persistence.Data;
using Intuit.Dalvevik.Wte.Kernel.Security;

namespace Intuit.Dalvevik.Wte.Kernel.Persistence
{
    /// <summary>
    /// Something that writes itself into a section of a container and reads itself back.
    /// </summary>
    public interface IPersistableSection
    {
        void Serialize(Stream oStream, SectionContext section);

        void Deserialize(Stream iStream, SectionContext section);

        /// <summary>
        /// Whether there are changes not yet serialized.
        /// </summary>
        bool Dirty { get; }
    }

    /// <summary>
    /// A store of sections, made by a persistence policy.
    /// </summary>
    public interface IPersistenceContainer
    {
        string Name { get; }

        /// <summary>
        /// Name of the policy that made the container.
        /// </summary>
        string Policy { get; }

        ContainerContext Context { get; set; }

        /// <summary>
        /// How protected sections are encrypted.
        /// </summary>
        CryptoContext CryptoInfo { get; set; }

        bool Dirty { get; }

        IList<string> SectionKeys { get; }

        /// <summary>
        /// The loaded object of a section.
        /// </summary>
        IPersistableSection this[string sectionKey] { get; set; }

        /// <summary>
        /// Adds a section and gives its key.
        /// </summary>
        string AddSection(IPersistableSection obj, SectionContext context);

        SectionContext GetSectionContext(string sectionKey);

        SectionContext CloneSectionContext(string sectionKey);

        /// <summary>
        /// The stored data of a section, as a seekable stream.
        /// </summary>
        Stream LoadSection(string sectionKey);

        void SaveSection(string sectionKey, Stream data);

        void RemoveSection(string sectionKey);

        /// <summary>
        /// Writes the sections handed to SaveSection.
        /// </summary>
        void Save();

        void Delete();

        /// <summary>
        /// Copies the sections into the new container; sets it to null when that fails.
        /// </summary>
        void SaveAs(ContainerContext newContext, ref IPersistenceContainer newContainer);

        IList<string> Find(SectionContext desiredValue, SectionContext.SearchCriteria criteria);

        IList<string> Find(SectionContext desiredValue, IComparer<SectionContext> comparer);
    }

    /// <summary>
    /// Makes containers of one kind.
    /// </summary>
    public interface IPersistencePolicy
    {
        string Name { get; }

        IPersistenceContainer CreateNewContainer(ContainerContext context);
    }

    /// <summary>
    /// Keeps the open containers under keys and loads and saves their sections.
    /// </summary>
    public interface IPersistenceService
    {
        event EventHandler<PersistenceEventArgs> Creating;

        event EventHandler<PersistenceEventArgs> Created;

        event EventHandler<PersistenceEventArgs> Saving;

        event EventHandler<PersistenceEventArgs> Saved;

        event EventHandler<PersistenceEventArgs> Closing;

        event EventHandler<PersistenceEventArgs> Closed;

        IList<string> ContainerKeys { get; }

        IList<string> UnnamedContainerKeys { get; }

        IList<string> PolicyNames { get; }

        /// <summary>
        /// Creates a container and gives its key.
        /// </summary>
        string CreateContainer(ContainerContext containerContext);

        string AddSection(string containerKey, IPersistableSection obj, SectionContext context);

        IPersistableSection GetLoadedSection(string containerKey, string sectionKey);

        SectionContext CloneSectionContext(string containerKey, string sectionKey);

        SectionContext GetSectionContext(string containerKey, string sectionKey);

        IList<string> GetSectionKeys(string containerKey);

        void LoadSection(string containerKey, string sectionKey, IPersistableSection persistableSection);

        void RemoveSection(string containerKey, string sectionKey);

        PersistenceOperationResult Save(string containerKey);

        PersistenceOperationResult SaveAs(string containerKey, ContainerContext newContainerContext);

        string DeepCopy(string containerKey, ContainerContext newContainerContext);

        PersistenceOperationResult Close(string containerKey);

        void Delete(string containerKey);

        void Detatch(string containerKey);

        IPersistencePolicy GetPolicy(string policyName);

        IList<string> Find(ContainerContext desiredValue, ContainerContext.SearchCriteria criteria);

        IList<string> Find(ContainerContext desiredValue, IComparer<ContainerContext> comparer);

        IList<string> FindSections(string containerKey, SectionContext desiredValue, IComparer<SectionContext> comparer);

        IList<string> FindSections(string containerKey, SectionContext desiredValue, SectionContext.SearchCriteria searchCriteria);

        ContainerContext GetContext(string containerKey);

        CryptoContext GetCryptoInfo(string containerKey);

        void SetCryptoInfo(string containerKey, CryptoContext cryptoInfo);

        ContainerContext Clone(string containerKey);

        void SetContext(string containerKey, ContainerContext newContext);

        bool ContainerDirty(string containerKey);
    }
}
