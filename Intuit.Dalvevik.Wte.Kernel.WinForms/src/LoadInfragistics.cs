using System;
using System.IO;
using System.Reflection;

using Intuit.Dalvevik.Map;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    /// <summary>
    /// Makes the Infragistics control types that WinFormsStyleSheet names by assembly-qualified
    /// name resolve: a request for an Infragistics2.* assembly that the loader cannot bind by its
    /// full name (version and key) is answered with the assembly of that simple name, the one
    /// already loaded or else the one in the program folder. Constructed once per process by
    /// ContentAggregationWinformsView.
    /// </summary>
    public class LoadInfragistics
    {
        private const string InfragisticsAssemblyPrefix = "Infragistics2.";

        public LoadInfragistics()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string simpleName = new AssemblyName(args.Name).Name;
            if (!simpleName.StartsWith(InfragisticsAssemblyPrefix, StringComparison.Ordinal))
            {
                return null;
            }
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (loaded.GetName().Name == simpleName)
                {
                    return loaded;
                }
            }
            string path = PathFinder.GetCompleteExecutionPath(simpleName + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }
    }
}
