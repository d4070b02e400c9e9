using Microsoft.Practices.CompositeUI;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Microsoft.Practices.ObjectBuilder;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation
{
    /// <summary>
    /// Content Aggregation Presenter
    /// </summary>
    public class ContentAggregationPresenter
    {
        /// <summary>
        /// Member for storing Parent work item.
        /// </summary>
        WorkItem myParentWorkItem = null;

        /// <summary>
        /// Parent work item property
        /// </summary>
        private WorkItem ParentWorkItem
        {
            get
            {
                return myParentWorkItem;
            }
            set
            {
                if (null != myParentWorkItem)
                {
                    // Handlers are unhooked from the old work item before the swap. Otherwise a
                    // replaced work item would keep routing item events into this presenter.
                    myParentWorkItem.Items.Added -= Items_Added;
                    myParentWorkItem.Items.Removed -= Items_Removed;
                }

                myParentWorkItem = value;

                if (null != myParentWorkItem)
                {
                    myParentWorkItem.Items.Added += Items_Added;
                    myParentWorkItem.Items.Removed += Items_Removed;
                }
            }
        }

        /// <summary>
        /// Handles event of QM Page Item removal.
        /// </summary>
        /// <param name="sender">Decodes who raised the event.</param>
        /// <param name="e">Contains event Arguments.</param>
        private void Items_Removed(object sender, Microsoft.Practices.CompositeUI.Utility.DataEventArgs<object> e)
        {
            // Only items that implement IContentAggregationView have event wiring to undo. Any
            // other item type added to the work item is ignored.
            if (typeof(IContentAggregationView).IsAssignableFrom(e.Data.GetType()))
            {
                IContentAggregationView contentAggregationView = e.Data as IContentAggregationView;
                contentAggregationView.SetValue -= new System.EventHandler<SetValueEventArgs>(View_SetValue);
                contentAggregationView.Action -= new System.EventHandler<ActionEventArgs>(View_Action);
            }
        }

        /// <summary>
        /// Handles event of QM Page Item addition.
        /// </summary>
        /// <param name="sender">Decodes who raised the event.</param>
        /// <param name="e">Contains event Arguments.</param>
        private void Items_Added(object sender, Microsoft.Practices.CompositeUI.Utility.DataEventArgs<object> e)
        {
            // New views added after initialization get the same SetValue and Action wiring as the
            // views found in Intialize.
            if (typeof(IContentAggregationView).IsAssignableFrom(e.Data.GetType()))
            {
                IContentAggregationView contentAggregationView = e.Data as IContentAggregationView;
                contentAggregationView.SetValue += new System.EventHandler<SetValueEventArgs>(View_SetValue);
                contentAggregationView.Action += new System.EventHandler<ActionEventArgs>(View_Action);
            }
        }

        /// <summary>
        /// Page View Collection
        /// </summary>
        protected ICollection<IContentAggregationView> ViewCollection
        {
            get
            {
                return ParentWorkItem.Items.FindByType<IContentAggregationView>();
            }
        }

        /// <summary>
        /// Starts the flow
        /// </summary>
        /// <param name="sessionKey"></param>
        /// <param name="flowContext"></param>
        /// <param name="viewCategoryContext"></param>
        /// <returns></returns>
        public CavViewInfo Start(ContextKey sessionKey, FlowContext flowContext, ViewCategoryContext viewCategoryContext)
        {
            ContentAggregationService.StartFlow(sessionKey, flowContext);

            ActionContext actionContext = new ActionContext();
            actionContext.Type = ActionType.ReloadView;
            // ReloadView asks for the current view of the newly started flow. It stores the result
            // before it returns.
            actionContext.ActionValue = string.Empty;//File name is not needed for this action
            CavViewInfo cavViewInfo = ContentAggregationService.GetCurrentView(sessionKey, viewCategoryContext, actionContext);
            // The indexer is used instead of Add, so starting a session that already exists
            // replaces its stored view rather than throwing.
            mySessionViewDictionary[sessionKey] = cavViewInfo;

            return cavViewInfo;
        }

        /// <summary>
        /// Remove the session data for the given session
        /// </summary>
        /// <param name="sessionKey"></param>
        private void RemoveSession(ContextKey sessionKey)
        {
            // The key is checked before removal, so a close notice for an unknown or already
            // removed session does nothing.
            if (mySessionViewDictionary.ContainsKey(sessionKey))
            {
                mySessionViewDictionary.Remove(sessionKey);
            }
        }
        /// <summary>
        /// Event for closing a user session
        /// </summary>

        public event System.EventHandler<SessionEventArgs> ClosingUserSession = delegate { };

        /// <summary>
        /// Content aggregation Service
        /// </summary>
        private IContentAggregationService ContentAggregationService
        {
            get { return myContentAggregationService; }
            set
            {
                myContentAggregationService = value;
                // Unlike ParentWorkItem, this setter never unhooks the previous service. Assigning
                // again adds the handlers to each service in turn.
                if (null != myContentAggregationService)
                {
                    myContentAggregationService.ValueChanged += new System.EventHandler<ValueChangedEventArgs>(ContentAggregationService_ValueChanged);
                    myContentAggregationService.ClosingUserSession += new System.EventHandler<SessionEventArgs>(ContentAggregationService_ClosingUserSession);
                }
            }
        }
        /// <summary>
        /// Closes an active session
        /// </summary>
        /// <param name="sender">Contains source of event.</param>
        /// <param name="e">Contains event data</param>
        void ContentAggregationService_ClosingUserSession(object sender, SessionEventArgs e)
        {
            // The session entry is dropped before listeners are told. Any handler that reads the
            // view for that session finds it gone.
            RemoveSession(e.ProjectKey);

            // Never null: the event starts with an empty delegate, so raising it needs no null
            // check.
            this.ClosingUserSession(this, e);
        }

        /// <summary>
        /// Handler for value change events from the content aggregation service
        /// </summary>
        /// <param name="sender">Contains source of event.</param>
        /// <param name="e">Contains event data</param>
        void ContentAggregationService_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Every registered view receives every change with its value address. Filtering is
            // left to each view.
            foreach (IContentAggregationView view in ViewCollection)
            {
                view.UpdateValue(e.ValueAddress, e.Value);
            }
        }

        /// <summary>
        /// Function to display the Views
        /// </summary>
        private void DisplayView()
        {
            CavView cavView = null;
            // With no current session, or one not yet started, every view is passed a null
            // CavView.
            if ((null != CurrentSessionKey) && mySessionViewDictionary.ContainsKey(CurrentSessionKey))
            {
                cavView = mySessionViewDictionary[CurrentSessionKey].CavView;
            }

            foreach (IContentAggregationView view in ViewCollection)
            {
                view.Display(cavView);
            }
        }

        /// <summary>
        /// Key of the current session
        /// </summary>
        public ContextKey CurrentSessionKey
        {
            get { return myCurrentSessionKey; }

            set
            {
                myCurrentSessionKey = value;

                // Changing the session redisplays at once, even when the same key is assigned
                // again.
                DisplayView();
            }
        }

        /// <summary>
        /// IOC Initialization.
        /// </summary>
        [InjectionMethod]
        public void Intialize([LateLoadServiceDependency] IContentAggregationService cavService,
            [ServiceDependency] WorkItem parentWorkItem)
        {
            // The service is assigned before the work item, so its events are hooked before any
            // view is wired up.
            ContentAggregationService = cavService;

            ParentWorkItem = parentWorkItem;

            // Views already in the work item never raise Items_Added, so they are wired here.
            // Views added later are wired by Items_Added.
            foreach (IContentAggregationView view in ViewCollection)
            {
                view.SetValue += new System.EventHandler<SetValueEventArgs>(View_SetValue);
                view.Action += new System.EventHandler<ActionEventArgs>(View_Action);
            }
        }

        /// <summary>
        /// Handler for View_Action Event
        /// </summary>
        /// <param name="sender">Contains source of event.</param>
        /// <param name="e">Contains event data</param>
        void View_Action(object sender, ActionEventArgs e)
        {
            // The navigation actions, and an external result that ends the flow, fetch a fresh view
            // from the service, store it for the current session, and redisplay it in every view.
            if ((ActionType.ActivateNextView == e.ActionContext.Type) ||
                (ActionType.ReloadView == e.ActionContext.Type) ||
                (ActionType.External == e.ActionContext.Type))
            {
                // Only actions raised by a view object are honoured. An Action raised with any
                // other sender is ignored for navigation.
                IContentAggregationView viewCaller = sender as IContentAggregationView;
                if (null != viewCaller)
                {
                    // Assumes the current session was opened by Start and is still open. Without
                    // its entry, or with a null CurrentSessionKey, the dictionary indexer throws.
                    ViewCategoryContext viewCategoryContext = mySessionViewDictionary[CurrentSessionKey].ViewContext.CategoryContext;
                    CavViewInfo cavViewInfo = ContentAggregationService.GetCurrentView(CurrentSessionKey,
                                                                                        viewCategoryContext,
                                                                                        e.ActionContext);
                    mySessionViewDictionary[CurrentSessionKey] = cavViewInfo;

                    DisplayView();
                }
            }
            else if (e.ActionContext.Type == ActionType.CloseView)
            {
                // CloseView is passed to the service without changing the stored view. Any
                // resulting session close arrives through the service's ClosingUserSession event.
                ContentAggregationService.HandleAction(CurrentSessionKey, e.ActionContext);
            }
        }

        /// <summary>
        /// Handler for Set Value Events
        /// </summary>
        /// <param name="sender">Contains source of event.</param>
        /// <param name="e">Contains event data</param>
        void View_SetValue(object sender, SetValueEventArgs e)
        {
            // Values are always written to the current session, whichever session the sending view
            // last displayed.
            this.ContentAggregationService.SetValue(CurrentSessionKey, e.ValueAddress, e.Value);
        }

        /// <summary>
        /// Member for the key of the current session
        /// </summary>
        private ContextKey myCurrentSessionKey;

        /// <summary>
        /// Member for holding Content Aggregation Service 
        /// </summary>
        private IContentAggregationService myContentAggregationService = null;

        /// <summary>
        /// Dictionary to maintain session and Current view information
        /// </summary>
        private Dictionary<ContextKey, CavViewInfo> mySessionViewDictionary = new Dictionary<ContextKey, CavViewInfo>();
    }
}
