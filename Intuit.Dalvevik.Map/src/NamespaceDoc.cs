// Namespaces the callers import without using a type from them.

namespace Intuit.Dalvevik.Map.Vp
{
    /// <summary>
    /// The empty class gives this namespace a type, so a using directive naming it compiles.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Map.Vp.Controls
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Map.Nlu.Entities
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Map.Nlu.Entities.Interview
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Foundations.Primary.Packaging
{
    /// <summary>
    /// Same marker, declaring namespaces under Intuit.Dalvevik.Foundations from this assembly.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Foundations.Primary.VersionControl
{
    internal class NamespaceDoc
    {
    }
}
