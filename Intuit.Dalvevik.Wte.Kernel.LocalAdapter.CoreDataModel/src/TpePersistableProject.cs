/*
 * Saves and loads a project as one section of a persisted stream by handing the stream to the
 * project service. Before a load, RuntimeKey must name the runtime to load into, and Deserialize
 * stores the project key that the service returns in Key. Serialize needs Key to be set and writes
 * that project. Dirty always reports true, so the section counts as changed on every save.
 */
namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.CoreDataModel
{
  using System;
  using System.IO;
  using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
  using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
  using Intuit.Dalvevik.Wte.Kernel.Persistence;
  using Intuit.Dalvevik.Wte.Kernel.Persistence.Data;

  using Intuit.Dalvevik.Wte.CompositeUI.Extensions;

  /// <summary>
  /// A helper class that persists the runtime in use when the project
  /// was saved.
  /// </summary>
  public class TpePersistableProject : ITpePersistableSection
  {
    /// <summary>
    /// We keep this as a temporary as well for the load but is only really
    /// useful at save.
    /// </summary>
    private ContextKey myRuntimeKey;

    private ContextKey myProjectKey = null;

    private IProjectService myProjectService;

    public TpePersistableProject(IProjectService projectService)
    {
      this.ProjectService = projectService;
    }

    #region ITpePersistableSection Members

    public ContextKey RuntimeKey
    {
      get
      {
        return myRuntimeKey;
      }
      set
      {
        myRuntimeKey = value;
      }
    }

    public ContextKey Key
    {
      get
      {
        return myProjectKey;
      }
      set
      {
        myProjectKey = value;
      }
    }

    /// <summary>
    /// The late-load dependency attribute lets the service be assigned after construction, which
    /// replaces the one given to the constructor.
    /// </summary>
    [LateLoadServiceDependency]
    public IProjectService ProjectService
    {
      get
      {
        return myProjectService;
      }
      set
      {
        myProjectService = value;
      }
    }

    #endregion ITpePersistableSection Members



    #region IPersistableSection Members

    public void Deserialize(Stream iStream, SectionContext section)
    {
      // The check runs before anything is read from the stream, so a missing runtime key leaves
      // the stream position untouched.
      if (RuntimeKey == null)
      {
        throw new InvalidOperationException(
          "Runtime cannot be null when loading a project");
      }
      Key = ProjectService.Load(RuntimeKey, iStream);
    }

    public void Serialize(Stream oStream, SectionContext section)
    {
      // Key is only set by the caller or by a prior Deserialize, so a fresh instance cannot save
      // until one of those has happened.
      if (Key == null)
      {
        throw new InvalidOperationException(
          "Project cannot be null when saving.");
      }
      ProjectService.Save(
          Key,
          oStream);
    }

    public bool Dirty
    {
      get
      {
        return true;
      }
    }

    #endregion IPersistableSection Members
  }
}
