// Stand-in for the Composite UI Application Block (Microsoft.Practices.CompositeUI.Services), written from
// this project's callers: module loading, the module catalog and the type catalogs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Microsoft.Practices.CompositeUI.Services
{
    public class ServiceMissingException : Exception
    {
        public ServiceMissingException()
        {
        }

        public ServiceMissingException(string message)
            : base(message)
        {
        }
    }

    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    #region Type catalogs

    /// <summary>
    /// Records implementation types and creates them on request: an overriding type beats a default one,
    /// and among types of one kind the last registered wins.
    /// </summary>
    public interface ITypeCatalogService
    {
        TType CreateSingleType<TType>(WorkItem parentWorkItem);
        void CreateEachType<TType>(WorkItem parentWorkItem, Action<TType> action);
        void RegisterOverridingType<TType>();
        void RegisterDefaultType<TType>();
        ICollection<Type> OverridedTypes { get; }
        ICollection<Type> DefaultTypes { get; }
    }

    public class TypeCatalogService : ITypeCatalogService
    {
        private readonly List<Type> myOverridingTypes = new List<Type>();
        private readonly List<Type> myDefaultTypes = new List<Type>();

        /// <summary>
        /// Creates a new instance of the chosen type, or returns null when none fits. A work item type becomes a
        /// child of parentWorkItem (initialised before it is returned); any other type is only constructed, so
        /// the caller's adding it to Items builds it up.
        /// </summary>
        public TType CreateSingleType<TType>(WorkItem parentWorkItem)
        {
            Type chosen = Choose(myOverridingTypes, typeof(TType)) ?? Choose(myDefaultTypes, typeof(TType));
            return chosen == null ? default(TType) : (TType)Create(chosen, parentWorkItem);
        }

        public void CreateEachType<TType>(WorkItem parentWorkItem, Action<TType> action)
        {
            List<Type> types = new List<Type>(myOverridingTypes);
            types.AddRange(myDefaultTypes);
            foreach (Type type in types)
            {
                if (typeof(TType).IsAssignableFrom(type))
                    action((TType)Create(type, parentWorkItem));
            }
        }

        public void RegisterOverridingType<TType>()
        {
            Register(myOverridingTypes, typeof(TType));
        }

        public void RegisterDefaultType<TType>()
        {
            Register(myDefaultTypes, typeof(TType));
        }

        public ICollection<Type> OverridedTypes
        {
            get { return myOverridingTypes.AsReadOnly(); }
        }

        public ICollection<Type> DefaultTypes
        {
            get { return myDefaultTypes.AsReadOnly(); }
        }

        private static void Register(List<Type> types, Type type)
        {
            types.Remove(type);
            types.Add(type);
        }

        private static Type Choose(List<Type> types, Type wanted)
        {
            for (int i = types.Count - 1; i >= 0; i--)
            {
                if (wanted.IsAssignableFrom(types[i]))
                    return types[i];
            }
            return null;
        }

        private static object Create(Type type, WorkItem parentWorkItem)
        {
            if (typeof(WorkItem).IsAssignableFrom(type))
                return parentWorkItem.WorkItems.AddNew(type);
            return parentWorkItem.Builder.CreateInstance(parentWorkItem.Locator, type);
        }
    }

    /// <summary>The catalog of work item types the shell receives; the code stores it without calling it.</summary>
    public interface IWorkItemTypeCatalogService
    {
    }

    public class WorkItemTypeCatalogService : IWorkItemTypeCatalogService
    {
    }

    #endregion

    #region Modules

    public interface IModuleInfo
    {
        string AssemblyFile { get; }
    }

    public class ModuleInfo : IModuleInfo
    {
        private readonly string myAssemblyFile;

        public ModuleInfo(string assemblyFile)
        {
            myAssemblyFile = assemblyFile;
        }

        public string AssemblyFile
        {
            get { return myAssemblyFile; }
        }
    }

    public interface IModuleEnumerator
    {
        IModuleInfo[] EnumerateModules();
    }

    /// <summary>
    /// Reads the modules from the catalog file, in file order:
    /// &lt;SolutionProfile&gt;&lt;Modules&gt;&lt;ModuleInfo AssemblyFile="..."/&gt;... A relative path is taken from
    /// the application's base directory; a missing catalog names no modules.
    /// </summary>
    public class FileCatalogModuleEnumerator : IModuleEnumerator
    {
        private string myCatalogFilePath = "ProfileCatalog.xml";

        public string CatalogFilePath
        {
            get { return myCatalogFilePath; }
            set { myCatalogFilePath = value; }
        }

        public IModuleInfo[] EnumerateModules()
        {
            List<IModuleInfo> modules = new List<IModuleInfo>();
            string path = ModuleLoaderService.GetFullPath(myCatalogFilePath);
            if (!File.Exists(path))
                return modules.ToArray();
            XmlDocument catalog = new XmlDocument();
            catalog.Load(path);
            foreach (XmlElement module in catalog.SelectNodes("//*[local-name()='ModuleInfo']"))
                modules.Add(new ModuleInfo(module.GetAttribute("AssemblyFile")));
            return modules.ToArray();
        }
    }

    public interface IModuleLoaderService
    {
        void Load(WorkItem workItem, params IModuleInfo[] modules);
        void Load(WorkItem workItem, params Assembly[] assemblies);
    }

    /// <summary>
    /// Loads module assemblies into a work item, each assembly once (by full name). For the assemblies of one
    /// call: every [Service] class is created and registered, then every module is created with injection,
    /// then AddServices runs on all of them, then Load. A load may start another load. Failures become
    /// ModuleLoadException.
    /// </summary>
    public class ModuleLoaderService : IModuleLoaderService
    {
        private readonly List<string> myLoadedAssemblies = new List<string>();

        public void Load(WorkItem workItem, params IModuleInfo[] modules)
        {
            List<Assembly> assemblies = new List<Assembly>();
            foreach (IModuleInfo module in modules)
            {
                string path = GetFullPath(module.AssemblyFile);
                try
                {
                    assemblies.Add(Assembly.LoadFrom(path));
                }
                catch (Exception e)
                {
                    throw new ModuleLoadException("The module assembly " + path + " could not be loaded.", e);
                }
            }
            Load(workItem, assemblies.ToArray());
        }

        public void Load(WorkItem workItem, params Assembly[] assemblies)
        {
            if (workItem == null)
                throw new ArgumentNullException("workItem");
            List<Assembly> toLoad = new List<Assembly>();
            foreach (Assembly assembly in assemblies)
            {
                if (!myLoadedAssemblies.Contains(assembly.FullName))
                {
                    myLoadedAssemblies.Add(assembly.FullName);
                    toLoad.Add(assembly);
                }
            }

            string current = null;
            try
            {
                List<IModule> modules = new List<IModule>();
                foreach (Assembly assembly in toLoad)
                {
                    current = assembly.FullName;
                    foreach (Type type in assembly.GetTypes())
                    {
                        ServiceAttribute service = (ServiceAttribute)Attribute.GetCustomAttribute(type, typeof(ServiceAttribute), false);
                        if (service != null)
                            workItem.Services.AddNew(type, service.RegisterAs);
                    }
                }
                foreach (Assembly assembly in toLoad)
                {
                    current = assembly.FullName;
                    foreach (Type type in assembly.GetTypes())
                    {
                        if (type.IsClass && !type.IsAbstract && type.IsPublic && typeof(IModule).IsAssignableFrom(type))
                            modules.Add((IModule)workItem.Builder.BuildNew(workItem.Locator, type));
                    }
                }
                foreach (IModule module in modules)
                {
                    current = module.GetType().Assembly.FullName;
                    module.AddServices();
                }
                foreach (IModule module in modules)
                {
                    current = module.GetType().Assembly.FullName;
                    module.Load();
                }
            }
            catch (ModuleLoadException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ModuleLoadException("The module " + current + " failed to load: " + e.Message, e);
            }
        }

        internal static string GetFullPath(string fileName)
        {
            return Path.IsPathRooted(fileName) ? fileName : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }
    }

    #endregion
}
