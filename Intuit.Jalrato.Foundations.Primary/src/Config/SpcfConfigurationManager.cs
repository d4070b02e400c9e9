using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Intuit.Jalrato.Foundations.Primary.Config
{
    /// <summary>
    /// Hands out the configuration of each module. The modules are read once from the file
    /// SpcfConfiguration.xml in the program's folder (the folder of this assembly):
    /// <code>
    /// &lt;SpcfConfiguration&gt;
    ///   &lt;Module id="WinForms"&gt;
    ///     &lt;Entry key="ValidationMessageDisplaySeconds"&gt;5&lt;/Entry&gt;
    ///     &lt;Entry key="StyleSheet"&gt;&lt;StyleSheetFileName&gt;x.xml&lt;/StyleSheetFileName&gt;&lt;/Entry&gt;
    ///   &lt;/Module&gt;
    /// &lt;/SpcfConfiguration&gt;
    /// </code>
    /// An entry with element content is returned as its inner XML, any other as its text.
    /// </summary>
    public class SpcfConfigurationManager
    {
        /// <summary>
        /// Name of the configuration file in the program's folder.
        /// </summary>
        public const string ConfigurationFileName = "SpcfConfiguration.xml";

        private static readonly object sPadlock = new object();
        private static SpcfConfigurationManager sInstance;

        /// <summary>
        /// Keyed by module id. GetConfiguration hands out these objects themselves, so a change
        /// one caller makes is seen by every later caller.
        /// </summary>
        private Dictionary<string, ISpcfConfiguration> mModules = new Dictionary<string, ISpcfConfiguration>(StringComparer.Ordinal);

        private SpcfConfigurationManager(string fileName)
        {
            if (File.Exists(fileName))
            {
                XmlDocument document = new XmlDocument();
                document.Load(fileName);
                foreach (XmlElement module in document.DocumentElement.SelectNodes("Module"))
                {
                    SpcfInMemoryConfiguration configuration = new SpcfInMemoryConfiguration();
                    configuration.ModuleID = module.GetAttribute("id");
                    foreach (XmlElement entry in module.SelectNodes("Entry"))
                    {
                        configuration.SetEntry(entry.GetAttribute("key"),
                            entry.SelectSingleNode("*") != null ? entry.InnerXml : entry.InnerText);
                    }
                    mModules[configuration.ModuleID] = configuration;
                }
            }
        }

        /// <summary>
        /// The single manager; it reads the configuration file on first use.
        /// </summary>
        public static SpcfConfigurationManager Instance
        {
            get
            {
                lock (sPadlock)
                {
                    if (sInstance == null)
                    {
                        sInstance = new SpcfConfigurationManager(Path.Combine(ProgramFolder, ConfigurationFileName));
                    }
                    return sInstance;
                }
            }
        }

        /// <summary>
        /// The folder this assembly was loaded from (CodeBase, not a shadow copy's Location).
        /// </summary>
        internal static string ProgramFolder
        {
            get { return Path.GetDirectoryName(new Uri(typeof(SpcfConfigurationManager).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>
        /// The live configuration of the module; throws SpcfConfigEntryMissingException for an
        /// unknown module.
        /// </summary>
        public ISpcfConfiguration GetConfiguration(string moduleId)
        {
            lock (mModules)
            {
                ISpcfConfiguration configuration;
                if (!mModules.TryGetValue(moduleId, out configuration))
                {
                    throw new SpcfConfigEntryMissingException(moduleId);
                }
                return configuration;
            }
        }

        public bool HasModuleId(string moduleId)
        {
            lock (mModules)
            {
                return mModules.ContainsKey(moduleId);
            }
        }

        /// <summary>
        /// Makes the configuration the one GetConfiguration hands out for the module from now on.
        /// </summary>
        public void StoreConfiguration(string moduleId, ISpcfConfiguration configuration)
        {
            lock (mModules)
            {
                mModules[moduleId] = configuration;
            }
        }
    }
}
