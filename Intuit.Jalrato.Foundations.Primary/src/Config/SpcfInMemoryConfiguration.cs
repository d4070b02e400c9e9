/*
 * Keeps one module's entries in a dictionary and locks that dictionary around every read and
 * write. The typed getters go through GetEntry, so a missing key throws the same way for all of
 * them. Copy and ToImmutable build a new instance with its own dictionary, but both dictionaries
 * hold the same entry objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Intuit.Jalrato.Foundations.Primary.Config
{
    /// <summary>
    /// A configuration module whose entries are held in memory. The configuration manager keeps
    /// the modules it reads from the configuration file in this form.
    /// </summary>
    public class SpcfInMemoryConfiguration : ISpcfConfiguration
    {
        private string mModuleID;
        /// <summary>
        /// Keys are compared ordinally, so "Style" and "style" are separate entries. The dictionary
        /// also serves as the lock for its own access.
        /// </summary>
        private Dictionary<string, object> mEntries = new Dictionary<string, object>(StringComparer.Ordinal);

        public string ModuleID
        {
            get { return mModuleID; }
            set { mModuleID = value; }
        }

        /// <summary>
        /// Adds or replaces an entry of any kind.
        /// </summary>
        public void SetEntry(string key, object value)
        {
            lock (mEntries)
            {
                mEntries[key] = value;
            }
        }

        #region ISpcfConfiguration Members

        public void SetString(string key, string value)
        {
            SetEntry(key, value);
        }

        public bool ContainsKey(string key)
        {
            lock (mEntries)
            {
                return mEntries.ContainsKey(key);
            }
        }

        public object GetEntry(string key)
        {
            lock (mEntries)
            {
                object value;
                if (!mEntries.TryGetValue(key, out value))
                {
                    // The message joins module and key, for example "WinForms: StyleSheet".
                    throw new SpcfConfigEntryMissingException(mModuleID + ": " + key);
                }
                return value;
            }
        }

        public object GetEntry(string key, object defaultValue)
        {
            lock (mEntries)
            {
                object value;
                // A missing key gives defaultValue instead of throwing, even when defaultValue is
                // null.
                return mEntries.TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        public string GetString(string key)
        {
            return Convert.ToString(GetEntry(key), CultureInfo.InvariantCulture);
        }

        public int GetInteger(string key)
        {
            // Uses invariant culture, so a stored "3" gives 3 whatever the current culture; text
            // that is not a number throws.
            return Convert.ToInt32(GetEntry(key), CultureInfo.InvariantCulture);
        }

        public ISpcfConfiguration Copy
        {
            get
            {
                SpcfInMemoryConfiguration copy = new SpcfInMemoryConfiguration();
                copy.ModuleID = mModuleID;
                lock (mEntries)
                {
                    // Copied under this module's lock; afterwards each instance locks only its own
                    // dictionary, so neither sees the other's changes.
                    copy.mEntries = new Dictionary<string, object>(mEntries, StringComparer.Ordinal);
                }
                return copy;
            }
        }

        public ISpcfImmutableConfiguration ToImmutable()
        {
            // A copy, so later changes to this module do not show through the snapshot.
            return Copy;
        }

        #endregion
    }
}
