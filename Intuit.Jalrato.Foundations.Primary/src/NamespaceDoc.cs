// Namespaces the callers import without using a type from them.

namespace Intuit.Jalrato.Foundations.Primary.Stringing
{
    /// <summary>
    /// Holds namespace-level documentation only and has no behavior.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Jalrato.Foundations.Primary.Assertions
{
    /// <summary>
    /// Holds namespace-level documentation only and has no behavior.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
