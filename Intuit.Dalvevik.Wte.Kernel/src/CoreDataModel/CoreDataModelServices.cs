using System;
using System.Collections.Generic;
using System.IO;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.Persistence;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Dalvevik.Wte.Kernel.CoreDataModel
{
    /// <summary>
    /// Called when an asynchronous runtime create has finished, with the new runtime's key.
    /// </summary>
    public delegate void RuntimeCreateFinished(ContextKey runtimeKey);

    /// <summary>
    /// Called when an asynchronous runtime stop has finished.
    /// </summary>
    public delegate void RuntimeStopFinished(ContextKey runtimeKey);

    /// <summary>
    /// A life cycle step run for a runtime, giving the key of what it made.
    /// </summary>
    public delegate ContextKey LifeCycleCallback(ContextKey runtimeKey);

    /// <summary>
    /// Creates, tracks and stops the runtimes that hold the data models.
    /// </summary>
    public interface IRuntimeService
    {
        event EventHandler<RuntimeCreatedEventArgs> RuntimeCreated;

        event EventHandler<RuntimeStoppedEventArgs> RuntimeStopped;

        /// <summary>
        /// Raised before a runtime stops; a handler may cancel the stop.
        /// </summary>
        event EventHandler<RunTimeStoppingEventArgs> RuntimeStopping;

        event EventHandler<ActiveRuntimeChangedEventArgs> ActiveRuntimeChanged;

        /// <summary>
        /// The runtime in use; null when there is none.
        /// </summary>
        RuntimeContext ActiveRuntime { get; set; }

        ContextKey Create(DataModelType toCreate);

        void Create(DataModelType toCreate, RuntimeCreateFinished callback);

        RuntimeContext GetRuntime(ContextKey runtimeKey);

        IList<ContextKey> Enumerate();

        void Stop(ContextKey runtimeKey);

        void Stop(ContextKey runtimeKey, RuntimeStopFinished callback);
    }

    /// <summary>
    /// Creates, loads, saves and closes the projects of the runtimes.
    /// </summary>
    public interface IProjectService
    {
        event EventHandler<ProjectCreatedEventArgs> ProjectCreated;

        event EventHandler<ProjectClosedEventArgs> ProjectClosed;

        event EventHandler<ProjectClosingEventArgs> ProjectClosing;

        ContextKey Create(ContextKey runtime);

        IAsyncResult BeginCreate(ContextKey runtime, AsyncCallback callback);

        ContextKey EndCreate(IAsyncResult asyncResult);

        ProjectContext GetProject(ContextKey key);

        IList<ContextKey> Enumerate();

        void Close(ContextKey project);

        void Save(ContextKey projectKey, Stream oStream);

        ContextKey Load(ContextKey runtime, Stream iStream);

        IPersistableSection GetPersistableSection(ContextKey runtimeKey);

        IPersistableSection CreatePersistableSection(ContextKey projectKey);

        void Import(ContextKey projectKey, SpcfStream userData);

        bool Contains(ContextKey projectKey);

        IAsyncResult BeginSave(ContextKey projectKey, Stream inStream, AsyncCallback callback);

        ContextKey EndSave(IAsyncResult asyncResult);

        IAsyncResult BeginLoad(ContextKey runtime, Stream iStream, AsyncCallback callback);

        ContextKey EndLoad(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Reads and changes the composition of the data models: templates, containers and fields.
    /// </summary>
    public interface ICompositionService
    {
        IList<GroupTemplateContext> GetGroupTemplates(RuntimeContext runtimeContext);

        IList<ContainerTemplateContext> GetContainerTemplates(RuntimeContext runtimeContext, ContainerTemplateContext parentContext);

        IList<FieldTemplateContext> GetFieldTemplates(RuntimeContext runtimeContext, ContainerTemplateContext parentContext);

        IList<ContainerContext> GetContainers(ProjectContext project, ContainerContext parentContext);

        IList<FieldContext> GetFields(ProjectContext project, ContainerContext parentContext);

        void SetFieldValue(ProjectContext project, FieldContext field);

        ContainerContext CreateContainer(ProjectContext projectContext, ContainerContext parentContext, ContainerTemplateContext templateContext);
    }

    /// <summary>
    /// The tax application's form templates and data model, as the host offers them.
    /// </summary>
    public interface ITpsCompositionService
    {
        /// <summary>
        /// Fills the list with the form set templates.
        /// </summary>
        void GetFormSetTemplateList(IList<TpsFormSetTemplate> templateList);

        /// <summary>
        /// Fills the list with the form templates of a form set.
        /// </summary>
        void GetFormTemplateList(TpsFormSetTemplate formSetTemplate, IList<TpsFormTemplate> templateList);

        void ExtractTpsDataModelAsXml(string converterName);
    }

    /// <summary>
    /// A project as a persistable section.
    /// </summary>
    public interface ITpePersistableSection : IPersistableSection
    {
        ContextKey RuntimeKey { get; set; }

        ContextKey Key { get; set; }

        IProjectService ProjectService { get; set; }
    }
}
