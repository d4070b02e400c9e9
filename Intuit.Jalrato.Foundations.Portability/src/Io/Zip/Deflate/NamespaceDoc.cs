namespace Intuit.Jalrato.Foundations.Portability.Io.Zip.Deflate
{
    /// <summary>
    /// Holds namespace-level documentation only and has no behavior. The namespace is imported by
    /// callers but has no types of its own yet.
    /// </summary>
    internal class NamespaceDoc
    {
        public NamespaceDoc()
        {
        }
    }
}
