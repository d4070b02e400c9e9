using System.Runtime.CompilerServices;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
    /// <summary>
    /// Some utilities.
    /// </summary>
    public class Utilities
    {

        /// <summary>
        /// Creates Utilities object.
        /// </summary>
        protected Utilities()
        {
        }

    }
}
