using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.Security;
using Microsoft.Practices.CompositeUI;

using Ifdm = Intuit.Dalvevik.Wte.Kernel.Persistence;
using Pd = Intuit.Dalvevik.Wte.Kernel.Persistence.Data;
using Ld = Intuit.Jalrato.Foundations.Primary.Logging;
using Cm = Intuit.Dalvevik.Map;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.Persistence
{
    /// <summary>
    /// The Composite UI Application Block registers this class as the IPersistenceService
    /// implementation.
    /// </summary>
    [Service(typeof(Ifdm.IPersistenceService))]
    public class PersistenceService : Ifdm.IPersistenceService, IDisposable
    {
        /// <summary>
        /// This configuration entry lists the policy objects that LoadPolicies builds.
        /// </summary>
        private const string PersistencePolicyConfigurationEntryName = "Persistence.NamedPolicies";
        /// <summary>
        /// Maps keys from ContextKey.GenerateKey to open containers. A key is independent of the
        /// container's name. Any method that indexes this map directly throws KeyNotFoundException
        /// for an unknown key.
        /// </summary>
        private IDictionary<string, Ifdm.IPersistenceContainer> myContainers;
        /// <summary>
        /// This is null rather than empty when configuration yields no valid policy. PolicyNames
        /// treats that case as an empty list.
        /// </summary>
        private Dictionary<string, Ifdm.IPersistencePolicy> myPolicies;
        private SecurityService mySecurityService;

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public PersistenceService()
        {
            myContainers = new Dictionary<string, Ifdm.IPersistenceContainer>();
            mySecurityService = new SecurityService();
            // Policies are loaded once per service instance, so configuration changes take effect
            // only in a new instance.
            myPolicies = LoadPolicies();

            if (myPolicies == null || myPolicies.Count == 0)
            {
                Cm.Logger.Instance().Log(Ld.SpcfLevel.Debug, "No policies configured.");
            }
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~PersistenceService()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose all
            foreach (Ifdm.IPersistenceContainer container in myContainers.Values)
            {
                ((IDisposable)container).Dispose();
            }

            // Cleared after disposal so that no key still reaches a disposed container. Each
            // container must implement IDisposable, or the cast above throws.
            myContainers.Clear();
        }

        /// <summary>
        /// Creates a new container and assigns the context to it.
        /// </summary>
        /// <param name="containerContext"></param>
        /// <returns>Returns the container key which is an internal mapping to the
        /// corresponding IPersisttenceContaienr instance.</returns>
        public string CreateContainer(Pd.ContainerContext containerContext)
        {
            // Container names are checked for uniqueness, but this key is what callers use to
            // address the container afterwards.
            ContextKey containerKey = ContextKey.GenerateKey();
            CreateContainer((string)containerKey, containerContext);
            return (string)containerKey;
        }

        /// <summary>
        /// Adds a section to the container. The container must exist, and must be
        /// in Dirty or UnNamed mode. If the operation succeeds then container becomes
        /// Dirty.
        /// </summary>
        /// <param name="containerKey"></param>
        /// <param name="obj"></param>
        /// <param name="context"></param>
        /// <returns>section key for succefully added object.</returns>
        public string AddSection(string containerKey, Ifdm.IPersistableSection obj, Pd.SectionContext context)
        {
            // The container decides which statuses allow adding a section.
            return myContainers[containerKey].AddSection(obj, context);
        }

        /// <summary>
        /// Retreives the object already loaded and placed at the given section key.
        /// </summary>
        /// <param name="containerKey"></param>
        /// <param name="sectionKey"></param>
        /// <returns>If the operation is successful, returns an instance of IPersistableSection.
        /// Otherwise throws an exception. Exceptions thrown are governed by the container.
        /// </returns>
        public Ifdm.IPersistableSection GetLoadedSection(string containerKey, string sectionKey)
        {
            return myContainers[containerKey][sectionKey];
        }

        /// <param name="containerKey"></param>
        /// <param name="sectionKey"></param>
        /// <returns>Gets the section context for the given container and section key.
        /// 'null' if container or the section context for the given key isn't available.</returns>
        public Pd.SectionContext CloneSectionContext(string containerKey, string sectionKey)
        {
            return myContainers[containerKey].CloneSectionContext(sectionKey);
        }

        /// <param name="containerKey"></param>
        /// <param name="sectionKey"></param>
        /// <returns>Gets the section context for the given container and section key.
        /// 'null' if container or the section context for the given key isn't available.</returns>
        public Pd.SectionContext GetSectionContext(string containerKey, string sectionKey)
        {
            return CloneSectionContext(containerKey, sectionKey);
        }

        /// <summary>
        /// Returns list of section keys for the given container or empty list.
        /// </summary>
        /// <param name="containerKey"></param>
        /// <returns></returns>
        public IList<string> GetSectionKeys(string containerKey)
        {
            return myContainers[containerKey].SectionKeys;
        }

        /// <summary>
        /// Loads the section data from the container into the object.
        /// </summary>
        /// <param name="containerKey">key to the instance of IPersistenceContainer</param>
        /// <param name="sectionKey">key to the section of IPersistenceContainer</param>
        /// <param name="persistableSection"></param>
        public void LoadSection(string containerKey, string sectionKey, Ifdm.IPersistableSection persistableSection)
        {
            MemoryStream containerStream = new MemoryStream();

            using (Stream tempStream = myContainers[containerKey].LoadSection(sectionKey))
            {
                // The stream must report its Length. The int cast limits a section to int.MaxValue
                // bytes.
                byte[] allContainerBytes = new byte[tempStream.Length];
                tempStream.Read(allContainerBytes, 0, (int)tempStream.Length);
                // The bytes are copied out so the container's stream is closed before
                // deserializing starts.
                containerStream = new MemoryStream(allContainerBytes);    
            }
            

            // Protection is checked against the container's current context. A protected section
            // is decrypted with the container's current CryptoInfo, so that value must match the
            // one used when the section was saved.
            if (Pd.ContainerContext.DataProtection.Protected == myContainers[containerKey].Context.ProtectionStatus)
            {
                using (MemoryStream decryptedStream = new MemoryStream(mySecurityService.Decrypt(containerStream.ToArray(), myContainers[containerKey].CryptoInfo)))
                {
                    persistableSection.Deserialize(decryptedStream, myContainers[containerKey].GetSectionContext(sectionKey));
                }
            }
            else
            {
                persistableSection.Deserialize(containerStream, myContainers[containerKey].GetSectionContext(sectionKey));
            }

            // update in-memory...this is necessary here since this method will necessitate a SAVE operation.
            myContainers[containerKey][sectionKey] = persistableSection;
            
            // Deserialize must not keep this stream, because it is disposed here.
            containerStream.Dispose();
        }


        /// <summary>
        /// Removes a particular section associated with the given section key.
        /// </summary>
        /// <param name="containerKey"></param>
        /// <param name="sectionKey"></param>
        public void RemoveSection(string containerKey, string sectionKey)
        {
            myContainers[containerKey].RemoveSection(sectionKey);
        }

        /// <summary>
        /// Saves all the sections added to the container.
        /// </summary>
        /// <param name="containerKey"></param>
        public Pd.PersistenceOperationResult Save(string containerKey)
        {
            Pd.PersistenceOperationResult opResult = new Pd.PersistenceOperationResult(containerKey);

            // Saving is raised before anything is written. If SaveContainer throws, Saved is never
            // raised and the exception reaches the caller, so the returned result always reports
            // Success.
            RaisePersistenceEvent(Saving, containerKey, myContainers[containerKey].Context);
            SaveContainer(myContainers[containerKey]);
            RaisePersistenceEvent(Saved, containerKey, myContainers[containerKey].Context);

            opResult.OperationResult = Pd.PersistenceOperationResult.Status.Success;

            return opResult;
        }

        private void SaveContainer(Ifdm.IPersistenceContainer container)
        {
            // Every listed section is serialized from its in-memory object. For this reason
            // LoadSection and AddSection must have placed an object under each key.
            foreach (string sectionKey in container.SectionKeys)
            {
                using (MemoryStream sectionStream = new MemoryStream())
                {
                    Ifdm.IPersistableSection section = container[sectionKey];
                    section.Serialize(sectionStream, container.GetSectionContext(sectionKey));

                    // Encryption is applied per section, not to the file as a whole.
                    if (Pd.ContainerContext.DataProtection.Protected == container.Context.ProtectionStatus)
                    {
                        MemoryStream encryptedSectionStream = new MemoryStream(mySecurityService.Encrypt(sectionStream, container.CryptoInfo));
                        container.SaveSection(sectionKey, encryptedSectionStream);
                    }
                    else
                    {
                        container.SaveSection(sectionKey, sectionStream);
                    }
                }
            }
            
            // The container commits only after every section has been handed to SaveSection.
            container.Save();
        }

        /// <summary>
        /// Saves all the sections added to the container to a new context.
        /// This could be used to effectively export the container's content.
        /// </summary>
        /// <param name="containerKey"></param>
        /// <param name="newContainerContext">new container having its associated context.</param>
        /// <returns>PersistenceOperationResult, which contains the container key.
        /// If 'none' or 'empty' container key is returned in the result then no valid
        /// container is associated with the caller.
        /// </returns>
        public Pd.PersistenceOperationResult SaveAs(string containerKey, Pd.ContainerContext newContainerContext)
        {
            // The name check runs before the key check. A name used by any open container throws
            // DuplicatePersistanceContainerException, unless the new context is UnNamed.
            if (!ValidateContext(newContainerContext))
            {
                throw new Ifdm.DuplicatePersistanceContainerException(newContainerContext.Name + " already exists");
            }

            if (!myContainers.ContainsKey(containerKey))
            {
                throw new KeyNotFoundException(containerKey + " is not found!");
            }

            Pd.PersistenceOperationResult opResult = new Pd.PersistenceOperationResult(containerKey);

            // Saving carries the new context and is raised before the new container exists. If
            // creation or copying throws, Saved is not raised.
            RaisePersistenceEvent(Saving, containerKey, newContainerContext);
            Ifdm.IPersistenceContainer newContainer = null;

            // An unknown policy name throws KeyNotFoundException here.
            Ifdm.IPersistencePolicy policy = GetPolicy(newContainerContext.Policy);
            newContainer = CreateNewContainer(policy, newContainerContext);

            // The source container may set newContainer to null. That outcome is reported as
            // Failed instead of being thrown.
            myContainers[containerKey].SaveAs(newContainerContext, ref newContainer);
            if (null != newContainer)
            {
                // The same key now reaches the new container, so callers keep using their existing
                // key after Save-As.
                myContainers[containerKey] = newContainer;
                RaisePersistenceEvent(Saved, containerKey, myContainers[containerKey].Context);
                opResult.OperationResult = Pd.PersistenceOperationResult.Status.Success;
            }
            else
            {
                opResult.OperationResult = Pd.PersistenceOperationResult.Status.Failed;
                opResult.Message = "New container was not created.";
            }

            return opResult;
        }

        /// <summary>
        /// Deep copies the content of container specified by containerKey into
        /// the new container created using the newContainerContext parameter.
        /// This is same as Save-As barring the fact that the container specified
        /// by containerKey remains as is. This method will throw exception if
        /// newContainerContext's policy and containerKey's policy do not match.
        /// This method will throw exception if atleaste one of the containerKey or 
        /// newContainerContext.Policy are invalid.
        /// </summary>
        /// <param name="containerKey"></param>
        /// <param name="newContainerContext"></param>
        /// <returns>Returns the new containerkey if the new container is created successfully.
        /// </returns>
        public string DeepCopy(string containerKey, Pd.ContainerContext newContainerContext)
        {
            // An unknown containerKey throws KeyNotFoundException from the indexer here, before
            // the checks below run.
            if (!myContainers[containerKey].Policy.Equals(newContainerContext.Policy))
            {
                throw new Ifdm.PersistenceOperationException("new context and the selected context don't have the same policy.");
            }

            string newKey = null;

            if (!ValidateContext(newContainerContext))
            {
                throw new Ifdm.DuplicatePersistanceContainerException(newContainerContext.Name + " already exists");
            }

            if (!myContainers.ContainsKey(containerKey))
            {
                throw new KeyNotFoundException(containerKey + " is not found!");
            }

            if (!myPolicies.ContainsKey(newContainerContext.Policy))
            {
                throw new KeyNotFoundException(newContainerContext.Policy + " is not a valid policy. Key  not found.");
            }

            // The copy is registered under its own key, and Creating and Created are raised,
            // before any content is copied.
            newKey = CreateContainer(newContainerContext);

            Ifdm.IPersistenceContainer newContainer = myContainers[newKey];
            // The source container stays under containerKey unchanged.
            myContainers[containerKey].SaveAs(newContainerContext, ref newContainer);
            if (null == newContainer)
            {
                Detatch(newKey);
                throw new Ifdm.PersistenceOperationException("New container was not created.");
            }

            myContainers[newKey] = newContainer;

            return newKey;
        }

        /// <summary>
        /// Closes the container specified by containerKey.
        /// </summary>
        /// <param name="containerKey"></param>
        /// <returns>Returns PersistenceOperationResult describing the result of the closing operation.</returns>
        public Pd.PersistenceOperationResult Close(string containerKey)
        {
            Pd.PersistenceOperationResult opResult = new Pd.PersistenceOperationResult(containerKey);
            // The context is captured before detaching so Closed handlers still receive it after
            // the key is gone.
            Pd.ContainerContext context = myContainers[containerKey].Context;

            RaisePersistenceEvent(Closing, containerKey, context);

            // Closing only removes the container from the pool. Nothing is saved.
            Detatch(containerKey);

            RaisePersistenceEvent(Closed, containerKey, context);

            return opResult;
        }

        /// <summary>
        /// Deletes the container and associated container context.
        /// </summary>
        /// <param name="containerKey"></param>
        public void Delete(string containerKey)
        {
            // The container deletes itself first. If that throws, it stays registered under its
            // key.
            myContainers[containerKey].Delete();
            Detatch(containerKey);
        }

        /// <summary>
        /// Removes a container specified by the container key from PersistenceService container pool.
        /// This doesn't close the container, this must have been closed before this.
        /// </summary>
        /// <param name="containerKey"></param>
        public void Detatch(string containerKey)
        {
            // Removing an unknown key is a no-op. Dictionary.Remove returns false instead of
            // throwing.
            myContainers.Remove(containerKey);
        }

        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from disposing the containers a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Retrieves the policy.
        /// </summary>
        /// <param name="policyName">Name of the policy to be retrieved.</param>
        /// <returns>Policy instance.</returns>
        public Ifdm.IPersistencePolicy GetPolicy(string policyName)
        {
            // An unknown policy name throws KeyNotFoundException.
            return myPolicies[policyName];
        }

        /// <summary>
        /// Finds containers with context that matches criteria.
        /// </summary>
        /// <param name="desiredValue">the desired value in the context.</param>
        /// <param name="criteria">the search criteria. Can be 'name', 'policy' or 'label'.</param>
        /// <returns></returns>
        public IList<string> Find(Pd.ContainerContext desiredValue, Pd.ContainerContext.SearchCriteria criteria)
        {
            List<string> retVal = new List<string>();

            if (null != myContainers && myContainers.Count > 0)
            {
                foreach (KeyValuePair<string, Ifdm.IPersistenceContainer> entry in myContainers)
                {
                    // Match on the desired context decides equality for each criterion. An empty
                    // list means no open container matched.
                    if (desiredValue.Match(entry.Value.Context, criteria))
                    {
                        retVal.Add(entry.Key);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Finds all sections in loaded containers having contexts with values matching specified
        /// desired value in search criteria and matching comparer.
        /// </summary>
        /// <param name="desiredValue">the desired value in the context.</param>
        /// <param name="comparer"></param>
        /// <returns>returns List of container keys, which match search criteria.</returns>
        public IList<string> Find(Pd.ContainerContext desiredValue, IComparer<Pd.ContainerContext> comparer)
        {
            List<string> retVal = new List<string>();

            if (null != myContainers && myContainers.Count > 0)
            {
                foreach (KeyValuePair<string, Ifdm.IPersistenceContainer> entry in myContainers)
                {
                    // The comparer is passed through to Match, which decides what counts as a
                    // match.
                    if (desiredValue.Match(entry.Value.Context, comparer))
                    {
                        retVal.Add(entry.Key);
                    }
                }
            }

            return retVal;
        }

        public IList<string> FindSections(string containerKey, Pd.SectionContext desiredValue, IComparer<Pd.SectionContext> comparer)
        {
            return myContainers[containerKey].Find(desiredValue, comparer);
        }

        public IList<string> FindSections(string containerKey, Pd.SectionContext desiredValue, Pd.SectionContext.SearchCriteria searchCriteria)
        {
            return myContainers[containerKey].Find(desiredValue, searchCriteria);
        }

        public Pd.ContainerContext GetContext(string containerKey)
        {
            // Unlike Clone, this throws for an unknown key. It builds a new ContainerContext from
            // the live one rather than calling Context.Clone.
            return new Pd.ContainerContext(myContainers[containerKey].Context);
        }

        public CryptoContext GetCryptoInfo(string containerKey)
        {
            return myContainers[containerKey].CryptoInfo;
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        public void SetCryptoInfo(string containerKey, CryptoContext newCrypto)
        {
            // Sections saved later are encrypted with this value. Sections already on disk still
            // need the value they were written with.
            myContainers[containerKey].CryptoInfo = newCrypto;
        }

        /// <summary>
        /// Clones the ContainerContext belonging to the specified container key and ID
        /// </summary>
        /// <param name="containerKey"></param>
        /// <returns>Mimicking copy of inputed container context. null if the given container key
        /// isn't found.</returns>
        public Pd.ContainerContext Clone(string containerKey)
        {
            // Returns null for an unknown key instead of throwing.
            if (null == myContainers || myContainers.ContainsKey(containerKey) == false)
                return null;

            return myContainers[containerKey].Context.Clone();
        }

        /// <summary>
        /// Container keys
        /// </summary>
        /// <returns></returns>
        public IList<string> ContainerKeys
        {
            get
            {
                List<string> retVal = new List<string>();
                if ((null != myContainers) && (null != myContainers.Keys))
                {
                    // A new list is returned, so callers can enumerate it while containers are
                    // added or removed.
                    retVal = new List<string>(myContainers.Keys);
                }
                return retVal;
            }
        }

        
        /// <summary>
        /// container keys of containers, which are in Unnamed state
        /// </summary>
        public IList<string> UnnamedContainerKeys
        {
            get
            {
                List<string> retVal = new List<string>();
                foreach (string key in myContainers.Keys)
                {
                    // Only containers whose context status is UnNamed are included.
                    if (myContainers[key].Context.CurrentStatus == Pd.ContainerContext.Status.UnNamed)
                    {
                        retVal.Add(key);
                    }
                }
                return retVal;
            }
        }

        public IList<string> PolicyNames
        {
            get
            {
                List<string> retVal = new List<string>();
                if (null != myPolicies)
                {
                    retVal = new List<string>(myPolicies.Keys);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Sets the context for the selected container.
        /// </summary>
        /// <param name="containerKey"></param>
        /// <param name="newContext"></param>
        public void SetContext(string containerKey, Ifdm.Data.ContainerContext newContext)
        {
            // Replaces the context without raising an event or checking the name for uniqueness.
            myContainers[containerKey].Context = newContext;
        }


        #endregion

        #region Event Methods

        private void RaisePersistenceEvent(EventHandler<Ifdm.PersistenceEventArgs> handler, string containerKey, Pd.ContainerContext context)
        {
            Ifdm.PersistenceEventArgs args = new Ifdm.PersistenceEventArgs(this, containerKey, context);
            // The handler is never null, because each event starts with the no-op
            // OnPersistenceEvent. That delegate is private, so subscribers cannot remove it.
            handler(this, args);
        }

        #endregion

        #region Event Definitions

        /// <summary>
        /// No-op default handler that keeps every event non-null, so RaisePersistenceEvent needs no
        /// null check.
        /// </summary>
        static void OnPersistenceEvent(object sender, Ifdm.PersistenceEventArgs e){}

        /// <summary>
        /// Occurs before a container is created.
        /// </summary>
        public event EventHandler<Ifdm.PersistenceEventArgs> Creating = OnPersistenceEvent;

        /// <summary>
        /// Occurs after a container is created.
        /// </summary>
        public event EventHandler<Ifdm.PersistenceEventArgs> Created = OnPersistenceEvent;

        /// <summary>
        /// Occurs before the container is saved.
        /// </summary>
        public event EventHandler<Ifdm.PersistenceEventArgs> Saving = OnPersistenceEvent;

        /// <summary>
        /// Occurs after the container is saved.
        /// </summary>
        public event EventHandler<Ifdm.PersistenceEventArgs> Saved = OnPersistenceEvent;

        /// <summary>
        /// Occurs before the container is closed.
        /// </summary>
        public event EventHandler<Ifdm.PersistenceEventArgs> Closing = OnPersistenceEvent;

        /// <summary>
        /// Occurs after the container is closed.
        /// </summary>
        public event EventHandler<Ifdm.PersistenceEventArgs> Closed = OnPersistenceEvent;

        #endregion

        /// <summary>
        /// Create a container
        /// </summary>
        /// <param name="key"></param>
        /// <param name="containerContext"></param>
        protected void CreateContainer(string key, Pd.ContainerContext containerContext)        
        {
            // Order matters. The name is validated first, then the policy is looked up, so an
            // unknown policy throws before Creating is raised. If the policy then fails, Creating
            // has been raised but Created never is, and the key is not added.
            if (!ValidateContext(containerContext))
            {
                throw new Ifdm.DuplicatePersistanceContainerException(containerContext.Name + " already exists");
            }

            Ifdm.IPersistencePolicy policy = GetPolicy(containerContext.Policy);

            RaisePersistenceEvent(Creating, key, containerContext);

            Ifdm.IPersistenceContainer container = CreateNewContainer(policy, containerContext);
            // Dictionary.Add throws ArgumentException if the key is already present.
            myContainers.Add(key, container);

            Cm.Logger.Instance().Log(Ld.SpcfLevel.All, "Contianer " + container.Name + " is created.");
            RaisePersistenceEvent(Created, key, containerContext);
        }

        private static Ifdm.IPersistenceContainer CreateNewContainer(Ifdm.IPersistencePolicy policy, Pd.ContainerContext containerContext)
        {
            Ifdm.IPersistenceContainer container = null;

            try
            {
                container = policy.CreateNewContainer(containerContext);
            }
            catch (Exception e)
            {
                // The error is logged, then rethrown with "throw;" so the original stack trace is
                // kept.
                Cm.Logger.Log(e);
                throw;
            }

            return container;
        }

        private static Dictionary<string, Ifdm.IPersistencePolicy> LoadPolicies()
        {
            Dictionary<string, Ifdm.IPersistencePolicy> retVal = null;
            IList<object> configList = Cm.Factory.DeclaredBuilder.ObjectsFromConfig(
                ConfigurationStrings.LogicConfigurationModuleName,
                PersistencePolicyConfigurationEntryName);

            if ((null != configList) && (configList.Count > 0))
            {
                foreach (object policy in configList)
                {
                    // Null entries are skipped silently. Entries of another type are logged at
                    // Info level and skipped.
                    if (null != policy)
                    {
                        Ifdm.IPersistencePolicy newPolicy = policy as Ifdm.IPersistencePolicy;
                        if (null == newPolicy)
                        {
                            Cm.Logger.Log(
                                new InvalidCastException(
                                    "Class " + policy.GetType().Name + " is not of type IPersistencePolicy"
                                    ), Ld.SpcfLevel.Info
                                );
                        }
                        else
                        {
                            if (null == retVal)
                            {
                                retVal = new Dictionary<string, Ifdm.IPersistencePolicy>();
                            }

                            // Two policies with the same Name make Add throw ArgumentException,
                            // which aborts the constructor.
                            retVal.Add(newPolicy.Name, newPolicy);
                        }
                    }
                }
            }

            return retVal;
        }

        private bool ValidateContext(Pd.ContainerContext context)
        {
            if (null == myContainers)
            {
                return true;
            }

            // Unnamed contexts are exempt, so any number of unnamed containers may be open at
            // once.
            if (context.CurrentStatus == Pd.ContainerContext.Status.UnNamed)
            {
                return true;
            }

            foreach (Ifdm.IPersistenceContainer container in myContainers.Values)
            {
                // The comparison uses string.Equals, which is ordinal and case-sensitive: "Return"
                // and "return" count as different names.
                if (string.Equals(container.Context.Name, context.Name))
                {
                    return false;
                }
            }

            return true;
        }

        public bool ContainerDirty(string containerKey)
        {
            // Reports the container's own Dirty flag. This service does not track changes itself.
            return myContainers[containerKey].Dirty;
        }
    }
}
