// Stand-in for the Composite UI Application Block (Microsoft.Practices.CompositeUI.Collections), written
// from this project's callers: the work item's object and service collections.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI.Collections
{
    /// <summary>
    /// A view of the objects a work item holds: Items shows all of them, WorkItems the child work items.
    /// Adding builds the object up in the owning work item's context.
    /// </summary>
    public class ManagedObjectCollection<TItem> : IEnumerable<TItem>
    {
        private readonly WorkItem myOwner;

        internal ManagedObjectCollection(WorkItem owner)
        {
            myOwner = owner;
        }

        public event EventHandler<DataEventArgs<TItem>> Added;
        public event EventHandler<DataEventArgs<TItem>> Removed;

        public void Add(TItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            WorkItem child = item as WorkItem;
            if (child != null && child.Objects == null)
            {
                AddChild(child);
                return;
            }
            myOwner.Builder.BuildUp(myOwner.Locator, item);
            Store(item);
        }

        public TTypeToBuild AddNew<TTypeToBuild>() where TTypeToBuild : TItem
        {
            return (TTypeToBuild)AddNew(typeof(TTypeToBuild));
        }

        internal object AddNew(Type typeToBuild)
        {
            if (typeof(WorkItem).IsAssignableFrom(typeToBuild))
            {
                WorkItem child = (WorkItem)Activator.CreateInstance(typeToBuild, true);
                AddChild(child);
                return child;
            }
            object item = myOwner.Builder.BuildNew(myOwner.Locator, typeToBuild);
            Store(item);
            return item;
        }

        public void Remove(TItem item)
        {
            if (myOwner.Objects.Remove(item))
                myOwner.RaiseRemoved(item);
        }

        public bool ContainsObject(object value)
        {
            return value is TItem && myOwner.Objects.Contains(value);
        }

        public ICollection<TSearchType> FindByType<TSearchType>()
        {
            List<TSearchType> found = new List<TSearchType>();
            foreach (object item in myOwner.Objects)
            {
                if (item is TItem && item is TSearchType)
                    found.Add((TSearchType)item);
            }
            return found;
        }

        public IEnumerator<TItem> GetEnumerator()
        {
            foreach (object item in myOwner.Objects.ToArray())
            {
                if (item is TItem)
                    yield return (TItem)item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void AddChild(WorkItem child)
        {
            child.Attach(myOwner, myOwner.Builder);
            child.CallInitializeServices();
            myOwner.Builder.BuildUp(myOwner.Locator, child);
            Store(child);
            child.FinishInitialization();
        }

        private void Store(object item)
        {
            if (myOwner.Objects.Contains(item))
                return;
            myOwner.Objects.Add(item);
            myOwner.RaiseAdded(item);
        }

        internal void RaiseAdded(object item)
        {
            if (item is TItem && Added != null)
                Added(this, new DataEventArgs<TItem>((TItem)item));
        }

        internal void RaiseRemoved(object item)
        {
            if (item is TItem && Removed != null)
                Removed(this, new DataEventArgs<TItem>((TItem)item));
        }
    }

    /// <summary>
    /// The services of a work item, looked up here and then in the parent work items' collections.
    /// Services added here are built up in the owning work item's context.
    /// </summary>
    public class ServiceCollection
    {
        private readonly Dictionary<Type, object> myServices = new Dictionary<Type, object>();
        private readonly IReadWriteLocator myLocator;
        private readonly Builder myBuilder;
        private readonly ServiceCollection myParent;

        /// <summary>
        /// This stub ignores the lifetime container argument, so no added service is tracked for
        /// disposal with its work item; CAB's ServiceCollection keeps the services it adds in that
        /// container.
        /// </summary>
        public ServiceCollection(ILifetimeContainer container, IReadWriteLocator locator,
                                 IBuilder<BuilderStage> builder, ServiceCollection parent)
        {
            myLocator = locator;
            myBuilder = builder as Builder;
            myParent = parent;
        }

        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService), false);
        }

        public TService Get<TService>(bool ensureExists)
        {
            return (TService)Get(typeof(TService), ensureExists);
        }

        public object Get(Type serviceType)
        {
            return Get(serviceType, false);
        }

        public object Get(Type serviceType, bool ensureExists)
        {
            for (ServiceCollection services = this; services != null; services = services.myParent)
            {
                object service;
                if (services.myServices.TryGetValue(serviceType, out service))
                    return service;
            }
            if (ensureExists)
                throw new ServiceMissingException("The service " + serviceType + " is not registered.");
            return null;
        }

        public void Add(Type serviceType, object serviceInstance)
        {
            if (serviceType == null)
                throw new ArgumentNullException("serviceType");
            if (serviceInstance == null)
                throw new ArgumentNullException("serviceInstance");
            myBuilder.BuildUp(myLocator, serviceInstance);
            Register(serviceType, serviceInstance);
        }

        public TService AddNew<TService, TRegisterAs>() where TService : TRegisterAs
        {
            return (TService)AddNew(typeof(TService), typeof(TRegisterAs));
        }

        internal object AddNew(Type serviceType, Type registerAs)
        {
            object service = myBuilder.BuildNew(myLocator, serviceType);
            Register(registerAs, service);
            return service;
        }

        private void Register(Type serviceType, object serviceInstance)
        {
            if (myServices.ContainsKey(serviceType))
                throw new ArgumentException("A service of type " + serviceType + " is already registered.");
            myServices.Add(serviceType, serviceInstance);
        }
    }
}
