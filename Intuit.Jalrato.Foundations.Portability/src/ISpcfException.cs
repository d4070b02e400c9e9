using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>Common interface that all Jalrato Exception objects implement. To be implemented by runtime environments.</summary>
    /// <remarks>Common interface that all Jalrato Exception objects implement. To be implemented by runtime environments.</remarks>
    public interface ISpcfException : ISpcfIncident
    {
        /// <summary>
        /// The preceding exception that this one wraps, if any.
        /// </summary>
        System.Exception InnerCause { get; }

        string StackTraceInfo { get; }

        System.Exception Exception { get; }

        /// <summary>
        /// Matches an id from SpcfArchitectureModuleEnum, such as 1 for Portability.
        /// </summary>
        int ArchitectureId { get; }

        int ModuleId { get; }

        int ErrorId { get; }

        string InstanceId { get; }
    }
}
