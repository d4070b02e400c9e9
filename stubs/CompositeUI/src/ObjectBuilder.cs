// Stand-in for ObjectBuilder (Microsoft.Practices.ObjectBuilder), written from this project's callers:
// only the types and members the code uses, doing the injection work they rely on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>Marks the constructor the builder uses instead of the parameterless one.</summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }

    /// <summary>Marks a method the builder calls after the properties have been injected.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class InjectionMethodAttribute : Attribute
    {
    }

    /// <summary>Supplies the value of one injected property or parameter.</summary>
    public interface IParameter
    {
        Type GetParameterType(IBuilderContext context);
        object GetValue(IBuilderContext context);
    }

    /// <summary>Base of every attribute that tells the builder how to fill a property or parameter.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public abstract class ParameterAttribute : Attribute
    {
        public abstract IParameter CreateParameter(Type memberType);
    }

    /// <summary>A dependency that may be missing: then the member gets null unless Required is set.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public abstract class OptionalDependencyAttribute : ParameterAttribute
    {
        private bool myRequired;

        public bool Required
        {
            get { return myRequired; }
            set { myRequired = value; }
        }
    }

    public interface IBuilderContext
    {
        IReadWriteLocator Locator { get; }
    }

    public interface IReadWriteLocator
    {
        object Get(object key);
    }

    /// <summary>Keeps the objects a builder creates alive with their owner; nothing here reads it.</summary>
    public interface ILifetimeContainer
    {
    }

    public enum BuilderStage
    {
        PreCreation,
        Creation,
        Initialization,
        PostInitialization
    }

    public interface IBuilder<TStageEnum>
    {
    }

    /// <summary>Locator key for a dependency of a type (and an optional id); equal when both are equal.</summary>
    public sealed class DependencyResolutionLocatorKey
    {
        private readonly Type myType;
        private readonly string myId;

        public DependencyResolutionLocatorKey(Type type, string id)
        {
            myType = type;
            myId = id;
        }

        internal Type Type
        {
            get { return myType; }
        }

        public override bool Equals(object obj)
        {
            DependencyResolutionLocatorKey other = obj as DependencyResolutionLocatorKey;
            return other != null && other.myType == myType && other.myId == myId;
        }

        public override int GetHashCode()
        {
            return (myType == null ? 0 : myType.GetHashCode()) ^ (myId == null ? 0 : myId.GetHashCode());
        }
    }

    /// <summary>
    /// Builds objects by reflection: chooses the [InjectionConstructor] (else the parameterless, else the only
    /// public) constructor, then fills the properties carrying a ParameterAttribute, then calls the
    /// [InjectionMethod] methods. Everything is resolved through the locator of the build.
    /// </summary>
    internal class Builder : IBuilder<BuilderStage>
    {
        private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private class BuilderContext : IBuilderContext
        {
            private readonly IReadWriteLocator myLocator;

            public BuilderContext(IReadWriteLocator locator)
            {
                myLocator = locator;
            }

            public IReadWriteLocator Locator
            {
                get { return myLocator; }
            }
        }

        /// <summary>Resolves an unattributed constructor or method parameter: a dependency looked up by type.</summary>
        private class DefaultParameter : IParameter
        {
            private readonly Type myType;

            public DefaultParameter(Type type)
            {
                myType = type;
            }

            public Type GetParameterType(IBuilderContext context)
            {
                return myType;
            }

            public object GetValue(IBuilderContext context)
            {
                object value = context.Locator.Get(new DependencyResolutionLocatorKey(myType, null));
                if (value == null)
                    throw new InvalidOperationException("No dependency of type " + myType + " can be resolved.");
                return value;
            }
        }

        public object BuildNew(IReadWriteLocator locator, Type typeToBuild)
        {
            return BuildUp(locator, CreateInstance(locator, typeToBuild));
        }

        public object CreateInstance(IReadWriteLocator locator, Type typeToBuild)
        {
            ConstructorInfo chosen = null;
            ConstructorInfo[] constructors = typeToBuild.GetConstructors(InstanceMembers);
            foreach (ConstructorInfo constructor in constructors)
            {
                if (constructor.IsDefined(typeof(InjectionConstructorAttribute), true))
                    chosen = constructor;
            }
            if (chosen == null)
                chosen = typeToBuild.GetConstructor(InstanceMembers, null, Type.EmptyTypes, null);
            if (chosen == null)
            {
                ConstructorInfo[] publicConstructors = typeToBuild.GetConstructors();
                if (publicConstructors.Length != 1)
                    throw new InvalidOperationException("No constructor of " + typeToBuild + " can be chosen.");
                chosen = publicConstructors[0];
            }
            return Invoke(chosen, null, locator);
        }

        public object BuildUp(IReadWriteLocator locator, object existing)
        {
            IBuilderContext context = new BuilderContext(locator);
            Type type = existing.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                ParameterAttribute attribute = (ParameterAttribute)Attribute.GetCustomAttribute(property, typeof(ParameterAttribute), true);
                if (attribute == null || property.GetIndexParameters().Length != 0 || !property.CanWrite)
                    continue;
                IParameter parameter = attribute.CreateParameter(property.PropertyType);
                property.SetValue(existing, parameter.GetValue(context), null);
            }
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                if (method.IsDefined(typeof(InjectionMethodAttribute), true))
                    Invoke(method, existing, locator);
            }
            return existing;
        }

        private static object Invoke(MethodBase method, object target, IReadWriteLocator locator)
        {
            IBuilderContext context = new BuilderContext(locator);
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                ParameterAttribute attribute = (ParameterAttribute)Attribute.GetCustomAttribute(parameters[i], typeof(ParameterAttribute), true);
                IParameter parameter = attribute != null
                    ? attribute.CreateParameter(parameters[i].ParameterType)
                    : new DefaultParameter(parameters[i].ParameterType);
                values[i] = parameter.GetValue(context);
            }
            try
            {
                ConstructorInfo constructor = method as ConstructorInfo;
                return constructor != null ? constructor.Invoke(values) : method.Invoke(target, values);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
