/*
 * Hosts a forms view and a topic navigation tree as a late-loaded work item, and registers its
 * controller with the type catalog when the module loads. On initialization the controller loads a
 * logic assembly, creates a project and a user session for it, builds one helper per view,
 * subscribes to service and presenter events, and makes that project active. Topic selection, the
 * tax core service's start-flow event and the public StartFlow call all follow the same path:
 * build a FlowContext for the address, start it on the forms presenter with the current project
 * key and the "Forms" view category, then show both views. The current project key is shared state
 * and is cleared when its session closes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Permissions;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;

using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.Kernel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Logging;

using Intuit.Dalvevik.Map;

namespace Intuit.Dalvevik.Tax.Forms
{
    public partial class FormsController : LateLoadWorkItem
    {
        /// <summary>
        /// Workspace the forms view is shown in; when it is null, Show does nothing.
        /// </summary>
        public IWorkspace ContentWorkspace
        {
            get
            {
                return myContentWorkspace;
            }
            set
            {
                myContentWorkspace = value;
            }
        }

        /// <summary>
        /// Workspace the navigation tree is shown in; Show uses it only when ContentWorkspace is
        /// set.
        /// </summary>
        public IWorkspace NavigationWorkspace
        {
            get 
            { 
                return myNavigationWorkspace; 
            }
            set 
            { 
                myNavigationWorkspace = value; 
            }
        }

        public ITypeCatalogService TypeCatalog
        {
            get 
            { 
                return myTypeCatalog; 
            }
            set 
            { 
                myTypeCatalog = value; 
            }
        }

        /// <summary>
        /// Its ViewContextChanged event is subscribed in OnInitialized and removed in OnTerminated.
        /// </summary>
        public IContentAggregationService ContentAggregationService
        {
            get
            {
                return myContentAggregationService;
            }
            set
            {
                myContentAggregationService = value;
            }
        }

        /// <summary>
        /// Source of the start-flow event that OnInitialized subscribes to and OnTerminated
        /// removes.
        /// </summary>
        public ITaxCoreService TaxCoreService
        {
            get
            {
                return myTaxCoreService;
            }
            set
            {
                myTaxCoreService = value;
            }
        }

        public IProjectService ProjectService
        {
            get 
            { 
                return myProjectService; 
            }
            set 
            {
                myProjectService = value; 
            }
        }

        /// <summary>
        /// Loads the logic assembly into this work item during OnInitialized.
        /// </summary>
        public IModuleLoaderService Loader
        {
            get
            {
                return myLoader;
            }
            set
            {
                myLoader = value;
            }
        }

        public FormsController()
        {
            // One category instance, named "Forms", is passed to every Start call this controller
            // makes.
            myViewCategory = new ViewCategoryContext("Forms");
        }

        #region Public Methods
        /// <summary>
        /// Starts the given flow in the forms view and shows it.
        /// </summary>
        /// <param name="flow"></param>
        public void StartFlow(string flow)
        {
            FlowContext startingPoint = new FlowContext();
            startingPoint.Address = flow;
            // Uses the current project key, which may be null once that project's session has
            // closed.
            myFormsWorkItemHelper.ActivePresenter.Start(myProjectKey, startingPoint, myViewCategory);
            // Shows both views and re-applies the same key to both presenters.
            Show(myProjectKey);
            
        }

        /// <summary>
        /// Shows the forms and navigation views and makes the given project active.
        /// </summary>
        /// <param name="projectKey"></param>
        public void Show(ContextKey projectKey)
        {
            // When ContentWorkspace is null, neither view is shown and the active project is left
            // unchanged.
            if (ContentWorkspace != null)
            {
                myFormsWorkItemHelper.Show(ContentWorkspace);
                myNavigationWorkItemHelper.Show(NavigationWorkspace);

                ChangeActiveProject(projectKey);
            }
        }
        #endregion Public Methods

        #region WorkItem overrides

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The logic assembly is resolved from the execution path and loaded into this work
            // item before the late-loaded services are fetched.
            string asm = "Intuit.Dalvevik.Wte.Kernel.Logic.dll";
            string completePath = PathFinder.GetCompleteExecutionPath(asm); 
            Assembly logicAsm = Assembly.LoadFile(completePath);
            Loader.Load(this, logicAsm);

            IRuntimeService runtimeService = LateLoadServices.Get<IRuntimeService>();
		    IProjectService projectService = LateLoadServices.Get<IProjectService>();

            // Creates a project for the active runtime and opens a content aggregation user
            // session keyed by it; this key becomes the active project at the end of
            // initialization.
            ContextKey projectKey = projectService.Create(runtimeService.ActiveRuntime.Key);
            IContentAggregationService contentAggregationService = LateLoadServices.Get<IContentAggregationService>();
            contentAggregationService.CreateUserSession(projectKey);

            // Each helper manages one view and its presenter; adding them to Items places them in
            // this work item, and the handlers below reach the views through their
            // ActivePresenter.
            myFormsWorkItemHelper = new SingleViewWorkItemHelper<IContentAggregationViewForms, ContentAggregationPresenter>();
            myNavigationWorkItemHelper = new SingleViewWorkItemHelper<TreeTopicNavigator, TopicNavigationPresenter>();
            Items.Add(myFormsWorkItemHelper);
            Items.Add(myNavigationWorkItemHelper);
            
            // These subscriptions go through the injected service properties, not the instances
            // fetched above, so those properties must already be set when initialization runs.
            this.TaxCoreService.EasyStepStartFlowEvent += new EventHandler<EasyStepStartFlowEventArgs>(TaxCoreService_FormsStartFlowEvent);
            this.ContentAggregationService.ViewContextChanged += new EventHandler<ViewContextEventArgs>(ContentAggregationService_ViewContextChanged);

            // Setting Style Sheet

            myFormsWorkItemHelper.ActiveView.SetStyleSheet("Familiar_TTax_Stylesheet.xml");

            /* Subscribing to the events that we're interested in */
            myFormsWorkItemHelper.ActivePresenter.ClosingUserSession += new EventHandler<SessionEventArgs>(ContentAggregationService_ClosingUserSession);
            // A navigation topic selection starts a flow in the forms view.
            myNavigationWorkItemHelper.ActivePresenter.TopicSelected += new EventHandler<TopicSelectedEventArgs>(ActivePresenter_TopicSelected);

            //after the controller has setup the active project, set it from the beginning.
            ChangeActiveProject(projectKey);
        }


        protected override void OnTerminated()
        {
            base.OnTerminated();
            // Removing a newly created delegate still undoes the subscription, because delegate
            // removal matches on target and method.
            TaxCoreService.EasyStepStartFlowEvent -= new EventHandler<EasyStepStartFlowEventArgs>(TaxCoreService_FormsStartFlowEvent);
            ContentAggregationService.ViewContextChanged -= new EventHandler<ViewContextEventArgs>(ContentAggregationService_ViewContextChanged);

            /* unregistering from the events that we've subscribed */
            myFormsWorkItemHelper.ActivePresenter.ClosingUserSession -= new EventHandler<SessionEventArgs>(ContentAggregationService_ClosingUserSession);
            myNavigationWorkItemHelper.ActivePresenter.TopicSelected -= new EventHandler<TopicSelectedEventArgs>(ActivePresenter_TopicSelected);
  
        }

        #endregion WorkItem overrides
        #region Private EventHandlers

        /// <summary>
        /// A User selected a Navigation Topic.
        /// Show the associated flow in the content workspace
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ActivePresenter_TopicSelected(object sender, TopicSelectedEventArgs e)
        {

            // Same start-and-show sequence as StartFlow, with the selected topic as the flow
            // address.
            FlowContext newFlowContext = new FlowContext();
            newFlowContext.Address = e.NewTopic;
            myFormsWorkItemHelper.ActivePresenter.Start(myProjectKey, newFlowContext, myViewCategory);
            Show(myProjectKey);
        }

        /// <summary>
        /// If our session is being closed, set ourselves back to a bogus state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ContentAggregationService_ClosingUserSession(object sender, SessionEventArgs e)
        {
            //if our active project is being closed...
            if( myProjectKey!=null && e.ProjectKey==myProjectKey  )
                myProjectKey=null;

        }

        /// <summary>
        /// Change the active Project used for the Content Aggregation and Navigation events
        /// </summary>
        /// <param name="activeProjectKey"></param>
        private void ChangeActiveProject(ContextKey activeProjectKey)
        {
            // Both presenters receive the same key, so forms content and navigation refer to one
            // project after each change.
            myProjectKey = activeProjectKey;

            myFormsWorkItemHelper.ActivePresenter.CurrentSessionKey = myProjectKey;
            myNavigationWorkItemHelper.ActivePresenter.ActiveProject = myProjectKey;
        }

        /// <summary>
        /// Starts the requested flow in the forms view and shows it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TaxCoreService_FormsStartFlowEvent(object sender, EasyStepStartFlowEventArgs e)
        {
            // Same sequence as StartFlow, with the address taken from the event's Flow.
            FlowContext startingPoint = new FlowContext();
            startingPoint.Address = e.Flow;
            myFormsWorkItemHelper.ActivePresenter.Start(myProjectKey, startingPoint, myViewCategory);
            Show(myProjectKey);
        }

        void ContentAggregationService_ViewContextChanged(object sender, ViewContextEventArgs e)
        {
            object viewId = e.View.ViewId;
        }

        #endregion Private EventHandlers
    }

    public partial class FormsModuleInit : ModuleInit
    {
        public ITypeCatalogService TypeCatalog
        {
            get
            {
                return myTypeCatalog;
            }
            set
            {
                myTypeCatalog = value;
            }
        }

        /// <summary>
        /// Runs the base load first, then makes FormsController the default type the catalog hands
        /// out.
        /// </summary>
        public override void Load()
        {
            base.Load();
            TypeCatalog.RegisterDefaultType<FormsController>();
        }
    }
}
