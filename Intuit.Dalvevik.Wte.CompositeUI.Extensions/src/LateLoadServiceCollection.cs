/*
 * Resolves services through a wrapped CompositeUI service collection and asks the late loader for
 * a module when a service is missing. It also supplies an injection attribute that routes such
 * lookups into built objects. LateLoadServiceCollection.Get first queries the wrapped collection
 * without requiring existence. Only on a miss does it call LateLoader.Instance.LateLoad for that
 * type and query again, this time passing ensureExists. The attribute's parameter walks up from
 * the WorkItem being built to the nearest LateLoadWorkItem and resolves through that item's
 * LateLoadServices.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.ObjectBuilder;

namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    [SuppressMessage(
      "Microsoft.Design",
      "CA1035:ICollectionImplementationsHaveStronglyTypedMembers",
      Justification = "This collection manages objects - not a more specific type than that.")]
    public class LateLoadServiceCollection : Microsoft.Practices.CompositeUI.Collections.ServiceCollection
    {

        /// <summary>
        /// The wrapped collection that every Get call delegates to. Only the wrapping constructor
        /// assigns it.
        /// </summary>
        ServiceCollection original;

        public LateLoadServiceCollection(ILifetimeContainer container, IReadWriteLocator locator,
                                                        IBuilder<BuilderStage> builder, ServiceCollection parent)
            : base(container, locator, builder, parent)
        {
        }
        //a wrapper for CAB Service Collections
        public LateLoadServiceCollection(ServiceCollection cabs) : base(null, null, null, null)
        {
            this.original = cabs;
        }
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService), false);
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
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
            //check the original list first, this way other services can override late loaded services
            object original_service = original.Get(serviceType, false);
            
            if (original_service == null)
            {
                LateLoader.Instance.LateLoad(serviceType);
                // LateLoad returns false when the type has no catalog entry, and then this second
                // lookup alone decides the outcome, with ensureExists passed through.
                original_service = original.Get(serviceType, ensureExists);
            }

            return original_service;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class LateLoadServiceDependencyAttribute : OptionalDependencyAttribute
    {
        private Type type;

        public LateLoadServiceDependencyAttribute()
        {
        }

        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        public override IParameter CreateParameter( Type memberType )
        {
           // An explicit Type wins over the declared member type. Example: a property typed as an
           // interface, with Type set to a concrete service type, is resolved by that concrete
           // type. Required becomes ensureExists for the lookup.
           return new LateLoadServiceDependencyParameter( type ?? memberType, Required );
        }

        private class LateLoadServiceDependencyParameter : IParameter
        {
            Type serviceType;
            bool ensureExists;

            public LateLoadServiceDependencyParameter( Type serviceType, bool ensureExists )
            {
                this.serviceType = serviceType;
                this.ensureExists = ensureExists;
            }

            public Type GetParameterType( IBuilderContext context )
            {
                return serviceType;
            }

            public object GetValue( IBuilderContext context )
            {
                if(context == null)
                    throw new ArgumentNullException("context");

                WorkItem workItem = (WorkItem)context.Locator.Get(
                                             new DependencyResolutionLocatorKey(typeof(WorkItem), null));

                WorkItem current = workItem;
                LateLoadWorkItem lateLoadWorkItem = current as LateLoadWorkItem;

                // Climbs parent links until a LateLoadWorkItem is found or the root is reached. A
                // LateLoadWorkItem placed anywhere above the building WorkItem therefore serves
                // its whole subtree.
                while (lateLoadWorkItem == null && current.Parent != null)
                {
                    current = current.Parent;
                    lateLoadWorkItem = current as LateLoadWorkItem;
                }

                // No LateLoadWorkItem in the chain means there is no late-load collection to ask,
                // so building fails regardless of Required.
                if(lateLoadWorkItem == null)
                    throw new Microsoft.Practices.CompositeUI.Services.ServiceMissingException();

                return lateLoadWorkItem.LateLoadServices.Get(serviceType, ensureExists);
            }
        }
    }
}
