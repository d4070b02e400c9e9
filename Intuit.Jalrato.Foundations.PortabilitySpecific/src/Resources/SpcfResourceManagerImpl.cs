using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Resources;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Collections;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Resources
{
    /// <summary>   
    /// <para>The Jalrato.C# platform implementation of SpcfResourceManager.</para>
    /// </summary>
    public class SpcfResourceManagerImpl : SpcfResourceManager
    {
        private ResourceManager mResourceManager = null;
        private CultureInfo mCultureInfo = null;

        /// <summary>
        /// <para>Constructor which supports all resources in this manager instance in the same assembly.</para>
        /// <para>This constructor uses the current culture, or an invariant locale if there is none.</para>
        /// </summary>
        /// <param name="baseName">The root base name used to identify the central resource to access in the specified assembly.</param>
        /// <param name="assemblyName">The name of a valid assembly in the runtime environment.</param>
        /// <exception cref="SpcfArgumentNullException">Thrown if <code>baseName</code> was null.</exception>
        /// <exception cref="SpcfMissingResourceException">Thrown if resource not found.</exception>
        public SpcfResourceManagerImpl(String baseName, String assemblyName)
        {
            // Empty names are rejected as well as null ones.
            SpcfParamValidator.CheckIsNotNullOrEmptyString(baseName, "baseName");
            SpcfParamValidator.CheckIsNotNullOrEmptyString(assemblyName, "assemblyName");

            try
            {
                mResourceManager = new ResourceManager(baseName, SpcfClassImpl.GetAssembly(assemblyName));

                // The culture is captured once at construction; later changes to the thread
                // culture do not affect this instance.
                if (CultureInfo.CurrentCulture != null)
                {
                    mCultureInfo = CultureInfo.CurrentCulture;
                }
                else
                {
                    mCultureInfo = CultureInfo.InvariantCulture;
                }
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new SpcfMissingResourceException(e);
            }
        }

        /// <summary>
        /// <para>Constructor which supports all resources in this manager instance in the same assembly.</para>
        /// <para>This constructor can be parameterized by a locale.</para>
        /// </summary>
        /// <param name="baseName">The root base name used to identify the central resource to access in the specified assembly.</param>
        /// <param name="locale">A representation of the requested locale to use with this ResourceManager instance.</param>
        /// <param name="assemblyName">The name of a valid assembly in the runtime environment.</param>
        /// <exception cref="SpcfArgumentNullException">Thrown if <code>baseName</code> or <code>locale</code> was null.</exception>
        /// <exception cref="SpcfIllegalArgumentException">Thrown if an invalid locale representation is used.</exception>
        /// <exception cref="SpcfMissingResourceException">Thrown if resource not found.</exception>
        public SpcfResourceManagerImpl(String baseName, SpcfLocaleInfo locale, String assemblyName)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(baseName, "baseName");
            SpcfParamValidator.CheckIsNotNullOrEmptyString(assemblyName, "assemblyName");
            SpcfParamValidator.CheckIsNotNull(locale, "locale");

            try
            {
                mResourceManager = new ResourceManager(baseName, SpcfClassImpl.GetAssembly(assemblyName));

                String languageString;
                // A country is only used together with the language, giving a tag such as "en-US";
                // with neither set the invariant culture is used.
                if (locale.Country != null)
                {
                    languageString = locale.Language + "-" + locale.Country;
                    // Passing false ignores user overrides of the culture settings, so lookups do
                    // not vary with the machine's regional preferences.
                    mCultureInfo = new CultureInfo(languageString, false);
                }
                else if (locale.Language != null)
                {
                    languageString = locale.Language;
                    mCultureInfo = new CultureInfo(languageString, false);
                }
                else
                {
                    mCultureInfo = CultureInfo.InvariantCulture;
                }
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (System.IO.FileNotFoundException e)
            {
                throw new SpcfMissingResourceException(e);
            }
        }

        /// <summary>
        /// Constructor to wrap a C# ResourceManager into an BC ResourceManager.
        /// </summary>
        /// <param name="nativeResourceManager">The C# ResourceManager to wrap.</param>
        /// <param name="nativeLocale">The C# CultureInfo object to wrap.</param>
        public SpcfResourceManagerImpl(ResourceManager nativeResourceManager, CultureInfo nativeLocale)
        {
            SpcfParamValidator.CheckIsNotNull(nativeResourceManager, "nativeResourceManager");
            SpcfParamValidator.CheckIsNotNull(nativeLocale, "nativeLocale");

            mResourceManager = nativeResourceManager;
            mCultureInfo = nativeLocale;
        }

        /// <summary>
        /// Converts from this platform independent resource manager to the platform specific resource manager.
        /// </summary>
        /// <exception cref="SpcfNullPointerException">If the underlying resource object is null.</exception>
        /// <returns>The native/platform specific resource object.</returns>
        public ResourceManager ToSpecific()
        {
            // Every constructor sets the manager or throws, so this guard only fires if
            // construction did not complete normally.
            if (mResourceManager == null)
            {
                throw new SpcfNullPointerException("Private ResourceManager object not instantiated.");
            }

            return mResourceManager;
        }

        /// <summary>
        /// Gets the value of the given SpcfString from the appropriate object.
        /// </summary>
        /// <param name="key">The SpcfString containing the name of the object to be located.</param>
        /// <returns>The value of the key.</returns>
        /// <exception cref="SpcfArgumentNullException">If key is null.</exception>
        /// <exception cref="SpcfMissingResourceException">If the resource could not be obtained/found.</exception>
        public override object GetObject(string key)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(key, "key");

            Object spcfObject = null;

            try
            {
                // The shown constructors never leave the culture null, so this branch only matters
                // if that changes; the framework then uses the current UI culture.
                if (mCultureInfo == null)
                {
                    spcfObject = mResourceManager.GetObject(key);
                }
                else
                {
                    spcfObject = mResourceManager.GetObject(key, mCultureInfo);
                }

                // ResourceManager returns null for an unknown key instead of throwing, so a
                // missing key is turned into an exception here.
                if (spcfObject == null)
                {
                    String message = "Can't find resource for for key: " + key + " in " + mResourceManager.BaseName;
                    throw new SpcfMissingResourceException(message);
                }

                return spcfObject;
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (InvalidOperationException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (MissingManifestResourceException e)
            {
                throw new SpcfMissingResourceException(e);
            }
        }

        /// <summary>
        /// Looks up like GetObject, then casts to T; a stored value of another type surfaces as a
        /// class-cast exception.
        /// </summary>
        public override T GetTypedObject<T>(string key)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(key, "key");

            Object spcfObject = null;

            try
            {
                // Check if any localization information has been passed to this constructor, if not, get the object
                // using the default locale.
                if (mCultureInfo == null)
                {
                    spcfObject = mResourceManager.GetObject(key);
                }
                else
                {
                    spcfObject = mResourceManager.GetObject(key, mCultureInfo);
                }

                if (spcfObject == null)
                {
                    String message = "Can't find resource for for key: " + key + " in " + mResourceManager.BaseName;
                    throw new SpcfMissingResourceException(message);
                }

                // Unboxing requires the exact stored type, so an int resource read as long fails
                // the cast.
                return (T)spcfObject;
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (InvalidOperationException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (InvalidCastException e)
            {
                throw new SpcfClassCastException(e);
            }
            catch (MissingManifestResourceException e)
            {
                throw new SpcfMissingResourceException(e);
            }
        }

        /// <summary>
        /// Gets the value of the given SpcfString from the appropriate object.
        /// </summary>
        /// <param name="key">The SpcfString key to look up.</param>
        /// <returns>The value of the key.</returns>
        /// <exception cref="SpcfArgumentNullException">If key is null.</exception>
        /// <exception cref="SpcfMissingResourceException">If the resource could not be obtained/found.</exception>
        public override String GetString(String key)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(key, "key");

            String spcfValue = null;

            try
            {
                if (mCultureInfo == null)
                {
                    spcfValue = mResourceManager.GetString(key);
                }
                else
                {
                    spcfValue = mResourceManager.GetString(key, mCultureInfo);
                }

                // A null result, including a key that holds a non-string, is reported as missing.
                if (spcfValue == null)
                {
                    String message = "Can't find resource for for key: " + key + " in " + mResourceManager.BaseName;
                    throw new SpcfMissingResourceException(message);
                }

                return spcfValue;
            }
            catch (ArgumentNullException e)
            {
                throw new SpcfArgumentNullException(e);
            }
            catch (InvalidOperationException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (MissingManifestResourceException e)
            {
                throw new SpcfMissingResourceException(e);
            }
        }

        /// <summary>
        /// <para>Gets an Iterator instance of the available keys contained in this ResourceManager.</para>
        /// </summary>
        /// <value>
        /// <para>An Iterator of all the keys contained in this ResourceManager. If there are none, then an empty Iterator is returned.</para>
        /// </value>
        public override SpcfIterator<String> Keys
        {
            get
            {
                // createIfNotExists and tryParents are both true, so keys may come from a parent
                // culture when the requested culture has no resources of its own.
                System.Collections.IDictionaryEnumerator ide = mResourceManager.GetResourceSet(mCultureInfo, true,
                                                                     true).GetEnumerator();
                List<String> resourceList = new List<string>();
                while (ide.MoveNext())
                {
                    resourceList.Add(ide.Key.ToString());
                }
                // Keys are copied into a list first, so the returned iterator is independent of
                // the resource set's enumerator.
                return new SpcfIteratorImpl<String>(resourceList.GetEnumerator());
            }
        }
    }
}
