using System.Diagnostics.CodeAnalysis;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
}
