namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Architecture modules identifiers enumeration.
    /// </summary>
    public class SpcfArchitectureModuleEnum : SpcfIdentifierEnum
    {
        /// <summary>
        /// Instance for Portability
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum Portability = new SpcfArchitectureModuleEnum(1);
        /// <summary>
        /// Instance for Primary
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum Primary = new SpcfArchitectureModuleEnum(2);
        /// <summary>
        /// Instance for ExceptionHandling
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum ExceptionHandling = new SpcfArchitectureModuleEnum(3);
        /// <summary>
        /// Instance for Config
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum Config = new SpcfArchitectureModuleEnum(4);
        /// <summary>
        /// Instance for Logging
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum Logging = new SpcfArchitectureModuleEnum(5);
        /// <summary>
        /// Instance for XML
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum Xml = new SpcfArchitectureModuleEnum(6);
        /// <summary>
        /// Instance for Transactions
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum Transactions = new SpcfArchitectureModuleEnum(7);
        /// <summary>
        /// Instance for Net
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum Net = new SpcfArchitectureModuleEnum(8);
        /// <summary>
        /// Instance for Component
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum Component = new SpcfArchitectureModuleEnum(9);
        /// <summary>
        /// Instance for Data Access
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum DataAccess = new SpcfArchitectureModuleEnum(10);
        /// <summary>
        /// Instance for microorchestration
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum MicroOrchestration = new SpcfArchitectureModuleEnum(11);
        /// <summary>
        /// Instance for VersionManager
        /// </summary>
        public static readonly SpcfArchitectureModuleEnum VersionManager = new SpcfArchitectureModuleEnum(12);

        /// <summary>
        /// A private constructor keeps the set of modules closed to the instances declared here;
        /// new ids must not reuse an existing number.
        /// </summary>
        private SpcfArchitectureModuleEnum(int id) : base(id) { }
    }

    /// <summary>
    /// Holds namespace-level documentation only and has no behavior.
    /// </summary>
    internal class NamespaceDoc
    {
        public NamespaceDoc()
        {
        }
    }
}
