// Namespaces the callers import without using a type from them.

namespace Intuit.Dalvevik.Wte.IDImport.PresentationData
{
    /// <summary>
    /// Holds namespace-level documentation only and has no behavior.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
