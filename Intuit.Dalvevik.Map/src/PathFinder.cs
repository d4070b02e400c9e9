using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Intuit.Dalvevik.Map
{
    /// <summary>
    /// Folders the program finds its files in. The program runs inside a native host, where
    /// there is no entry assembly, so the program's folder is the folder its assemblies load
    /// from (the folder of this assembly).
    /// </summary>
    public static class PathFinder
    {
        private static readonly string myExecutionPath = FolderOf(typeof(PathFinder).Assembly);

        /// <summary>
        /// The path relative to the program's folder.
        /// </summary>
        public static string GetCompleteExecutionPath(string relativePath)
        {
            return Combine(myExecutionPath, relativePath);
        }

        /// <summary>
        /// The path relative to the folder of the assembly that calls this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CombineWithAbsolutePathOfCallingAssembly(string relativePath)
        {
            return Combine(FolderOf(Assembly.GetCallingAssembly()), relativePath);
        }

        /// <summary>
        /// The system folder; LocalUserApplicationData is the only one the enumeration names.
        /// </summary>
        public static string GetAbsolutePath(CwteSpecialFolder folder)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }

        /// <summary>
        /// The folder the assembly was loaded from (CodeBase, not a shadow copy's Location).
        /// </summary>
        private static string FolderOf(Assembly assembly)
        {
            return Path.GetDirectoryName(new Uri(assembly.CodeBase).LocalPath);
        }

        private static string Combine(string folder, string relativePath)
        {
            // Callers write relative paths with Windows separators ("conf\\x.xsd").
            return Path.Combine(folder, relativePath.Replace('\\', Path.DirectorySeparatorChar));
        }
    }
}
