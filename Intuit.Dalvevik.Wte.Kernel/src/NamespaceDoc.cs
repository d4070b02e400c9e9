// Namespaces the callers import without using a type from them.

namespace Intuit.Dalvevik.Wte.Kernel.BaseTypes
{
    /// <summary>
    /// Empty internal classes like this one give each namespace at least one type in this assembly,
    /// so a using directive for it compiles even though callers use no type from it.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Drawing
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Interfaces
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data.Diagnostics
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.DataEdits
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.Drawing.Gdi
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.FeatureExtensions.ContentAggregation.UIControlPropertySetters
{
    /// <summary>
    /// Same purpose here, for the property-setter namespace.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.InputMask
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.Logging
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Wte.Kernel.WorkItems
{
    internal class NamespaceDoc
    {
    }
}

namespace Intuit.Dalvevik.Tax.Interfaces
{
    /// <summary>
    /// The one namespace here outside the Wte.Kernel tree.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
