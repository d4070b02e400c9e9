// Stand-in for the Composite UI Application Block (Microsoft.Practices.CompositeUI), written from this
// project's callers: the work item, its collections and its lifecycle.
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// A container of services, items and child work items. A child made through WorkItems.AddNew gets its
    /// collections (services chained to the parent's), then InitializeServices, then injection in the
    /// parent's context, then OnInitialized. Dispose terminates it once: children and disposable items are
    /// disposed, OnTerminated runs and it leaves its parent.
    /// </summary>
    public class WorkItem : IDisposable
    {
        private WorkItem myParent;
        private Builder myBuilder;
        private WorkItemLocator myLocator;
        private ServiceCollection myServices;
        private List<object> myObjects;
        private ManagedObjectCollection<object> myItems;
        private ManagedObjectCollection<WorkItem> myWorkItems;
        private bool myTerminated;

        public WorkItem()
        {
        }

        public ServiceCollection Services
        {
            get { return myServices; }
        }

        public ManagedObjectCollection<object> Items
        {
            get { return myItems; }
        }

        public ManagedObjectCollection<WorkItem> WorkItems
        {
            get { return myWorkItems; }
        }

        public WorkItem Parent
        {
            get { return myParent; }
        }

        public WorkItem RootWorkItem
        {
            get
            {
                WorkItem root = this;
                while (root.myParent != null)
                    root = root.myParent;
                return root;
            }
        }

        /// <summary>Starts the work item.</summary>
        public void Run()
        {
            OnRunStarted();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing || myTerminated || myObjects == null)
                return;
            myTerminated = true;

            foreach (WorkItem child in new List<WorkItem>(myWorkItems))
                child.Dispose();
            OnTerminated();
            foreach (object item in myObjects.ToArray())
            {
                IDisposable disposable = item as IDisposable;
                if (disposable != null && !(item is WorkItem))
                    disposable.Dispose();
            }
            myObjects.Clear();
            if (myParent != null && myParent.myObjects != null && myParent.myObjects.Contains(this))
                myParent.WorkItems.Remove(this);
        }

        /// <summary>Runs once, after Services and Items exist and before anything is injected into this work item.</summary>
        protected virtual void InitializeServices()
        {
        }

        protected virtual void OnInitialized()
        {
        }

        protected virtual void OnRunStarted()
        {
        }

        protected virtual void OnTerminated()
        {
        }

        #region Framework side

        internal Builder Builder
        {
            get { return myBuilder; }
        }

        internal IReadWriteLocator Locator
        {
            get { return myLocator; }
        }

        internal List<object> Objects
        {
            get { return myObjects; }
        }

        /// <summary>Gives the work item its parent, its collections and a service collection chained to the parent's.</summary>
        internal void Attach(WorkItem parent, Builder builder)
        {
            myParent = parent;
            myBuilder = builder;
            myLocator = new WorkItemLocator(this);
            myObjects = new List<object>();
            myServices = new ServiceCollection(null, myLocator, builder, parent == null ? null : parent.Services);
            myItems = new ManagedObjectCollection<object>(this);
            myWorkItems = new ManagedObjectCollection<WorkItem>(this);
        }

        internal void CallInitializeServices()
        {
            InitializeServices();
        }

        internal void FinishInitialization()
        {
            OnInitialized();
        }

        internal void RaiseAdded(object item)
        {
            myItems.RaiseAdded(item);
            myWorkItems.RaiseAdded(item);
        }

        internal void RaiseRemoved(object item)
        {
            myItems.RaiseRemoved(item);
            myWorkItems.RaiseRemoved(item);
        }

        /// <summary>Answers the builder: the work item itself for WorkItem dependencies, else its services.</summary>
        private class WorkItemLocator : IReadWriteLocator
        {
            private readonly WorkItem myWorkItem;

            public WorkItemLocator(WorkItem workItem)
            {
                myWorkItem = workItem;
            }

            public object Get(object key)
            {
                DependencyResolutionLocatorKey dependency = key as DependencyResolutionLocatorKey;
                if (dependency == null || dependency.Type == null)
                    return null;
                if (typeof(WorkItem).IsAssignableFrom(dependency.Type))
                    return dependency.Type.IsInstanceOfType(myWorkItem) ? myWorkItem : null;
                return myWorkItem.Services.Get(dependency.Type, false);
            }
        }

        #endregion
    }
}
