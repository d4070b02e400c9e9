using System;
using System.Collections.Generic;
using System.Xml;
using Intuit.Jalrato.Foundations.Primary.Config;

namespace Intuit.Dalvevik.Map.Factory
{
    /// <summary>
    /// Builds the objects a configuration entry declares. The entry holds an XML fragment with
    /// one element per object, naming the object's type (assembly-qualified) in its type
    /// attribute; each is made with its public parameterless constructor:
    /// <code>
    /// &lt;Objects&gt;
    ///   &lt;Object type="Namespace.Class, Assembly" /&gt;
    /// &lt;/Objects&gt;
    /// </code>
    /// </summary>
    public static class DeclaredBuilder
    {
        /// <returns>The objects in declaration order, null in place of each that could not be
        /// built (the failure is logged); null when the module or entry does not exist</returns>
        public static IList<object> ObjectsFromConfig(string configModuleName, string entryName)
        {
            SpcfConfigurationManager manager = SpcfConfigurationManager.Instance;
            if (!manager.HasModuleId(configModuleName))
            {
                return null;
            }
            ISpcfConfiguration configuration = manager.GetConfiguration(configModuleName);
            if (!configuration.ContainsKey(entryName))
            {
                return null;
            }

            XmlDocument declaration = new XmlDocument();
            declaration.LoadXml(configuration.GetString(entryName));
            List<object> objects = new List<object>();
            foreach (XmlElement objectElement in declaration.DocumentElement.SelectNodes("*"))
            {
                object built = null;
                try
                {
                    built = Activator.CreateInstance(Type.GetType(objectElement.GetAttribute("type"), true));
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                }
                objects.Add(built);
            }
            return objects;
        }
    }
}
