/*
 * Creates one view and one presenter for a parent WorkItem and shows the view in a workspace. The
 * view comes from the late-load type catalog, so its module can be loaded on demand; the presenter
 * comes from its parameterless constructor. The ActiveView and ActivePresenter setters keep the
 * current objects in the parent's Items and remove the ones they replace. LoadViewsAndPresenters
 * is an injection method, so it runs when the container builds the helper. Show calls it again,
 * and it fills only the members that are still null.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    public class SingleViewWorkItemHelper<TView, TPresenter>
        where TPresenter : new()
    {
        private WorkItem myParentWorkItem;
        private LateLoadTypeCatalogService myTypeCatalog;
        private TView myView;
        private TPresenter myPresenter;
        private IWorkspace myWorkspace;
        /// <summary>
        /// Injected. The view and presenter setters dereference it, so it must be set before either
        /// is assigned.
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
        [ServiceDependency]
        public LateLoadTypeCatalogService TypeCatalog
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
        public TView ActiveView
        {
            get
            {
                return myView;
            }

            set
            {
                // The old object is removed only if it is still in Items. Assigning null just
                // removes the current one.
                if (myView != null)
                {
                    if (ParentWorkItem.Items.ContainsObject(myView))
                    {
                        ParentWorkItem.Items.Remove(myView);
                    }
                }
                myView = value;
                if (myView != null)
                {
                    ParentWorkItem.Items.Add(myView);
                }
            }
        }
        public TPresenter ActivePresenter
        {
            get
            {
                return myPresenter;
            }

            set
            {
                if (myPresenter != null)
                {
                    if (ParentWorkItem.Items.ContainsObject(myPresenter))
                    {
                        ParentWorkItem.Items.Remove(myPresenter);
                    }
                }
                myPresenter = value;
                if (myPresenter != null)
                {
                    ParentWorkItem.Items.Add(myPresenter);
                }
            }
        }

        public void Show(IWorkspace workspace)
        {
            // Throws before anything is created, so a failed Show has no side effects.
            if(workspace==null)
                throw new ArgumentNullException("workspace");

            LoadViewsAndPresenters();

            myWorkspace = workspace;
            myWorkspace.Show(ActiveView);
        }
        [InjectionMethod]
        public virtual void LoadViewsAndPresenters()
        {
            // Existing objects are kept, so repeated calls, such as injection followed by Show,
            // create each object at most once.
            if (ActiveView == null)
            {
                ActiveView = TypeCatalog.CreateSingleType<TView>(ParentWorkItem);
            }
            if (ActivePresenter == null)
            {
                ActivePresenter = new TPresenter();
            }
        }
    }
}
