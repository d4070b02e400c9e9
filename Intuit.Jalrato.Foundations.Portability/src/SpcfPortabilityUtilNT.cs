using System;
using System.Reflection;
using System.IO;

namespace Intuit.Jalrato.Foundations.Portability
{
    internal class SpcfPortabilityUtilNT
    {
        protected SpcfPortabilityUtilNT()
        {
        }

        /// <summary>
        /// CodeBase is a URI, so it is converted to a local path before taking the directory.
        /// </summary>
        internal static System.String GetAssemblyLocation(System.Reflection.Assembly theAssembly)
        {
            System.Uri uri = new System.Uri(theAssembly.CodeBase);
            return Path.GetDirectoryName(uri.LocalPath);
        }

        /// <summary>
        /// Finds the factory implementation type and calls its static Initialize. Three sources are
        /// tried in order: a type name qualified with this assembly's identity, Assembly.Load by
        /// that name, and then LoadFrom on the dll beside this assembly. Any failure is wrapped in
        /// SpcfInvalidFactoryStateException.
        /// </summary>
        internal static void InitializeFactory()
        {
            try
            {
                String SpcfFactoryImplFullName = "Intuit.Jalrato.Foundations.PortabilitySpecific.SpcfFactoryImpl";
                String SpcfFactoryImplDllName = "Intuit.Jalrato.Foundations.PortabilitySpecific.dll";
                String SpcfFactoryImplAssemblyName = "Intuit.Jalrato.Foundations.PortabilitySpecific";
                Type spcfFactoryImplClass = null;
                Assembly spcfFactoryImplAssembly = null;

                /// Set the proper name to identify the version of SpcfFactoryImpl
                /// class (same as this library)
                AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
                // GetName returns a copy, so only the simple name changes here; version, culture
                // and public key stay those of this assembly.
                assemblyName.Name = SpcfFactoryImplAssemblyName;

                try
                {
                    String factoryImplQualifiedName = Assembly.CreateQualifiedName(assemblyName.FullName, SpcfFactoryImplFullName);
                    // Set the full name for the Type with that assembly
                    spcfFactoryImplClass = Type.GetType(factoryImplQualifiedName);
                }
                catch (Exception e)
                {
                    /// This means that the specific version of SpcfFactoryImplCompactFx
                    /// set in this version of portability (since everything is
                    /// normally released as a single package and can be determined
                    /// automatically) isn't in the GAC (the assumed default
                    /// place to pick it up from).  We should give the next
                    /// chance then to pick it up from wherever this executable
                    /// resided
                }
                // Type.GetType with a string returns null rather than throwing when the type is
                // not found, so this null check drives the fallback.
                if(spcfFactoryImplClass==null) // This means we didn't find it in the GAC and should try to load it...
                {
                    try
                    {
                        /// See if we can load it by just specifying it has the same
                        /// version as this Intuit.Jalrato.Foundations.Portability Assembly
                        spcfFactoryImplAssembly = Assembly.Load(assemblyName);
                    }
                    catch (Exception e)
                    {
                        /// This means that the specific version of SpcfFactoryImplCompactFx
                        /// set in this version of portability (since everything
                        /// is normally released as a single package and can be
                        /// determined automatically) isn't in the GAC (the 
                        /// assumed default place to pick it up from).  We
                        /// should give the next chance then to pick it up
                        /// from wherever this executable resided
                    }

                    if (spcfFactoryImplAssembly == null)
                    {
                        /// Finally, We will just try to pick the default SpcfFactoryImpl
                        /// class from wherever it was loaded from, and hope
                        /// that it will work for us.
                        String executableAssemblyDirectory = GetAssemblyLocation(Assembly.GetExecutingAssembly());
                        String factoryImplDllPath = System.IO.Path.Combine(executableAssemblyDirectory, SpcfFactoryImplDllName);
                        // LoadFrom throws if the file is absent, which ends in the outer catch.
                        spcfFactoryImplAssembly = Assembly.LoadFrom(factoryImplDllPath);
                    }
                    spcfFactoryImplClass = spcfFactoryImplAssembly.GetType(SpcfFactoryImplFullName);
                }
                // now we will get the static class method
                // and use reflection to set the factory to the default implementation
                MethodInfo spcfFactoryImplClassMethInit = spcfFactoryImplClass.GetMethod("Initialize");
                // Initialize must be a public static method with no parameters; hence the null
                // target and null arguments. If it cannot be found, the outer catch receives the
                // resulting error.
                spcfFactoryImplClassMethInit.Invoke(null, null);
            }
            catch (Exception e)
            {
                throw (new SpcfInvalidFactoryStateException(e));
            }
        }

        /// <summary>
        /// Null gives an empty string. Otherwise ToString supplies the type, message, inner
        /// exceptions and stack trace.
        /// </summary>
        internal static System.String GetStackTraceInfo(System.Exception t)
        {
            if (t == null)
                return "";

            return t.ToString();
        }
    }
}
