using System;
using System.Runtime.Serialization;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Primary.Config
{
    /// <summary>
    /// Thrown when a configuration module, or an entry of one, is asked for and does not exist.
    /// </summary>
    [Serializable]
    public class SpcfConfigEntryMissingException : SpcfArchitectureException
    {
        public SpcfConfigEntryMissingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <param name="missingEntry">The module id, or module and key, that was not found</param>
        public SpcfConfigEntryMissingException(string missingEntry)
            : base("Configuration entry missing: " + missingEntry)
        {
        }

        protected override SpcfArchitectureModuleEnum SpcfArchitectureModule
        {
            get { return SpcfArchitectureModuleEnum.Config; }
        }
    }
}
