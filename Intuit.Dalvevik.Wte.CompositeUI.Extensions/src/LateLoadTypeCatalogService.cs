/*
 * Wraps the injected CompositeUI type catalog service so that creating types first loads any
 * late-load module registered for the requested type. Both create methods look up the type's
 * assembly-qualified name in LateLoader.Instance.RegisteredTypes and, on a match, call LateLoad
 * before delegating. Registration methods and the two type collections pass straight through.
 * CabExtensionsModuleInit registers this class as a root service.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI;

namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    public class LateLoadTypeCatalogService : ITypeCatalogService
    {
        /// <summary>
        /// Filled by injection, and every member dereferences it, so instances must be built
        /// through the container before use.
        /// </summary>
        ITypeCatalogService myTypeCatalogService;
        [ServiceDependency]
        public ITypeCatalogService TypeCatalogService
        {
            get { return myTypeCatalogService; }
            set { myTypeCatalogService = value; }
        }
        
        //signal the late loader that we are coming for a type
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public TType CreateSingleType<TType>(WorkItem parentWorkItem)
        {
            // RegisteredTypes returns a fresh copy of the catalog keys on each call, so this is a
            // linear scan over that copy.
            if (LateLoader.Instance.RegisteredTypes.Contains(typeof(TType).AssemblyQualifiedName))
            {
                LateLoader.Instance.LateLoad(typeof(TType));
            }
            return TypeCatalogService.CreateSingleType<TType>(parentWorkItem);
        }
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter",
            Justification = "We are only interested in the type - not any parameters of that type.")]
        public void CreateEachType<TType>(WorkItem parentWorkItem, Action<TType> action)
        {
            if (LateLoader.Instance.RegisteredTypes.Contains(typeof(TType).AssemblyQualifiedName))
            {
                LateLoader.Instance.LateLoad(typeof(TType));
            }
            TypeCatalogService.CreateEachType<TType>(parentWorkItem, action);
        }
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public void RegisterOverridingType<TType>()
        {
            TypeCatalogService.RegisterOverridingType<TType>();
        }
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public void RegisterDefaultType<TType>()
        {
            TypeCatalogService.RegisterDefaultType<TType>();
        }
        public ICollection<Type> OverridedTypes
        {
            get { return TypeCatalogService.OverridedTypes; }
        }
        public ICollection<Type> DefaultTypes
        {
            get { return TypeCatalogService.DefaultTypes; }
        }
    }


}
