using Microsoft.Practices.CompositeUI.SmartParts;

namespace Intuit.Dalvevik.Tax.Interview
{
    /// <summary>
    /// Shows interview flows in a workspace.
    /// </summary>
    public interface IEasyStepController
    {
        IWorkspace ContentWorkspace { get; set; }
    }
}

namespace Intuit.Dalvevik.Tax.Forms
{
    /// <summary>
    /// Shows forms in a workspace, with their topics in another.
    /// </summary>
    public interface IFormsController
    {
        IWorkspace ContentWorkspace { get; set; }

        IWorkspace NavigationWorkspace { get; set; }

        void StartFlow(string flow);
    }
}

namespace Intuit.Dalvevik.Tax.Import
{
    /// <summary>
    /// Shows the donation value import in a workspace.
    /// </summary>
    public interface IImportController
    {
        IWorkspace ContentWorkspace { get; set; }

        void Show();
    }

    /// <summary>
    /// Brings the tax application's data model into the open project.
    /// </summary>
    public interface ITransfersController
    {
        void UpdateTpeDataModelFromTpsDataModel(string targetTaxReturn);
    }
}
