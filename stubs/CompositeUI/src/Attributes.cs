// Stand-in for the Composite UI Application Block (Microsoft.Practices.CompositeUI), written from this
// project's callers: the dependency attributes and the module base class.
using System;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Injects a service of the member's type (or Type) from the work item the object is built in, searching
    /// up its parents; a WorkItem member gets that work item. A missing Required service throws
    /// ServiceMissingException, an optional one gives null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class ServiceDependencyAttribute : ParameterAttribute
    {
        private bool myRequired = true;
        private Type myType;

        public bool Required
        {
            get { return myRequired; }
            set { myRequired = value; }
        }

        public Type Type
        {
            get { return myType; }
            set { myType = value; }
        }

        public override IParameter CreateParameter(Type memberType)
        {
            return new ServiceDependencyParameter(myType ?? memberType, myRequired);
        }

        private class ServiceDependencyParameter : IParameter
        {
            private readonly Type myServiceType;
            private readonly bool myRequired;

            public ServiceDependencyParameter(Type serviceType, bool required)
            {
                myServiceType = serviceType;
                myRequired = required;
            }

            public Type GetParameterType(IBuilderContext context)
            {
                return myServiceType;
            }

            public object GetValue(IBuilderContext context)
            {
                WorkItem workItem = (WorkItem)context.Locator.Get(new DependencyResolutionLocatorKey(typeof(WorkItem), null));
                if (typeof(WorkItem).IsAssignableFrom(myServiceType))
                {
                    if (myServiceType.IsInstanceOfType(workItem))
                        return workItem;
                    if (myRequired)
                        throw new Services.ServiceMissingException("No work item of type " + myServiceType + " is being built.");
                    return null;
                }
                return workItem.Services.Get(myServiceType, myRequired);
            }
        }
    }

    /// <summary>Registers the class it marks as a service of the given type when its module assembly is loaded.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        private readonly Type myRegisterAs;

        public ServiceAttribute(Type registerAs)
        {
            myRegisterAs = registerAs;
        }

        internal Type RegisterAs
        {
            get { return myRegisterAs; }
        }
    }

    /// <summary>A module: the loader calls AddServices on every module of a load, then Load on each.</summary>
    public interface IModule
    {
        void AddServices();
        void Load();
    }

    /// <summary>Base of the module initialisers; the loader creates them with injection in the target work item.</summary>
    public class ModuleInit : IModule
    {
        public virtual void AddServices()
        {
        }

        public virtual void Load()
        {
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Utility
{
    public class DataEventArgs<TData> : EventArgs
    {
        private readonly TData myData;

        public DataEventArgs(TData data)
        {
            myData = data;
        }

        public TData Data
        {
            get { return myData; }
        }
    }
}

// Namespaces the code imports without using a type from them.
namespace Microsoft.Practices.CompositeUI.Commands
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Practices.CompositeUI.Events
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Practices.CompositeUI.Modules
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Practices.CompositeUI.UIElements
{
    internal static class NamespaceMarker
    {
    }
}
