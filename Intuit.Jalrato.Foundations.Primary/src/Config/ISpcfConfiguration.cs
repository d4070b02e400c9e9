namespace Intuit.Jalrato.Foundations.Primary.Config
{
    /// <summary>
    /// The entries of one configuration module, which may be changed.
    /// </summary>
    public interface ISpcfConfiguration : ISpcfImmutableConfiguration
    {
        /// <summary>
        /// Adds or replaces a text entry. It is read back through GetEntry and GetString alike.
        /// </summary>
        void SetString(string key, string value);

        /// <summary>
        /// An independent copy: changing it leaves this configuration as it is.
        /// </summary>
        ISpcfConfiguration Copy { get; }

        /// <summary>
        /// A read-only snapshot of the entries.
        /// </summary>
        ISpcfImmutableConfiguration ToImmutable();
    }
}
