using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// Supplies the content of external entities and DTDs a document names.
    /// </summary>
    public interface ISpcfXmlResolver
    {
        /// <returns>The entity's content, or null for none</returns>
        SpcfStream ResolveEntity(string publicId, string systemId);
    }
}
