/*
 * Maps interface types to modules listed in an XML catalog and loads a module's assembly into the
 * CompositeUI module loader on request. The constructor runs once for the static Instance: it
 * reads two appSettings, then LoadInterfaceModules reads the catalog and each listed module info
 * file and keys a dictionary by interface type name. LateLoad verifies any pending file
 * signatures, loads the module assembly, checks its public key token and passes the assembly to
 * Loader with RootWorkItem. Both of those must be injected, as LateLoadWorkItem arranges by adding
 * Instance to Items.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Configuration;
using Intuit.Dalvevik.Map.Security;

namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    public class LateLoader
    {
        /// <summary>
        /// Set by the signed-catalog appSetting, or by any catalog entry marked Signed. LateLoad
        /// clears it only after verification succeeds, so a failed check is repeated on the next
        /// call.
        /// </summary>
        private bool myCheckCatalogFileSignature = false;
        /// <summary>
        /// Default catalog name. GetFullPath resolves it against the application base directory
        /// unless the path is rooted.
        /// </summary>
        private string myCatalogFilename = "LateLoadProfileCatalog.xml";
        private Microsoft.Practices.CompositeUI.Services.IModuleLoaderService myLoader;
        private ILateLoadSignatureVerifierService mySignatureVerifierService;
        private Microsoft.Practices.CompositeUI.WorkItem myRootWorkItem;
        /// <summary>
        /// Keyed by the assembly-qualified name of each declared interface type. Dictionary.Add
        /// throws if two entries declare the same type, which makes construction fail.
        /// </summary>
        private Dictionary<string, LateLoadModule> myInterfaceModules;
        /// <summary>
        /// Module info files whose signatures are still unchecked. LateLoad removes each entry once
        /// it passes, so each file is verified at most once.
        /// </summary>
        private List<String> mySignatureVerificationRequiringModuleInfoFiles;
        /// <summary>
        /// Built on first use of the class. An exception from the constructor surfaces as a
        /// TypeInitializationException.
        /// </summary>
        static readonly LateLoader myLateLoader = new LateLoader();
        public static LateLoader Instance
        {
            get { return myLateLoader; }
        }
        private LateLoader()
        {
            // A missing catalog is tolerated only under the default name. Once a filename setting
            // is present, even an empty one, ReadProfile throws if the file is absent.
            bool failOnMissingCatalog = false;

            string fileSignedSetting = ConfigurationManager.AppSettings["LateLoadProfileCatalogFileSigned"];
            if (!string.IsNullOrEmpty(fileSignedSetting))
            {
                // Boolean.Parse accepts only true or false, ignoring case; any other value throws
                // FormatException here.
                myCheckCatalogFileSignature = Boolean.Parse(fileSignedSetting);
            }

            string catalogFilename = ConfigurationManager.AppSettings["LateLoadProfileCatalogFile"];
            if (catalogFilename != null)
            {
                CatalogFilename = catalogFilename;
                failOnMissingCatalog = true;
            }

            LoadInterfaceModules(failOnMissingCatalog);

        }
        //public members
        public string CatalogFilename
        {
            get { return myCatalogFilename; }
            set { myCatalogFilename = value; }
        }
        [Microsoft.Practices.CompositeUI.ServiceDependency]
        public Microsoft.Practices.CompositeUI.Services.IModuleLoaderService Loader
        {
            get { return myLoader; }
            set { myLoader = value; }
        }

        [Microsoft.Practices.CompositeUI.ServiceDependency(Required=false)]
        public ILateLoadSignatureVerifierService SignatureVerifier
        {
            get
            {
                return mySignatureVerifierService;
            }
            set
            {
                mySignatureVerifierService = value;
            }
        }

        [Microsoft.Practices.CompositeUI.ServiceDependency]
        public Microsoft.Practices.CompositeUI.WorkItem RootWorkItem
        {
            get { return myRootWorkItem; }
            // Stores the root of whatever WorkItem is injected, so modules always load against the
            // top-level WorkItem even when the loader is added to a child.
            set { myRootWorkItem = value == null ? null : value.RootWorkItem; }
        }

        void VerifySignature(string fileName)
        {
            // The verifier dependency is optional, so a default LateLoadSignatureVerifier is
            // created and kept on first need.
            if (SignatureVerifier == null)
            {
                SignatureVerifier = new LateLoadSignatureVerifier();
            }

            string fullPath = GetFullPath(fileName);
            bool isSignatureValid = SignatureVerifier.IsSignatureValid(fullPath);
            if (!isSignatureValid)
            {
                throw new InvalidSignatureException("The signature for the file \"" + fullPath + "\" is invalid. Please reinstall the application.");
            }
        }

        /// <summary>
        /// Locates a module via published WTE module info.  If
        /// module info is found, the module is loaded via the loader service.
        /// 
        /// The return is a boolean which indicates whether or not
        /// the module was found in the module info catalog
        /// </summary>
        /// <param name="lateLoadType">late load type to find and load (if not already loaded)</param>
        /// <returns>returns true if the lateLoadType's interface was found in the catalog</returns>
        public bool LateLoad(Type lateLoadType)
        {
            // The catalog check runs before the lookup, so even a type with no entry triggers it
            // on the first call.
            if (myCheckCatalogFileSignature)
            {
                //Verify the xml...
                VerifySignature(CatalogFilename);
                myCheckCatalogFileSignature = false;
            }

            LateLoadModule loadInfo;
            // TryGetValue leaves loadInfo null on a miss, which leads to the false return.
            myInterfaceModules.TryGetValue(lateLoadType.AssemblyQualifiedName, out loadInfo);
            if (loadInfo != null)
            {
                // SignedSpecified is false when the XML omits the attribute, and such entries are
                // treated as unsigned. The list check skips files already verified.
                if (loadInfo.ModuleInfo.SignedSpecified && loadInfo.ModuleInfo.Signed &&
                    mySignatureVerificationRequiringModuleInfoFiles.Contains(loadInfo.ModuleInfo.AssemblyInfoFile))
                {
                    //Verify the xml...
                    VerifySignature(loadInfo.ModuleInfo.AssemblyInfoFile);
                    mySignatureVerificationRequiringModuleInfoFiles.Remove(loadInfo.ModuleInfo.AssemblyInfoFile);
                }

                // The module path comes from the module info file's assemblyName and is resolved
                // like every other path here. It is loaded on each successful lookup.
                Assembly moduleAssembly = Assembly.LoadFile(GetFullPath(loadInfo.ModuleAssemblyName));

                // The token is checked before the assembly reaches Loader.Load, so a mismatched
                // assembly is never handed to the module loader.
                LateLoader.VerifyPublicKeyToken(loadInfo.PublicKeyToken, moduleAssembly);

                Loader.Load(RootWorkItem, moduleAssembly);

                return true;
            }

            return false;
        }

        public ICollection<string> RegisteredTypes
        {
            get
            {
                // A copy, so callers cannot change the map through it. When a catalog was read, it
                // also holds the extra catalog key added in LoadInterfaceModules.
                return new List<string>(myInterfaceModules.Keys);
            }
        }

        /// <summary>
        /// Per interface type: the catalog's module entry, the module assembly path and the
        /// expected token, the last two read from the module info file.
        /// </summary>
        private class LateLoadModule
        {
            private string myModuleAssemblyName;

            public string ModuleAssemblyName
            {
                get { return myModuleAssemblyName; }
                set { myModuleAssemblyName = value; }
            }

            private ModuleInfoElement myModuleInfo;

            public ModuleInfoElement ModuleInfo
            {
                get { return myModuleInfo; }
                set { myModuleInfo = value; }
            }

            private string myPublicKeyToken;

           public string PublicKeyToken
            {
                get { return myPublicKeyToken; }
                set { myPublicKeyToken = value; }
            }

            public LateLoadModule(ModuleInfoElement moduleInfo, string moduleAssemblyName, string publicKeyToken)
            {
                ModuleInfo = moduleInfo;
                ModuleAssemblyName = moduleAssemblyName;
                PublicKeyToken = publicKeyToken;
            }
        }

        /// <summary>
        /// Verifies the public key token of an assembly.  Throws an exception if the token is not valid.
        /// </summary>
        /// <param name="tokenToVerify">Token to verify against.  Can be null or empty to bypass verification.</param>
        /// <param name="assembly">Assembly to verify.</param>
        private static void VerifyPublicKeyToken(string tokenToVerify, Assembly assembly)
        {
          if (string.IsNullOrEmpty(tokenToVerify))
          {
            return;
          }

          // Each pair of hex digits becomes one byte. Example: "0a1b" gives a 2-byte array {0x0A,
          // 0x1B}. An odd number of digits makes the last Substring call throw
          // ArgumentOutOfRangeException.
          byte[] tokenToVerifyArray = new byte[tokenToVerify.Length / 2];
          for (int i = 0; i < tokenToVerify.Length; i = i + 2)
          {
            tokenToVerifyArray[i / 2] = byte.Parse(tokenToVerify.Substring(i, 2), NumberStyles.HexNumber);
          }

          bool isTokenInvalid = false;

          byte[] assemblyTokenArray = assembly.GetName().GetPublicKeyToken();
          // A missing token, or one of a different length, counts as a mismatch before any byte
          // comparison.
          if (assemblyTokenArray == null || assemblyTokenArray.Length != tokenToVerifyArray.Length)
          {
            isTokenInvalid = true;
          }
          else
          {
              for (int i = 0; i < tokenToVerifyArray.Length; i++)
              {
                if (assemblyTokenArray[i] != tokenToVerifyArray[i])
                {
                    isTokenInvalid = true;
                    break;
                }
              }
          }

          if (isTokenInvalid)
          {
              throw new FileLoadException("Invalid signature for assembly " + assembly.Location);
          }
        }

        private void LoadInterfaceModules(bool ensureCatalogExists)
        {
            // Both collections are created here, before reading, so they are never null afterwards
            // even when no catalog exists.
            this.myInterfaceModules = new Dictionary<string, LateLoadModule>();
            this.mySignatureVerificationRequiringModuleInfoFiles = new List<string>();

            // Null only when the catalog is absent and not required. The map then stays empty, and
            // LateLoad returns false for every type.
            SolutionProfileElement cp = ReadProfile(ensureCatalogExists);
            if (cp != null)
            {
                //Generate objects to map Interfaces to profile info
                foreach (ModuleInfoElement moduleInfo in cp.LateBindModules)
                {
                    // Every module info file listed in the catalog must exist; LoadModuleInfo
                    // throws otherwise.
                    ModuleProfileElement mp = LoadModuleInfo(moduleInfo.AssemblyInfoFile);
                    foreach (interfaceInfoElement ni in mp.interfaces)
                    {
                        // Interface assemblies are loaded and token-checked here, during
                        // construction, while module assemblies wait until LateLoad.
                        Assembly typeAssembly = Assembly.LoadFile(GetFullPath(ni.typeAssembly));

                        LateLoader.VerifyPublicKeyToken(ni.publicKeyToken, typeAssembly);

                        // Assembly.GetType returns null for an unknown name, which is turned into
                        // an error naming the info file at fault.
                        Type itype = typeAssembly.GetType(ni.type);
                        if (itype == null)
                        {
                            throw new ArgumentException("The type, " + ni.type + " was not found in assembly, " + typeAssembly.FullName +
                                "." + "  This invalid assembly/type combination was specified in "
                                + moduleInfo.AssemblyInfoFile + ".");
                        }
                        myInterfaceModules.Add(itype.AssemblyQualifiedName, new LateLoadModule(moduleInfo, mp.assemblyName, mp.publicKeyToken));
                        // One signed module entry is enough to force the catalog's own signature
                        // check in LateLoad as well.
                        if (moduleInfo.SignedSpecified && moduleInfo.Signed)
                        {
                            myCheckCatalogFileSignature = true;
                            if (!mySignatureVerificationRequiringModuleInfoFiles.Contains(moduleInfo.AssemblyInfoFile))
                            {
                                mySignatureVerificationRequiringModuleInfoFiles.Add(moduleInfo.AssemblyInfoFile);
                            }
                        }
                    }
                }
                // We should add the late load catalog if it is found, this addresses issues with external signatures on
                // the Catalog.
                myInterfaceModules.Add("LateLoadProfileCatalog", new LateLoadModule(null, null, null));
            }
        }


        private static string GetFullPath(string filename)
        {
            string fullPath = filename;
            if (!Path.IsPathRooted(fullPath))
            {
                fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fullPath);
            }
            // Example: "Mods\a.dll" with a base directory of C:\App\ becomes C:\App\Mods\a.dll.
            // FileInfo.FullName also collapses segments such as "..".
            return new FileInfo(fullPath).FullName;
        }

        /// <summary>
        /// Deserializes the catalog through the reader from GetValidatingReader, which carries the
        /// schema embedded in this assembly. Returns null or throws on a missing file, depending on
        /// ensureCatalogExists.
        /// </summary>
        private SolutionProfileElement ReadProfile(bool ensureCatalogExists)
        {
            SolutionProfileElement cp = new SolutionProfileElement();

            string fullPath = GetFullPath(CatalogFilename);
            if (File.Exists(fullPath))
            {
                System.Xml.Serialization.XmlSerializer xml = new System.Xml.Serialization.XmlSerializer(typeof(SolutionProfileElement));
                using (System.Xml.XmlReader r = GetValidatingReader(fullPath, "http://intuit.com/Dalvevik/Wte/LateLoadProfile.xsd",
                    "Intuit.Dalvevik.Wte.CompositeUI.Extensions.LateLoadProfile.xsd"))
                {
                    cp = (SolutionProfileElement)xml.Deserialize(r);
                }
            }
            else
            {
                if (ensureCatalogExists)
                {
                    throw new FileNotFoundException("The LateLoadServiceCollection was unable to find the Catalog.  It was expecting to find it at: " + fullPath + ".");
                }
                else
                {
                    return null;
                }
            }

            return cp;
        }

        /// <summary>
        /// Same reading pattern as ReadProfile, with the module info schema, but a missing file
        /// always throws.
        /// </summary>
        private static ModuleProfileElement LoadModuleInfo(string moduleInfoFilename)
        {
            ModuleProfileElement cp = new ModuleProfileElement();

            string fullPath = GetFullPath(moduleInfoFilename);
            if (File.Exists(fullPath))
            {
                System.Xml.Serialization.XmlSerializer xml = new System.Xml.Serialization.XmlSerializer(typeof(ModuleProfileElement));
                using (System.Xml.XmlReader r = GetValidatingReader(fullPath, "http://intuit.com/Dalvevik/Wte/LateLoadModuleInfo.xsd",
                    "Intuit.Dalvevik.Wte.CompositeUI.Extensions.LateLoadModuleInfo.xsd"))
                {
                    cp = (ModuleProfileElement)xml.Deserialize(r);
                }
            }
            else
            {
                throw new FileNotFoundException("The LateLoadServiceCollection was unable to find the Module Info.  It was expecting to find it at: " + fullPath + ".");
            }

            return cp;
        }

        /// <summary>
        /// Schemas.Add reads the schema immediately, so its resource stream can be disposed before
        /// the returned reader is used. The caller owns and disposes that reader.
        /// </summary>
        static System.Xml.XmlReader GetValidatingReader(string filename, string schemaSpec, string schemaResource)
        {
            System.IO.Stream schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(schemaResource);
            System.Xml.XmlTextReader schemaReader = new System.Xml.XmlTextReader(schemaStream);

            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
            settings.Schemas.Add(schemaSpec, schemaReader);
            schemaStream.Dispose();
            return System.Xml.XmlReader.Create(filename, settings);
        }
    }
}
