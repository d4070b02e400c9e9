using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Events;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.ObjectBuilder;

using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;

namespace Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation
{
    /// <summary>
    /// Controller that helps with implementation of the MVP architectural pattern for topic navigation.
    /// </summary>
    public class TopicNavigationPresenter
    {

        #region Fields

        /// <summary>
        /// Work item that is the parent of the work item into which
        /// this controller class is injected.
        /// </summary>
        private WorkItem myParentWorkItem;

		private IContentAggregationService myContentAggregationService = null;

        /// <summary>
        ///Represenst the project currently being displayed, if any.
        /// </summary>
        private ContextKey myActiveProject = null;

        #endregion

        #region Event delegates

        /// <summary>
        /// Indicates that one of the views for this controller has selected a topic
        /// (to some degree -- buy selected but not necessarily opened).
        /// </summary>
        public event EventHandler<TopicSelectedEventArgs> TopicSelected = delegate { };

        #endregion

        #region Services

        /// <summary>
        /// Parent work item.
        /// </summary>
        [ServiceDependency]
        public WorkItem ParentWorkItem
        {
            get
            {
                return myParentWorkItem;
            }
            set
            {
                myParentWorkItem = value;
            }
        }

		/// <summary>
		/// The service to get information about topics.
		/// </summary>
		[LateLoadServiceDependency]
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
        ///Represenst the project currently being displayed, if any.
        /// </summary>
        public ContextKey ActiveProject
        {
            get
            {
                return myActiveProject;
            }
            set
            {
                myActiveProject = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// All <see cref="ITopicNavigationView"/>s of the parent.
        /// </summary>
        protected ICollection<ITopicNavigationView> ViewCollection
        {
            get
            {
                // Queried on every access, so views added to the parent work item after
                // initialization are included here but were never wired by Intialize.
                return this.ParentWorkItem.Items.FindByType<ITopicNavigationView>();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The doing work method.
        /// </summary>
        [InjectionMethod]
        public void Intialize()
        {
            // Runs once at injection; each view gets exactly one subscription per handler, and a
            // second call would subscribe them twice and double every event.
            foreach (ITopicNavigationView view in ViewCollection)
            {
                view.ViewLoaded += new EventHandler<EventArgs>(view_ViewLoaded);
                view.TopicChosen += new EventHandler<TopicSelectedEventArgs>(view_TopicSelected);
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Reloads the view.
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">Arguments of event.</param>
        private void view_ViewLoaded(object sender, EventArgs e)
        {
            // Only the "TNformlist" topic type is passed, so every view is limited to form-list
            // topics regardless of which view raised the load.
            List<string> validTypes = new List<string>();
            validTypes.Add("TNformlist");

            // Any single view loading refreshes all views, so a view that loads later triggers
            // another SetTopics on views already filled.
            foreach (ITopicNavigationView view in ViewCollection)
            {
                view.SetTopics(validTypes);
            }
        }

        /// <summary>
        /// Handler to bubble formlist events up.
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">Arguments of event.</param>
		private void view_TopicSelected(object sender, TopicSelectedEventArgs e)
		{
			// The sender is the originating view, not this presenter, so listeners can tell which
			// view made the choice. The event is initialized with an empty delegate, so raising it
			// never needs a null check.
			TopicSelected(sender, e);
		}

        #endregion

    }
}
