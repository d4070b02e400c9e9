using System;
using System.Runtime.Serialization;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// Thrown by SpcfXmlReader.Parse for a malformed document, and around any exception the
    /// content handler throws (which is then its InnerMostCause).
    /// </summary>
    [Serializable]
    public class SpcfInvalidXmlException : SpcfArchitectureException
    {
        public SpcfInvalidXmlException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public SpcfInvalidXmlException(string message, Exception e)
            : base(message, e)
        {
        }

        protected override SpcfArchitectureModuleEnum SpcfArchitectureModule
        {
            get { return SpcfArchitectureModuleEnum.Xml; }
        }
    }
}
