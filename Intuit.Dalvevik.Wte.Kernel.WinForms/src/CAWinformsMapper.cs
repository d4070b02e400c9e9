/*
 * Keeps a process-wide list of links between a ValueContext, its ControlContext, the
 * IContentAggregationView that shows it and the WinForms Control that renders it, and answers
 * lookups over that list. CAWinformsControlAssociation is a read-only record of one link, and
 * CAWinformsMapper holds the list behind a lazily created Instance. Lookups by view or value
 * context first store the wanted view and value context in two filter fields. They then run the
 * list's FindAll or RemoveAll with Match and clear the fields again, so the filters are shared
 * state that lasts for a single call. RemoveAssociations also raises ViewAssciationsRemoved after
 * the list has changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    /// <summary>
    /// class that contains the association between a ValueContext - ControlContext/ View.WinForm.Control
    /// </summary>
    public class CAWinformsControlAssociation
    {
        #region Constructors

        /// <summary>
        /// Values are stored as given and none is checked for null; the properties below only read
        /// them, so an association never changes after it is built.
        /// </summary>
        public CAWinformsControlAssociation(ValueContext valueContext, ControlContext controlContext, IContentAggregationView view, Control control)
        {
            myValueContext = valueContext;
            myControlContext = controlContext;
            myView = view;
            myControl = control;
        }

        #endregion

        #region IsAMatch

        /// <summary>
        /// object.Equals treats two nulls as equal and one null as unequal, and otherwise defers to
        /// ValueContext.Equals; a null argument therefore matches an association whose ValueContext
        /// is null.
        /// </summary>
        public bool IsAMatch(ValueContext valueContext)
        {
            return object.Equals(ValueContext, valueContext);
        }

        /// <summary>
        /// Same rule as the ValueContext overload, applied to the view.
        /// </summary>
        public bool IsAMatch(IContentAggregationView view)
        {
            return object.Equals(View, view);
        }
        #endregion

        #region Member varibles
        ValueContext myValueContext;
        ControlContext myControlContext;
        IContentAggregationView myView;
        Control myControl;
        #endregion

        #region Properties

        public ValueContext ValueContext
        {
            get
            {
                return myValueContext;
            }
        }

        public ControlContext ControlContext
        {
            get
            {
                return myControlContext;
            }
        }

        public IContentAggregationView View
        {
            get
            {
                return myView;
            }
        }

        public Control Control
        {
            get
            {
                return myControl;
            }
        }

        #endregion
    }

    /// <summary>
    /// Singleton CAWinformsMapper
    /// </summary>
    public class CAWinformsMapper
    {
        /// <summary>
        /// Private, so Instance is the only way to get a mapper; the list starts empty.
        /// </summary>
        private CAWinformsMapper()
        {
            myList = new List<CAWinformsControlAssociation>();
        }

        private List<CAWinformsControlAssociation> myList;

        private static CAWinformsMapper myCAWinformsMapper;

        private IContentAggregationView myViewFilter;
        private ValueContext myValueContextFilter;

        /// <summary>
        /// Creates the mapper on first read and returns that same object afterwards, so every
        /// caller shares one association list.
        /// </summary>
        public static CAWinformsMapper Instance
        {
            get
            {
                if (myCAWinformsMapper == null)
                {
                    myCAWinformsMapper = new CAWinformsMapper();
                }
                return myCAWinformsMapper;
            }
        }

        /// <summary>
        /// Appends without checking for duplicates or null; adding the same association twice makes
        /// the Find methods return it twice.
        /// </summary>
        public void AddAssociation(CAWinformsControlAssociation association)
        {
            myList.Add(association);
        }

        // match on the current view and ValueContext filters
        private bool Match(CAWinformsControlAssociation association)
        {
            if (association == null)
            {
                return false;
            }

            // A null filter means any, so with both filters cleared every non-null association
            // matches; e.g. FindByView(v) leaves the value-context filter null and selects every
            // association whose View equals v.
            return (myViewFilter == null || association.IsAMatch(myViewFilter)) &&
                   (myValueContextFilter == null || association.IsAMatch(myValueContextFilter));
        }

        private void ResetFilters()
        {
            myViewFilter = null;
            myValueContextFilter = null;
        }

        /// <summary>
        /// Removes all associations with the given view
        /// </summary>
        /// <param name="view">Input view</param>
        public void RemoveAssociations(IContentAggregationView view)
        {
            // A null view returns without removing anything or raising the event; as a filter,
            // null would select every association.
            if (view == null)
            {
                return;
            }

            // Clearing before setting makes the removal depend only on the view given here.
            ResetFilters();
            myViewFilter = view;

            // RemoveAll calls Match for each entry, and Match reads myViewFilter, which is why the
            // filter is set just above.
            myList.RemoveAll(Match);

            RemoveViewAssociationEventArgs e = new RemoveViewAssociationEventArgs(view);

            // Raised after the entries are gone, so handlers that query the mapper no longer find
            // this view's associations; it is raised even when nothing matched.
            myViewAssociationsRemoved(this, e);

            ResetFilters();
        }

        /// <summary>
        /// Starts with an empty handler so the call in RemoveAssociations works with no
        /// subscribers; callers can only remove handlers they added, so the field does not become
        /// null through the event.
        /// </summary>
        EventHandler<RemoveViewAssociationEventArgs> myViewAssociationsRemoved = delegate(object sender, RemoveViewAssociationEventArgs e) {};

        public event EventHandler<RemoveViewAssociationEventArgs> ViewAssciationsRemoved
        {
            add
            {
                myViewAssociationsRemoved += value;
            }
            remove
            {
                myViewAssociationsRemoved -= value;
            }
        }

        // find the association of a UI control
        public CAWinformsControlAssociation FindByUIControl(Control control)
        {
            // Compares references, since Control does not overload ==, and returns the first
            // association in insertion order whose Control is this one, or null when there is
            // none.
            foreach (CAWinformsControlAssociation item in myList)
            {
                if (item.Control == control)
                {
                    return item;
                }
            }

            return null;
        }

        // find using filter of a view and a value context
        public ICollection<CAWinformsControlAssociation> FindByValueContext(IContentAggregationView view, ValueContext valueContext)
        {
            // A null view or a null valueContext drops that condition, so passing both as null
            // returns every non-null association; FindAll returns a new list, so changing the
            // result does not touch the mapper's list.
            ResetFilters();
            myValueContextFilter = valueContext;
            myViewFilter = view;
            List<CAWinformsControlAssociation> list = myList.FindAll(this.Match);
            ResetFilters();

            return list;

        }

        // find using a view filter
        public ICollection<CAWinformsControlAssociation> FindByView(IContentAggregationView view)
        {
            // A null view returns every non-null association here, whereas RemoveAssociations
            // ignores null.
            ResetFilters();
            myViewFilter = view;
            List<CAWinformsControlAssociation> list = myList.FindAll(this.Match);
            ResetFilters();
            return list;

        }
    }
}
