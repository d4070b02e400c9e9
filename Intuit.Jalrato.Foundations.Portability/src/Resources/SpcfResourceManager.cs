using System;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Resources
{
    /// <summary>
    /// Looks up resources (mostly strings) by key from a named resource set in an assembly.
    /// Instances come from the factory. A key with no resource gives SpcfMissingResourceException.
    /// </summary>
    public abstract class SpcfResourceManager
    {
        /// <param name="baseName">The root name of the resource set, e.g. "Namespace.Strings".</param>
        /// <param name="assemblyName">The full name of the assembly holding the resources.</param>
        public static SpcfResourceManager CreateInstance(String baseName, String assemblyName)
        {
            return SpcfFactory.Instance.CreateResourceManager(baseName, assemblyName);
        }

        public static SpcfResourceManager CreateInstance(String baseName, SpcfLocaleInfo locale, String assemblyName)
        {
            return SpcfFactory.Instance.CreateResourceManager(baseName, locale, assemblyName);
        }

        public abstract Object GetObject(String key);

        public abstract T GetTypedObject<T>(String key);

        public abstract String GetString(String key);

        public abstract SpcfIterator<String> Keys
        {
            get;
        }
    }
}
