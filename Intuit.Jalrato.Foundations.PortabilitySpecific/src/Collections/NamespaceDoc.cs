/*
 * Declares an empty internal class with no members in the collections namespace.
 */
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    class NamespaceDoc
    {
    }
}
