/*
 * Manages one tax return's project and its content-aggregation ("CAV") session, and moves both to
 * and from files. OnInitialized fetches the services that every other method uses, so it has to
 * run before any load, save or return call. Each method treats only the first key from a service's
 * Enumerate() as the current project or session. CreateReturn and LoadProject make sure the
 * session is keyed by an open project whenever a runtime is active, moving data out of an older
 * session if they need to. When no runtime is active, project bytes are kept so SaveProject can
 * write them back unchanged.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Intuit.Dalvevik.Map;
using Wte = Intuit.Dalvevik.Wte;
using Intuit.Dalvevik.Wte.Kernel;
using System.IO;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data.Diagnostics;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Tax.Import;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Foundations.Primary.Packaging;
using Microsoft.Practices.CompositeUI.Events;
using Microsoft.Practices.CompositeUI.WinForms;
using Intuit.Dalvevik.Foundations.Primary.VersionControl;

namespace Intuit.Dalvevik.Tax.Individual
{
	/// <summary>
	/// IndividualWorkItem is modeled as the application profile for WTE.
	/// It acts as the foundation model of the Tax Productivity Module.
	/// </summary>

	public class IndividualWorkItem : UserControlWorkItem
	{
		/// <summary>
		/// Injected through ServiceDependency and used by TransfersController to create the
		/// controller singleton when the work item holds none.
		/// </summary>
		private ITypeCatalogService myTypeCatalog;
        /// <summary>
        /// Starts false, so a Dispose(bool) call that reaches this class before DoDispose leaves
        /// the base class untouched.
        /// </summary>
        private bool _dispose = false;
        private IModuleLoaderService myLoader;
        /// <summary>
        /// These service fields stay null until OnInitialized fills them, so the file and return
        /// methods fail if they are called earlier.
        /// </summary>
        IContentAggregationService myContentAggregationService;
        IDataSourceService myDataSourceService;
        ITaxCoreService myTaxCoreService;
        IProjectService myProjectService;
        IRuntimeService myRuntimeService;
        /// <summary>
        /// Holds the raw bytes of a project file read while no runtime was active. LoadProject and
        /// CloseReturn clear it, and SaveProject writes it out when no project is open.
        /// </summary>
        byte[] myProjectBuffer;

        [ServiceDependency]
        public ITypeCatalogService TypeCatalog
        {
            get { return myTypeCatalog; }
            set { myTypeCatalog = value; }
        }

	    
        /// <summary>
        /// Runs the base teardown first, then sets the flag and calls Dispose(true), so the base
        /// Dispose runs here through the override.
        /// </summary>
        public override void DoDispose()
	    {
            base.DoDispose();
		    //Dispose(bool) only releases resources once this flag is set
            _dispose = true;
		    //Clean up managed and unmanged resources
		    Dispose(true);
		    GC.SuppressFinalize(this);
	    }

        [ServiceDependency]
        public IModuleLoaderService Loader
        {
            get { return myLoader; }
            set { myLoader = value; }
        }

		/// <summary>
		/// OnInitialized is being called after the Services are built and initialized.
		/// Hence, at this stage all the services are being loaded
		/// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

			//Calling the late loaded services
            myContentAggregationService = LateLoadServices.Get<IContentAggregationService>();
            myDataSourceService = LateLoadServices.Get<IDataSourceService>();
            myTaxCoreService = LateLoadServices.Get<ITaxCoreService>();
            myProjectService = LateLoadServices.Get<IProjectService>();
            myRuntimeService = LateLoadServices.Get<IRuntimeService>();
        }

        public ITaxCoreService TaxCoreService
        {
            get { return myTaxCoreService; }
        }

        /// <summary>
        /// Reads a saved session into the current session. If there is none, it first creates one
        /// through CreateReturn, which may also create a project when a runtime is active.
        /// TransferToCurrentCavSession also uses it to reload data from a temporary file.
        /// </summary>
        public void LoadCavSession(string fileName)
        {
            using (Stream oldSession = File.OpenRead(fileName))
            {
                ContextKey key;
                if (myContentAggregationService.Enumerate().Count == 0)
                {
                    key = CreateReturn();
                }
                else
                {
                    key = myContentAggregationService.Enumerate()[0];
                }
                myContentAggregationService.LoadSession(key, oldSession);
            }
        }

        /// <summary>
        /// Loads a project file and builds a session keyed by it. If no runtime is active, it only
        /// keeps the file's bytes.
        /// </summary>
        public void LoadProject(string fileName)
        {
            // Cleared first so bytes left from an earlier load cannot be written out by a later
            // SaveProject.
            myProjectBuffer = null;
            using(Stream project = File.OpenRead(fileName))
            {
                if(myRuntimeService.ActiveRuntime != null)
                {
                    ContextKey projectKey;
                    ContextKey oldSessionKey = null;
                    // An existing session is not keyed by the new project, so its key is kept and
                    // its data is moved once the new session exists.
                    if(myContentAggregationService.Enumerate().Count != 0)
                    {
                        Logger.Instance().Warn("Project should be loaded before CAV session");
                        Logger.Instance().Warn("Cav session will be recreated");
                        oldSessionKey = myContentAggregationService.Enumerate()[0];
                    }
                    // A zero-length file is treated as "no saved project", so a fresh project is
                    // created for the active runtime instead.
                    if(project.Length != 0)
                    {
                        projectKey = myProjectService.Load(myRuntimeService.ActiveRuntime.Key, project);
                    }
                    else
                    {
                        projectKey = myProjectService.Create(myRuntimeService.ActiveRuntime.Key);
                    }
                    // The new session has to exist before the transfer, because the transfer
                    // closes the old session and reloads its data into the first session still
                    // enumerated.
                    CreateCavSession(projectKey);
                    TransferToCurrentCavSession(oldSessionKey);
                }
                else
                {
                    // Convert.ToInt32 throws OverflowException for a file longer than int.MaxValue
                    // bytes.
                    int projectLength = Convert.ToInt32(project.Length);
                    myProjectBuffer = new byte[projectLength];
                    project.Read(myProjectBuffer, 0, projectLength);
                    Logger.Instance().Warn("Trying to load project without installed features");
                }
            }
        }

        /// <summary>
        /// When no session exists, no file is created at all.
        /// </summary>
        public void SaveCavSession(string fileName)
        {
            if(myContentAggregationService.Enumerate().Count > 0)
            {
                using(Stream cav = File.Create(fileName))
                {
                    ContextKey key = myContentAggregationService.Enumerate()[0];
                    myContentAggregationService.SaveSession(key, cav);
                }
            }
        }

        /// <summary>
        /// File.Create always creates or truncates the file, so with no open project and no
        /// buffered bytes the result is an empty file. After a load with no runtime, the buffered
        /// bytes are written back as they were read.
        /// </summary>
        public void SaveProject(string fileName)
        {            
            using(Stream project = File.Create(fileName))
            {
                if(myProjectService.Enumerate().Count == 0)
                {
                    //No project but we might have project data from previous load with features not installed
                    if(myProjectBuffer != null)
                    {
                        project.Write(myProjectBuffer, 0, myProjectBuffer.Length);
                    }
                }
                else
                {
                    ContextKey key = myProjectService.Enumerate()[0];
                    myProjectService.Save(key, project);
                }
            }
        }

        /// <summary>
        /// Copies an old session's data into the current session by saving it to a temporary file
        /// and loading it back. A null key means there is nothing to move.
        /// </summary>
        private void TransferToCurrentCavSession(ContextKey oldSessionKey)
        {
            if(oldSessionKey == null) return;

            string tmp = Path.GetTempFileName();
            try
            {
                using (Stream cav = File.OpenWrite(tmp))
                {
                    myContentAggregationService.SaveSession(oldSessionKey, cav);
                }
                // The old session is closed before reloading, so its key is gone from the
                // enumeration that LoadCavSession takes its target from.
                myContentAggregationService.CloseUserSession(oldSessionKey);
                LoadCavSession(tmp);
            }
            finally
            {
                // The temporary file is deleted even if the save or the load throws.
                File.Delete(tmp);
            }
        }

        /// <summary>
        /// Creates a session under the given key and attaches every tax-core data source. The
        /// project's own data source is added only when the key belongs to an open project, so a
        /// generated key gets none.
        /// </summary>
        private void CreateCavSession(ContextKey projectKey)
        {
            myContentAggregationService.CreateUserSession(projectKey);
            foreach (object each in myTaxCoreService.GetDataSources())
            {
                myContentAggregationService.AddDataSource(projectKey, each);
            }
            if(myProjectService.Enumerate().Contains(projectKey))
            {
                myContentAggregationService.AddDataSource(projectKey, myDataSourceService.GetDataSource(projectKey));
            }
        }

        /// <summary>
        /// Returns the key of the current session, creating one if needed. With no session it uses
        /// the first open project, or else creates a project if a runtime is active, or else
        /// generates a key that has no project.
        /// </summary>
        public ContextKey CreateReturn()
        {
            ContextKey returnKey;
            if(myContentAggregationService.Enumerate().Count == 0)
            {
                if(myProjectService.Enumerate().Count > 0)
                {
                    returnKey = myProjectService.Enumerate()[0];
                }
                else if(myRuntimeService.ActiveRuntime != null)
                {
                    returnKey = myProjectService.Create(myRuntimeService.ActiveRuntime.Key);
                }
                else
                {
                    returnKey = ContextKey.GenerateKey();
                }
                CreateCavSession(returnKey);
            }
            else
            {
                returnKey = myContentAggregationService.Enumerate()[0];
                // This handles a session whose key is not an open project, such as one made from a
                // generated key, once a runtime is active. It creates a project, moves the data
                // into a session keyed by it, and returns the project key.
                if(myRuntimeService.ActiveRuntime != null && !myProjectService.Enumerate().Contains(returnKey))
                {
                    ContextKey projectKey = myProjectService.Create(myRuntimeService.ActiveRuntime.Key);
                    CreateCavSession(projectKey);
                    TransferToCurrentCavSession(returnKey);
                    returnKey = projectKey;
                }
            }
            return returnKey;
        }

        /// <summary>
        /// Detaches the tax-core data sources, closes the project if the session key is one, and
        /// then closes the session.
        /// </summary>
        public void CloseReturn()
        {
            if(myContentAggregationService.Enumerate().Count > 0)
            {            
                ContextKey key = myContentAggregationService.Enumerate()[0];
                foreach (object each in myTaxCoreService.GetDataSources())
                {
                    myContentAggregationService.RemoveDataSource(key, each);
                }
				
                if(myProjectService.Enumerate().Contains(key))
                {
                    myProjectService.Close(key);
                }
                myContentAggregationService.CloseUserSession(key);
            }
            // Cleared whether or not a session existed, so a later SaveProject does not write
            // bytes from an earlier load.
            myProjectBuffer = null;
        }
		
        /// <summary>
        /// Returns true whatever the state of the return.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public bool GetIsDirty()
		{
			return true;
		}

		public Intuit.Dalvevik.Tax.Import.ITransfersController TransfersController
		{
			get 
			{
				// Returns the first controller already registered in the work item's Items.
				foreach (ITransfersController controller in Items.FindByType<ITransfersController>())
				{
					return controller ;
				}

				Logger.Instance().Trace("IndividualWorkItem.FindTransfersController() - Creating Singleton");
				// If none was found, a singleton is created under RootWorkItem through the
				// injected type catalog.
				return this.TypeCatalog.CreateSingleType<ITransfersController>(RootWorkItem);
			}
		}

		/// <summary>
		/// Disposing the model 
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2215:DisposeMethodsShouldCallBaseClassDispose", Justification="See comments above") ]
		protected override void Dispose(bool disposing)
        {
		    //See comment in DoDispose for _dispose
            if (_dispose)
            {
                // Passed to the base class only after DoDispose has set the flag.
                base.Dispose(disposing);                
            }
        }
    }
}
