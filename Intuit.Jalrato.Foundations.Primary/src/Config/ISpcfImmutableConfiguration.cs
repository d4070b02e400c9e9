namespace Intuit.Jalrato.Foundations.Primary.Config
{
    /// <summary>
    /// Read-only view of the entries of one configuration module.
    /// </summary>
    public interface ISpcfImmutableConfiguration
    {
        /// <summary>
        /// True when the module holds an entry under this key.
        /// </summary>
        bool ContainsKey(string key);

        /// <summary>
        /// The entry stored under the key; throws SpcfConfigEntryMissingException when there is none.
        /// </summary>
        object GetEntry(string key);

        /// <summary>
        /// The entry stored under the key, or defaultValue when there is none.
        /// </summary>
        object GetEntry(string key, object defaultValue);

        /// <summary>
        /// The entry as text. Entries read from the configuration file may be XML fragments.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// The entry as a number; text entries such as "3" are parsed.
        /// </summary>
        int GetInteger(string key);
    }
}
