using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Microsoft.Practices.CompositeUI;
using Intuit.Jalrato.Foundations.Portability.Io;
using System.Diagnostics;
using Intuit.Dalvevik.Map;
using System.Diagnostics.CodeAnalysis;
using Intuit.Dalvevik.Wte.Kernel.Persistence;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.CoreDataModel
{
    /// <summary>
    /// is an implementation of the project service and is going to be pretty much a plugin to interact with the Core Data Model.
    /// </summary>
    /// <remarks>
    /// Current Status of the implemenatation:
    ///     * Lifecycle management's not implemented. 
    /// </remarks>
    public class LocalProjectService : IProjectService, IDisposable
    {
        /// <summary>
        /// The parameterless constructor runs first, and then the setter attaches the runtime event
        /// handlers.
        /// </summary>
        protected LocalProjectService(IRuntimeService runtimeService)
            : this()
        {
            RunTimeService = runtimeService;
        }

        private IRuntimeService myRunTimeService;

        /// <summary>
        /// turbine is designed with loosely coupled components linked through services.Hook on the object server services to which the project service depends on.
        /// Attach to Object server services like Runtime service and Launch pad service in this case.
        /// </summary>
        [ServiceDependency]
        [SuppressMessage( "Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly" )]
        public IRuntimeService RunTimeService
        {
            set
            {
                myRunTimeService = value;
                // The value must not be null, because the handlers are attached at once. Each
                // assignment adds these handlers to the given service, and nothing here ever
                // detaches them.
                myRunTimeService.RuntimeStopped += OnRuntimeStopped;
                myRunTimeService.RuntimeStopping += OnRuntimeStopping;
            }
        }

        private void CloseProjects(ContextKey runtimeKey, bool fireClosingEvent)
        {
            IList<ContextKey> toBeClosed = new List<ContextKey>();
            // Keys are gathered here and closed in a second loop because Close removes entries
            // from myProjects. Removing entries while this loop enumerates Keys would make the
            // enumerator throw InvalidOperationException.
            foreach (ContextKey key in myProjects.Keys)
            {
                if (((GetProject(key).RuntimeKey == runtimeKey) && (myProjects.ContainsKey(key))))
                {
                    toBeClosed.Add(key);
                }
            }
            foreach (ContextKey key in toBeClosed)
            {
                Close(key, fireClosingEvent);
            }
        }

        /// <summary>
        /// On stopping, subscribers get ProjectClosing for each project of that runtime before it
        /// is removed. ProjectClosed follows each removal.
        /// </summary>
        private void OnRuntimeStopping(object sender, RunTimeStoppingEventArgs e)
        {
            CloseProjects(e.RuntimeKey, true);
        }

        /// <summary>
        /// On stopped, projects of that runtime that are still open are removed without
        /// ProjectClosing, and only ProjectClosed is raised. If the stopping pass already ran, this
        /// usually finds nothing.
        /// </summary>
        private void OnRuntimeStopped(object sender, RuntimeStoppedEventArgs e)
        {
            CloseProjects(e.RuntimeKey, false);
        }

        private Dictionary<ContextKey, ProjectContext> myProjects = new Dictionary<ContextKey, ProjectContext>();

        private const String myProjectPersistentString = "Dummy TPE Project";

        /// <summary>
        /// constructor
        /// </summary>
        public LocalProjectService()
        {
        }

        /// <summary>
        /// implements the creation interface from IProjectService interface
        /// </summary>
        /// <param name="runtime">Context key of the parent runtime.</param>
        /// <returns>Context key with which the newly created project can be accessed</returns>
        public ContextKey Create(ContextKey runtime)
        {
            return CreateProject(runtime);
        }

        /// <summary>
        /// Used by create() method for keeping the in memory cache updated.
        /// </summary>
        /// <param name="runtime">Context key of the parent runtime.</param>
        /// <returns></returns>
        private ContextKey CacheProject(ContextKey runtime)
        {
            ProjectContext project = new ProjectContext();
            project.Key = ContextKey.GenerateKey();
            project.RuntimeKey = runtime;
            // Created and loaded projects both start in Waiting.
            project.Status = ProjectStatus.Waiting;


            // Dictionary.Add throws ArgumentException on a duplicate key, so this relies on
            // GenerateKey returning a new key. Both callers hold the lock on myProjects here.
            myProjects.Add(project.Key, project);
            return project.Key;
        }

        /// <summary>
        /// Creates a Tpe project in memory.
        /// </summary>
        /// <param name="runtimeKey">Context key of the parent runtime.</param>
        /// <returns>Context key with which the newly created project can be accessed</returns>
        private ContextKey CreateProject(ContextKey runtimeKey)
        {
            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException ex)
            {
                Logger.Log(ex);
            }
            // The null check comes before the lock, so nothing is cached or announced for a null
            // runtime.
            if (runtimeKey == null)
            {
                throw new ArgumentNullException("runtimeKey");
            }
            // This key is only a placeholder; CacheProject supplies the real one.
            ContextKey projectKey = new ContextKey();
            Logger.Instance().LogMethod("CreateProject", new String[] { "runtimeKey" }, new Object[] { runtimeKey.Key });
            Logger.Instance().Debug("CreateProject:: trying to capture the lock");
            lock (myProjects)
            {
                Console.WriteLine("CreateProject. Captured the lock.");

                projectKey = CacheProject(runtimeKey);
                Console.WriteLine("CreateProject. Released the lock.");
                // ProjectCreated is raised while the lock on myProjects is held, so handlers run
                // under it. A handler that waits on another thread needing this lock never
                // returns. All three events start with an empty delegate, so raising them needs no
                // null check.
                ProjectCreated(this, new ProjectCreatedEventArgs(projectKey));
                Logger.Instance().Debug("CreateProject:: Project created with key " + projectKey.Key);
                return projectKey;
            }
        }

        /// <summary>
        /// asynch version of the create project methods. This method will immediately return and let the caller thread wait for the callback.
        /// </summary>
        /// <param name="runtime">Context key of the parent runtime.</param>
        /// <param name="callback">A callback that gets invoked once the project is created.</param>
        /// <returns>Returns the IAsyncResult object, from which one could get the context key by calling EndCreate().</returns>
        public IAsyncResult BeginCreate(ContextKey runtime, AsyncCallback callback)
        {
            Logger.Instance().Debug("Creating new Tpe Project asynchronously.");
            Console.WriteLine("Creating new Tpe Project asynchronously.");
            // EndCreate calls EndInvoke on whatever delegate this field holds. Each BeginCreate
            // replaces it, so pair every BeginCreate with its EndCreate before starting the next
            // one. CreateProject then runs on a pool thread, and ProjectCreated is raised on that
            // thread.
            myCreationCallback = new LifeCycleCallback(CreateProject);
            return myCreationCallback.BeginInvoke(runtime, callback, null);
        }

        private LifeCycleCallback myCreationCallback;

        /// <summary>
        /// waits for the asynchCreate to complete and gets the IAsync result.
        /// </summary>
        /// <param name="asyncResult"></param>
        /// <returns></returns>
        public ContextKey EndCreate(IAsyncResult asyncResult)
        {
            // EndInvoke blocks until CreateProject finishes and rethrows its exception, for
            // example ArgumentNullException for a null runtime.
            return myCreationCallback.EndInvoke(asyncResult);
        }

        /// <summary>
        /// gets the project context from the context key.
        /// </summary>
        /// <param name="key">Context key for which the corresponding Project context object needs to be retrieved</param>
        /// <returns>Project context for the corresponding project key</returns>
        public ProjectContext GetProject(ContextKey key)
        {
            // The indexer throws KeyNotFoundException for an unknown key and ArgumentNullException
            // for null. No lock is taken here.
            return myProjects[key];
        }

        /// <summary>
        /// gets the list of project contexts.
        /// </summary>
        /// <returns>List of project context keys</returns>
        public IList<ContextKey> Enumerate()
        {
            // Returns a read-only snapshot, so later creates and closes do not change the list the
            // caller holds.
            return (new List<ContextKey>(myProjects.Keys).AsReadOnly());
        }

        /// <summary>
        /// Closes an existing project.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="fireClosingEvent"></param>
        private void Close(ContextKey project, Boolean fireClosingEvent)
        {
            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException ex)
            {
                Logger.Log(ex);
            }
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            Logger.Instance().Debug("Close project with key " + project.Key + "; trying to capture the lock");
            lock (myProjects)
            {
                Logger.Instance().Trace("Closing the existing Tpe Project with Id: " + project + ".");
                if (fireClosingEvent == true)
                {
                    // ProjectClosing is raised before removal, so handlers can still call
                    // GetProject on this key.
                    ProjectClosing(this, new ProjectClosingEventArgs(project));
                }
                // Remove returns false for an unknown key without throwing. ProjectClosed below is
                // still raised in that case.
                myProjects.Remove(project);
                Logger.Instance().Trace("The Tpe Project with Id: " + project + " was closed.");
            }
            // ProjectClosed is raised after the lock is released and the project is gone, so
            // GetProject on this key now throws.
            ProjectClosed(this, new ProjectClosedEventArgs(project));
        }

        /// <summary>
        /// Closes an existing project.
        /// </summary>
        /// <param name="project"></param>
        public void Close(ContextKey project)
        {
            Close(project, true);
        }

        /// <summary>
        /// Associates an external input stream (for manipulating a file or web service, for example) with a persistable project. 
        /// </summary>
        /// <remarks>
        /// Associating a Stream with a project is one of several steps you must perform to save a project to permanent storage. See Persistence for details on the complete saving process.
        ///
        /// Once you associate a Stream with a project using an input stream, you can also save a project to that stream using Save.
        /// </remarks>
        ///<param name="projectKey">Context key of the project that needs to be saved.</param>
        /// <param name="oStream">Reference to a file, web service, or other stream that is the location for storing the project information.</param>
        public void Save(ContextKey projectKey, Stream oStream)
        {
            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException ex)
            {
                Logger.Log(ex);
            }

            if (oStream == null)
            {
                throw new ArgumentNullException("oStream");
            }
            // ContainsKey throws ArgumentNullException for a null key, and this check runs before
            // the lock is taken.
            if (!myProjects.ContainsKey(projectKey))
            {
                throw new KeyNotFoundException();
            }

            SpcfStream localStream;
            lock (myProjects)
            {
                Console.WriteLine("Save, captured the lock");
                localStream = new SpcfMemoryStream();

                //Write a dummy project string
                foreach (char c in myProjectPersistentString.ToCharArray())
                {
                    localStream.Write(Convert.ToByte(c));
                }

                // Seek back to the start so the read begins at the first byte written.
                localStream.Seek(0, SpcfSeekOriginEnum.Begin);
                Byte[] buffer = localStream.ReadBytes((int)localStream.Length);
                oStream.Write(buffer, 0, buffer.Length);
            }
            Console.WriteLine("Save, Released the lock");
        }

        /// <summary>
        /// Informs the data model through which other persistent object can be accessed that an index object is loaded.
        /// </summary>
        ///<param name="iStream">The source from which the project needs to be reloaded.</param>
        ///<param name="runtime">Context key of the parent runtime.</param>
        public ContextKey Load(ContextKey runtime, Stream iStream)
        {
            if (runtime == null)
            {
                throw new ArgumentNullException("runtime");
            }

            if (iStream == null)
            {
                throw new ArgumentNullException("iStream");
            }

            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException ex)
            {
                Logger.Log(ex);
            }
            Logger.Instance().Trace("Loading a Tpe Project.");

            ContextKey projectKey = null;
            lock (myProjects)
            {
                Console.WriteLine("load() captured the lock");
                // iStream.Length requires a seekable stream, and reading starts at its current
                // position. The bytes are copied but never parsed, so any content registers a new
                // project.
                byte[] temp = new byte[iStream.Length];
                iStream.Read(temp, 0, temp.Length);

                SpcfStream stream = new SpcfMemoryStream();
                stream.Write(temp, 0, temp.Length);
                stream.Seek(0, SpcfSeekOriginEnum.Begin);
                // A loaded project gets a fresh key and Waiting status and raises ProjectCreated,
                // the same as Create.
                projectKey = CacheProject(runtime);
                Logger.Instance().Trace("The Tpe Project was loaded with Id: " + projectKey + ".");
                ProjectCreated(this, new ProjectCreatedEventArgs(projectKey));
            }
            Console.WriteLine("load() released the lock");
            return projectKey;

        }

        /// <summary>
        /// Returns an in-memory project section that can be serialized.
        /// </summary>
        /// <remarks>
        /// IPersistableSection determines how the hierarchial portions of a project are serialized.
        /// </remarks>
        /// <returns>Persistable project section. The TurbinePerstable.ProjectSection object is returned.</returns>
        public IPersistableSection GetPersistableSection(ContextKey runtimeKey)
        {
            // The section gets only RuntimeKey here, while CreatePersistableSection sets only Key.
            return new TpePersistableProject(this) { RuntimeKey = runtimeKey };
        }

        /// <summary>
        /// Returns an in-memory persistable project section that can be serialized.
        /// </summary>
        /// <remarks>
        /// IPersistableSection determines how the hierarchial portions of a project are serialized.
        /// </remarks>
        /// <returns>Persistable project section. The TurbinePerstable.ProjectSection object is returned.</returns>
        public IPersistableSection CreatePersistableSection(ContextKey projectKey)
        {
            return new TpePersistableProject(this) { Key = projectKey };
        }

        /// <summary>
        /// Special entry point filters out elements that are of nonPersistableType (which include non-serializable elements, vendor metadata, and so on) and adds the persistable project to the project.
        /// </summary>
        ///<param name="projectKey">The project to which the import needs to be performed.</param>
        ///<param name="userData">The Project or project element with userData.</param>
        public void Import(ContextKey projectKey, SpcfStream userData)
        {
            if (projectKey == null)
            {
                Logger.Instance().Error("LocalProjectService.Import(projectKey=null,);");
                throw new ArgumentNullException("projectKey");
            }
            if (userData == null)
            {
                Logger.Instance().Error("LocalProjectService.Import(projectKey,userData=null);");
                throw new ArgumentNullException("userData");
            }

            try
            {
                throw new NotSupportedException();
            }
            catch (NotSupportedException ex)
            {
                Logger.Log(ex);
                // After the argument checks, Import always throws NotSupportedException. The bare
                // throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// project creation event
        /// </summary>
        public event EventHandler<ProjectCreatedEventArgs> ProjectCreated = delegate { };


        /// <summary>
        /// project closed event
        /// </summary>
        public event EventHandler<ProjectClosedEventArgs> ProjectClosed = delegate { };

        /// <summary>
        /// project closing event
        /// </summary>
        public event EventHandler<ProjectClosingEventArgs> ProjectClosing = delegate { };

        /// <summary>
        /// Checks for the existence of a key in the project service.
        /// </summary>
        /// <param name="projectKey"> the key whose existence is being checked for.</param>
        /// <returns> true if the key exists else false.</returns>
        public bool Contains(ContextKey projectKey)
        {
            // No lock is taken here, and a null key throws ArgumentNullException.
            return myProjects.ContainsKey(projectKey);
        }

        #region ILifecycleable

        /// <summary>
        /// begin save the project to the stream. 
        /// </summary>
        /// <param name="projectKey">project to be saved</param>
        /// <param name="inStream">stream into which project is to be saved</param>
        /// <param name="callback"></param>       
        public IAsyncResult BeginSave(ContextKey projectKey, Stream inStream, AsyncCallback callback)
        {
            // All four asynchronous save and load members always throw NotSupportedException.
            throw new NotSupportedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Ends the asynchrnous save to the specified location
        /// </summary>
        /// <param name="asyncResult"></param>
        /// <returns>context key of the saved project</returns>
        public ContextKey EndSave(IAsyncResult asyncResult)
        {
            throw new NotSupportedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// opens a project asynchrnously.
        /// </summary>
        /// <param name="oStream"></param>
        public IAsyncResult BeginLoad(ContextKey runtime, Stream iStream, AsyncCallback callback)
        {
            throw new NotSupportedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Ends the asynchrnous loading from the specified location
        /// </summary>
        /// <param name="asyncResult"></param>
        /// <returns>Context key of the created project service.</returns>
        public ContextKey EndLoad(IAsyncResult asyncResult)
        {
            throw new NotSupportedException("The method or operation is not implemented.");
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nothing is released here, so the handlers attached in the RunTimeService setter stay
        /// attached after disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
