/*
 * Drives the forms screen through its controller, inside a CAB root loaded with the content,
 * tax-core and forms modules. After opening a session and a runtime, the test gives the controller
 * two workspaces on a shown window and starts the form-list flow. It then checks that a GDI view
 * fills the content side and a topic tree fills the navigation side. A listener on the
 * content-aggregation service records each view id shown in the "Forms" category. That record lets
 * the test follow which screen is up when the host starts another flow and when the user picks the
 * form-list topic again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Client.Tests.Import;
using Client.Tests.TaxCore;
using Infragistics.Win.UltraWinTree;
using Intuit.Dalvevik.Tax.Forms;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using Xunit;

namespace Client.Tests.Forms
{
    /// <summary>
    /// Shares a collection with the other tests that open engine sessions, so xUnit runs them one
    /// after another rather than in parallel.
    /// </summary>
    [Collection("CATE sessions")]
    public class FormsTests
    {
        [Fact]
        public void FormsControllerShowsTheFormListWithItsTopicsAndAChosenTopicStartsItsFlow()
        {
            WorkItem root = ScreenTestApp.Load(typeof(CabExtensionsModuleInit).Assembly, typeof(LocalAdapterModuleInit).Assembly,
                typeof(LocalContentAggregationService).Assembly, typeof(ContentAggregationPresenter).Assembly,
                typeof(TaxCoreModuleInit).Assembly, typeof(ContentAggregationGdiFormsView).Assembly, typeof(FormsModuleInit).Assembly);
            // The host opens the return's session and starts a runtime before it shows the forms screen.
            HostDataSources.CreateUserSession(root.Services.Get<IContentAggregationService>(), ContextKey.GenerateKey());
            root.Services.Get<IRuntimeService>().Create(DataModelType.TPE_DATA_MODEL_V5);
            List<string> formsViews = new List<string>();
            // Subscribed before the first flow starts so that the form list's own view change is
            // recorded.
            root.Services.Get<IContentAggregationService>().ViewContextChanged += (s, e) =>
            {
                if (e.View.CategoryContext.Category == "Forms")
                    formsViews.Add(e.View.ViewId);
            };

            // Taken from the type catalog, so the test exercises whichever class the forms module
            // registers for the interface.
            IFormsController controller = root.Services.Get<ITypeCatalogService>().CreateSingleType<IFormsController>(root);
            using (Form form = new Form { ClientSize = new System.Drawing.Size(800, 600) })
            {
                DeckWorkspace navigation = new DeckWorkspace { Dock = DockStyle.Left, Width = 200 };
                DeckWorkspaceEX content = new DeckWorkspaceEX { Dock = DockStyle.Fill };
                // Content is added before navigation so WinForms docks the left panel first and
                // the Fill panel takes what is left; in the other order the fill would lie under
                // the navigation panel.
                form.Controls.Add(content);
                form.Controls.Add(navigation);
                form.Show();
                controller.ContentWorkspace = content;
                controller.NavigationWorkspace = navigation;

                controller.StartFlow("TNformlist");
                // Lets pending window messages run before the workspaces are inspected.
                Application.DoEvents();

                // Single also proves the flow put exactly one control in each workspace.
                ContentAggregationGdiFormsView view = Assert.IsType<ContentAggregationGdiFormsView>(Assert.Single(content.Controls.Cast<Control>()));
                Assert.IsType<GdiTable>(view.Controls[0]);
                TreeTopicNavigator navigator = Assert.IsType<TreeTopicNavigator>(Assert.Single(navigation.Controls.Cast<Control>()));
                UltraTree tree = navigator.Controls.OfType<UltraTree>().Single();
                // The tree holds one root node, keyed by the flow's topic name.
                Assert.Equal(new[] { "TNformlist" }, tree.Nodes.Select(n => n.Key));
                Assert.Equal(new[] { "FormList" }, formsViews);

                // The forms screen follows a flow the host starts.
                root.Services.Get<ITaxCoreService>().EasyStepStartFlow("interview");
                // The name screen is recorded without any call on the controller, so the
                // controller follows the host's flow by itself.
                Assert.Equal(new[] { "FormList", "NameScreen" }, formsViews);

                // Picking the topic in the navigator brings the form list back as a third entry.
                navigator.EmphasizeTopic("TNformlist");
                Assert.Equal(new[] { "FormList", "NameScreen", "FormList" }, formsViews);
            }
        }
    }
}
