using System;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Tax.Interfaces;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Modules;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Intuit.Dalvevik.Tax.Interview
{
	/// <summary>
	/// Controller for Interview. Internal flows are handled directly
	/// by EasyStepController. External flows are passed
	/// to TaxCoreService. This is a work item child of TaxCore.
	/// </summary>
	public class EasyStepController : LateLoadWorkItem, IEasyStepController
	{
		#region Data Members

		/// <summary>
		/// Holds the single Interview view and its presenter for this work item.
		/// </summary>
		private SingleViewWorkItemHelper<IContentAggregationViewInterview, ContentAggregationPresenter> myEasyStepWorkItemHelper;
		/// <summary>
		/// Every flow this controller starts is placed in the "Interview" view category.
		/// </summary>
		private ViewCategoryContext myViewCategory = new ViewCategoryContext("Interview");
		private ContextKey myProjectKey;
		private IWorkspace myContentWorkspace;
		private ITypeCatalogService myTypeCatalog;
		private IContentAggregationService myContentAggregationService;
		private ITaxCoreService myTaxCoreService;

		#endregion

		#region Public Properties

		/// <summary>
		/// Workspace in which the Interview view is shown.
		/// </summary>
		public IWorkspace ContentWorkspace
		{
			get { return myContentWorkspace; }
			set { myContentWorkspace = value; }
		}

		/// <summary>
		/// Dependency injection of Type Catalog.
		/// </summary>
		[ServiceDependency]
		public ITypeCatalogService TypeCatalog
		{
			get { return myTypeCatalog; }
			set { myTypeCatalog = value; }
		}

		/// <summary>
		/// Dependency injection of ContentAggregationService.
		/// </summary>
		[LateLoadServiceDependency]
		public IContentAggregationService ContentAggregationService
		{
			get { return myContentAggregationService; }
			set { myContentAggregationService = value; }
		}

		/// <summary>
		/// Dependency injection of TaxCoreService.
		/// </summary>
		[LateLoadServiceDependency]
		public ITaxCoreService TaxCoreService
		{
			get { return myTaxCoreService; }
			set { myTaxCoreService = value; }
		}

		#endregion

		#region Constructors

		public EasyStepController()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Start an EZ flow in the Interview view and show it.
		/// </summary>
		/// <param name="flow"></param>
		public void StartFlow(string flow)
		{
			// Times the start-up of the flow and the display of the view together, for the debug
			// log only.
			DateTime start = DateTime.Now;
			FlowContext flowContext = new FlowContext();
			flowContext.Address = flow;
			// Relies on OnInitialized having created the helper. Calling this before
			// initialization throws a NullReferenceException.
			myEasyStepWorkItemHelper.ActivePresenter.Start(myProjectKey, flowContext, myViewCategory);
			// Showing after Start means the view appears with the new flow already loaded.
			Show(myProjectKey);
			DateTime end = DateTime.Now;
			Logger.Instance().Debug("TaxCore StartFlow in " + end.Subtract(start).TotalSeconds.ToString() + " seconds.");
		}

		/// <summary>
		/// Bring the Interview Work Item view to the top.
		/// </summary>
		/// <param name="projectKey">
		/// The project to activate when the Interview view is shown.
		/// </param>
		public void Show(ContextKey projectKey)
		{
			// Without a workspace nothing is shown, and the active project is not changed either.
			if (ContentWorkspace != null)
			{
				myEasyStepWorkItemHelper.Show(ContentWorkspace);
				ChangeActiveProject(projectKey);
			}
		}

		protected override void OnInitialized()
		{
			// Base initialization runs first, so the late-load services used below are in place
			// before this code uses them.
			base.OnInitialized();

			// get our local catalog key so we can stay within our own session
			myProjectKey = LateLoadServices.Get<IContentAggregationService>().Enumerate()[0];

			// set up the interview work item helper
			myEasyStepWorkItemHelper = new SingleViewWorkItemHelper<IContentAggregationViewInterview, ContentAggregationPresenter>();
			// Adding the helper to Items ties its lifetime to this work item.
			this.Items.Add(myEasyStepWorkItemHelper);

			// registering event handlers
			TaxCoreService.EasyStepStartFlowEvent += new System.EventHandler<EasyStepStartFlowEventArgs>(TaxCoreService_EzStartFlowEvent);
			// Subscribed after the helper exists, because both handlers reach into the helper or
			// the project key.
			ContentAggregationService.ViewContextChanged += new EventHandler<ViewContextEventArgs>(ContentAggregationService_ViewContextChanged);

			// set the style sheet for Interview
			myEasyStepWorkItemHelper.ActiveView.SetStyleSheet("Familiar_TTax_Stylesheet.xml");

			// add EasyStepController to the Interview's active presenter's ClosingUserSession event
			myEasyStepWorkItemHelper.ActivePresenter.ClosingUserSession
				+= new EventHandler<SessionEventArgs>(ContentAggregationService_ClosingUserSession);

			// set the active project
			ChangeActiveProject(myProjectKey);
		}

		protected override void OnTerminated()
		{
			base.OnTerminated();

			// Removal with a new delegate works because delegates compare equal by target and
			// method.
			TaxCoreService.EasyStepStartFlowEvent -= new System.EventHandler<EasyStepStartFlowEventArgs>(TaxCoreService_EzStartFlowEvent);
			ContentAggregationService.ViewContextChanged -= new EventHandler<ViewContextEventArgs>(ContentAggregationService_ViewContextChanged);
			myEasyStepWorkItemHelper.ActivePresenter.ClosingUserSession -= new EventHandler<SessionEventArgs>(ContentAggregationService_ClosingUserSession);
		}

		private void ContentAggregationService_ClosingUserSession(object sender, SessionEventArgs e)
		{
			// Clearing the key is limited to the session this controller tracks, so closing
			// another project's session leaves the active key untouched.
			if (myProjectKey != null && e.ProjectKey == myProjectKey)
			{
				// After this, StartFlow and Show pass a null key until ChangeActiveProject sets a
				// new one.
				myProjectKey = null;		
			}
		}

		/// <summary>
		/// Keeps the stored key and the presenter's session key in step. Set the key through this
		/// method rather than on the field alone.
		/// </summary>
		private void ChangeActiveProject(ContextKey activeProjectKey)
		{
			myProjectKey = activeProjectKey;
			myEasyStepWorkItemHelper.ActivePresenter.CurrentSessionKey = myProjectKey;
		}

		/// <summary>
		/// Event handler for Interview work item. Assume only one project
		/// is allowed for this work item, so the projectKey parameter isn't
		/// really needed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TaxCoreService_EzStartFlowEvent(object sender, EasyStepStartFlowEventArgs e)
		{
			// The project key in the event is not used. Flows always run in the current project.
			StartFlow(e.Flow);
		}

		/// <summary>
		/// Event handler for Interview work item.
		///	Logs no trigger or unknown triggers to help
		/// diagnose flows.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ContentAggregationService_ViewContextChanged(object sender, ViewContextEventArgs e)
		{
			// Only a change to a context with no view ID is treated as the end of a flow; changes
			// that land on a view are ignored here.
			if (e.View.ViewId == null)
			{
				if (e.Action.Type == ActionType.External)
				{
					// An external action with an empty or null value still reports a result,
					// falling back to the generic exit code, so the core service always hears that
					// the flow ended.
					if ((e.Action.ActionValue != null) &&
						(e.Action.ActionValue.Length > 0))
					{
						TaxCoreService.SendEasyStepResultCodeString(e.Action.ActionValue);
					}
					else
					{
						TaxCoreService.SendEasyStepResultCode(EasyStepResultCodeType.Exit_Generic);
					}
				}
				else if (e.Action.Type == ActionType.Abort)
				{
					TaxCoreService.SendEasyStepResultCode(EasyStepResultCodeType.Abandon);
				}
				else
				{
					// Actions other than External and Abort are only logged, and no result code is
					// sent for them.
					Logger.Instance().Log(SpcfLevel.Trace, "View Context Changed - Unknown action - " + e.Action.Type.ToString());
				}
			}

		}


		#endregion
	}
}
