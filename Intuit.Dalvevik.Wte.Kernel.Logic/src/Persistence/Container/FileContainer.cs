using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Map.SerializationEx;
using Intuit.Dalvevik.Wte.Kernel.Logic.Persistence.Compressor;
using Intuit.Dalvevik.Wte.Kernel.Persistence;
using Intuit.Dalvevik.Wte.Kernel.Persistence.Data;
using Intuit.Dalvevik.Wte.Kernel.Security;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.Persistence.Container
{
    /// <summary>
    /// A container kept in one zip file whose path is the container's name. The file holds the
    /// section list (keys and contexts, written with the policy's formatter) and one entry per
    /// section with the bytes last handed to SaveSection (already encrypted by the caller when
    /// the container is protected). A container whose file exists is read back when it is made;
    /// between saves the section bytes are kept in memory.
    /// </summary>
    public class FileContainer : IPersistenceContainer, IDisposable
    {
        #region Fields

        /// <summary>
        /// Entry of the section list; section entries are named by their keys, which are never
        /// this name.
        /// </summary>
        private const string SectionListEntryName = "sections";

        private ContainerContext myContext;
        private IGenericFormatter myFormatter;
        private CryptoContext myCryptoInfo;
        private ICompressor myCompressor = new SharpZipCompressor();
        private ISecurityService mySecurityService = new SecurityService();
        private List<string> mySectionKeys = new List<string>();
        private Dictionary<string, SectionContext> mySectionContexts = new Dictionary<string, SectionContext>();
        private Dictionary<string, IPersistableSection> mySections = new Dictionary<string, IPersistableSection>();
        private Dictionary<string, byte[]> mySectionData = new Dictionary<string, byte[]>();
        private bool myDirty;

        #endregion

        #region Constructors

        public FileContainer(ContainerContext context, IGenericFormatter formatter)
        {
            if (null == context)
            {
                throw new ArgumentNullException("context");
            }
            myContext = context;
            myFormatter = formatter;

            if (!string.IsNullOrEmpty(Name) && File.Exists(Name))
            {
                Open();
            }
        }

        #endregion

        #region IPersistenceContainer Members

        public string Name
        {
            get { return myContext.Name; }
        }

        public string Policy
        {
            get { return myContext.Policy; }
        }

        public ContainerContext Context
        {
            get { return myContext; }
            set { myContext = value; }
        }

        public CryptoContext CryptoInfo
        {
            get { return myCryptoInfo; }
            set { myCryptoInfo = value; }
        }

        /// <summary>
        /// True after a change not yet saved, or while a loaded section reports changes.
        /// </summary>
        public bool Dirty
        {
            get
            {
                foreach (IPersistableSection section in mySections.Values)
                {
                    if (null != section && section.Dirty)
                    {
                        return true;
                    }
                }
                return myDirty;
            }
        }

        public IList<string> SectionKeys
        {
            get { return new List<string>(mySectionKeys); }
        }

        /// <summary>
        /// The loaded object of a section; null for a section read from the file and not loaded
        /// yet. An unknown key throws KeyNotFoundException.
        /// </summary>
        public IPersistableSection this[string sectionKey]
        {
            get
            {
                CheckSection(sectionKey);
                IPersistableSection section;
                mySections.TryGetValue(sectionKey, out section);
                return section;
            }
            set
            {
                CheckSection(sectionKey);
                mySections[sectionKey] = value;
                MarkDirty();
            }
        }

        public string AddSection(IPersistableSection obj, SectionContext context)
        {
            string sectionKey = Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data.ContextKey.GenerateKey();
            mySectionKeys.Add(sectionKey);
            mySectionContexts.Add(sectionKey, context);
            mySections.Add(sectionKey, obj);
            MarkDirty();
            return sectionKey;
        }

        /// <returns>null for an unknown key</returns>
        public SectionContext GetSectionContext(string sectionKey)
        {
            SectionContext context;
            mySectionContexts.TryGetValue(sectionKey, out context);
            return context;
        }

        /// <returns>null for an unknown key</returns>
        public SectionContext CloneSectionContext(string sectionKey)
        {
            SectionContext context = GetSectionContext(sectionKey);
            return null == context ? null : context.Clone();
        }

        public Stream LoadSection(string sectionKey)
        {
            byte[] data;
            if (!mySectionData.TryGetValue(sectionKey, out data))
            {
                throw new KeyNotFoundException(sectionKey + " has no saved data in " + Name);
            }
            return new MemoryStream(data, false);
        }

        /// <summary>
        /// Keeps the whole content of the stream, from its start, for the next Save.
        /// </summary>
        public void SaveSection(string sectionKey, Stream data)
        {
            CheckSection(sectionKey);
            using (MemoryStream copy = new MemoryStream())
            {
                if (data.CanSeek)
                {
                    data.Position = 0;
                }
                data.CopyTo(copy);
                mySectionData[sectionKey] = copy.ToArray();
            }
            MarkDirty();
        }

        public void RemoveSection(string sectionKey)
        {
            mySectionKeys.Remove(sectionKey);
            mySectionContexts.Remove(sectionKey);
            mySections.Remove(sectionKey);
            mySectionData.Remove(sectionKey);
            MarkDirty();
        }

        /// <summary>
        /// Writes the section list and the saved section bytes into the container's file; the
        /// container is then Named.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new PersistenceOperationException("A container without a name has no file; save it with SaveAs.");
            }

            string folder = CreateWorkFolder();
            try
            {
                List<KeyValuePair<string, SectionContext>> sectionList = new List<KeyValuePair<string, SectionContext>>();
                foreach (string sectionKey in mySectionKeys)
                {
                    sectionList.Add(new KeyValuePair<string, SectionContext>(sectionKey, mySectionContexts[sectionKey]));
                }
                List<string> files = new List<string>();
                files.Add(Path.Combine(folder, SectionListEntryName));
                using (FileStream listStream = File.Create(files[0]))
                {
                    myFormatter.Serialize(listStream, sectionList);
                }
                foreach (KeyValuePair<string, byte[]> data in mySectionData)
                {
                    files.Add(Path.Combine(folder, data.Key));
                    File.WriteAllBytes(files[files.Count - 1], data.Value);
                }
                myCompressor.Pack(files, Name, 1);
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            myContext.CurrentStatus = ContainerContext.Status.Named;
            myDirty = false;
        }

        /// <summary>
        /// Deletes the container's file and forgets its sections.
        /// </summary>
        public void Delete()
        {
            if (!string.IsNullOrEmpty(Name) && File.Exists(Name))
            {
                File.Delete(Name);
            }
            ClearSections();
        }

        /// <summary>
        /// Copies the sections, under the same keys, into the new container and saves it there.
        /// A loaded section is written from its object; the others from their saved bytes. Each
        /// is encrypted when the new container is protected (with its crypto info, or this one's
        /// when it has none). Sections the new container read from an existing file are dropped.
        /// The new container becomes null when it is not a file container or the copy fails.
        /// </summary>
        public void SaveAs(ContainerContext newContext, ref IPersistenceContainer newContainer)
        {
            FileContainer target = newContainer as FileContainer;
            if (null == target)
            {
                newContainer = null;
                return;
            }

            try
            {
                target.ClearSections();
                if (null == target.CryptoInfo)
                {
                    target.CryptoInfo = CryptoInfo;
                }
                foreach (string sectionKey in mySectionKeys)
                {
                    target.mySectionKeys.Add(sectionKey);
                    target.mySectionContexts[sectionKey] = CloneSectionContext(sectionKey);
                    target.mySections[sectionKey] = mySections[sectionKey];
                    byte[] data = CopySectionData(sectionKey, target);
                    if (null != data)
                    {
                        target.mySectionData[sectionKey] = data;
                    }
                }
                target.Save();
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is PersistenceException || e is PersistenceOperationException
                    || e is CryptographicException || e is UnauthorizedAccessException))
                {
                    throw;
                }
                Logger.Log(e);
                newContainer = null;
            }
        }

        public IList<string> Find(SectionContext desiredValue, SectionContext.SearchCriteria criteria)
        {
            List<string> retVal = new List<string>();
            foreach (string sectionKey in mySectionKeys)
            {
                if (desiredValue.Match(mySectionContexts[sectionKey], criteria))
                {
                    retVal.Add(sectionKey);
                }
            }
            return retVal;
        }

        public IList<string> Find(SectionContext desiredValue, IComparer<SectionContext> comparer)
        {
            List<string> retVal = new List<string>();
            foreach (string sectionKey in mySectionKeys)
            {
                if (desiredValue.Match(mySectionContexts[sectionKey], comparer))
                {
                    retVal.Add(sectionKey);
                }
            }
            return retVal;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Nothing is held open between calls; the sections are only forgotten.
        /// </summary>
        public void Dispose()
        {
            mySections.Clear();
            mySectionData.Clear();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads the section list and the section bytes from the container's file.
        /// </summary>
        private void Open()
        {
            string folder = CreateWorkFolder();
            try
            {
                myCompressor.Unpack(Name, folder);
                List<KeyValuePair<string, SectionContext>> sectionList;
                using (FileStream listStream = File.OpenRead(Path.Combine(folder, SectionListEntryName)))
                {
                    sectionList = myFormatter.Deserialize<List<KeyValuePair<string, SectionContext>>>(listStream);
                }
                foreach (KeyValuePair<string, SectionContext> entry in sectionList)
                {
                    mySectionKeys.Add(entry.Key);
                    mySectionContexts.Add(entry.Key, entry.Value);
                    mySections.Add(entry.Key, null);
                    string sectionFile = Path.Combine(folder, entry.Key);
                    if (File.Exists(sectionFile))
                    {
                        mySectionData.Add(entry.Key, File.ReadAllBytes(sectionFile));
                    }
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The bytes of a section as the target container stores them; null when the section has
        /// neither an object nor saved bytes.
        /// </summary>
        private byte[] CopySectionData(string sectionKey, FileContainer target)
        {
            byte[] data;
            IPersistableSection section = mySections[sectionKey];
            if (null != section)
            {
                using (MemoryStream sectionStream = new MemoryStream())
                {
                    section.Serialize(sectionStream, GetSectionContext(sectionKey));
                    data = sectionStream.ToArray();
                }
            }
            else if (mySectionData.TryGetValue(sectionKey, out data))
            {
                if (ContainerContext.DataProtection.Protected == Context.ProtectionStatus)
                {
                    data = mySecurityService.Decrypt(data, CryptoInfo);
                }
            }
            else
            {
                return null;
            }

            if (ContainerContext.DataProtection.Protected == target.Context.ProtectionStatus)
            {
                data = mySecurityService.Encrypt(data, target.CryptoInfo);
            }
            return data;
        }

        private void ClearSections()
        {
            mySectionKeys.Clear();
            mySectionContexts.Clear();
            mySections.Clear();
            mySectionData.Clear();
        }

        private void CheckSection(string sectionKey)
        {
            if (!mySectionContexts.ContainsKey(sectionKey))
            {
                throw new KeyNotFoundException(sectionKey + " is not a section of " + Name);
            }
        }

        /// <summary>
        /// A named container with a change becomes Dirty; an unnamed one stays UnNamed.
        /// </summary>
        private void MarkDirty()
        {
            myDirty = true;
            if (ContainerContext.Status.Named == myContext.CurrentStatus)
            {
                myContext.CurrentStatus = ContainerContext.Status.Dirty;
            }
        }

        private static string CreateWorkFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        #endregion
    }
}
