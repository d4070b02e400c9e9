namespace Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data
{
    /// <summary>
    /// The data models a runtime can hold.
    /// </summary>
    public enum DataModelType
    {
        TPE_DATA_MODEL_V5
    }

    /// <summary>
    /// The state of a runtime.
    /// </summary>
    public enum RuntimeStatus
    {
        RUN_TIME_NON_EXISTENT = 0,
        RUN_TIME_READY,
        RUN_TIME_STOPPING
    }

    /// <summary>
    /// The state of a project.
    /// </summary>
    public enum ProjectStatus
    {
        Waiting = 0
    }

    /// <summary>
    /// A runtime: its key, data model and state.
    /// </summary>
    public class RuntimeContext
    {
        public ContextKey Key { get; set; }

        public DataModelType DataModel { get; set; }

        public RuntimeStatus Status { get; set; }
    }

    /// <summary>
    /// A project: its key, the key of its runtime and its state.
    /// </summary>
    public class ProjectContext
    {
        public ContextKey Key { get; set; }

        public ContextKey RuntimeKey { get; set; }

        public ProjectStatus Status { get; set; }
    }

    /// <summary>
    /// A container of a project's data model.
    /// </summary>
    public class ContainerContext
    {
    }

    /// <summary>
    /// A field of a project's data model.
    /// </summary>
    public class FieldContext
    {
    }

    /// <summary>
    /// A group template of a runtime's data model.
    /// </summary>
    public class GroupTemplateContext
    {
    }

    /// <summary>
    /// A container template of a runtime's data model.
    /// </summary>
    public class ContainerTemplateContext
    {
    }

    /// <summary>
    /// A field template of a runtime's data model.
    /// </summary>
    public class FieldTemplateContext
    {
    }

    /// <summary>
    /// A form set template of the tax application, filled by the host.
    /// </summary>
    public class TpsFormSetTemplate
    {
    }

    /// <summary>
    /// A form template of the tax application, filled by the host.
    /// </summary>
    public class TpsFormTemplate
    {
    }
}
