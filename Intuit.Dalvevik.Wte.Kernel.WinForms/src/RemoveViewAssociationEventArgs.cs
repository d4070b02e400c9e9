using System;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    /// <summary>
    /// Holds the View associated with the RemoveViewAssociation event.
    /// </summary>
    public class RemoveViewAssociationEventArgs : EventArgs
    {
        /// <summary>
        /// The view is held as given; the event data copies nothing and null is not rejected, so
        /// handlers must allow for a null View.
        /// </summary>
        private IContentAggregationView myView;

        /// <summary>
        /// Gets or Sets the View that needs to be removed.
        /// </summary>
        public IContentAggregationView View
        {
            get { return myView; }
            set { myView = value; }
        }

        /// <summary>
        /// Constructor to initialize the View associated with event
        /// </summary>
        /// <param name="view">View to associated with this event</param>
        public RemoveViewAssociationEventArgs(IContentAggregationView view)
        {
            this.View = view;
        }
    }
}
