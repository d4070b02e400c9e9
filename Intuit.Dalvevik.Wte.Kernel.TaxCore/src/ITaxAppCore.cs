/*
 * Declares the calls back into the tax application: two one-way notifications that carry integer
 * codes, and a string callback that takes an action name with an argument array and returns a
 * string.
 */
using System.Diagnostics.CodeAnalysis;

namespace Intuit.Dalvevik.Wte.Kernel.TaxCore
{
    public interface ITaxAppCore
    {
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        void SendEasyStepResultCode(int code);

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        void SendWtaError(int code, string message);

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
        string CateStringCallback(string action, string[] parameters);
    }
}
