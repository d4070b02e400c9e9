/*
 * Drives the interview through the easy-step controller in a real form. The controller shows the
 * started flow's view in a deck workspace, the test types into its fields and clicks its buttons,
 * and the host receives one result code. The session and its field store are opened first through
 * HostDataSources, as the host does, and FakeHost records each call that reaches the host.
 */
using System.Linq;
using System.Windows.Forms;
using Client.Tests.Import;
using Client.Tests.TaxCore;
using Host.StandIn;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Intuit.Dalvevik.Tax.Interview;
using Intuit.Dalvevik.Wte.CompositeUI.Extensions;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.Core;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.CoreDataModel;
using Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.TaxCore;
using Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Xunit;

namespace Client.Tests.Interview
{
    /// <summary>
    /// Sharing a collection with the presenter tests makes xUnit run them one after another rather
    /// than in parallel.
    /// </summary>
    [Collection("CATE sessions")]
    public class InterviewTests
    {
        private static Control Find(ContentAggregationWinformsView view, string id)
        {
            // The view holds a single child that carries the screen's controls; Controls[id] gives
            // null when no control has that name, and Single throws if the view holds other than
            // one child.
            return view.Controls.Cast<Control>().Single().Controls[id];
        }

        [Fact]
        public void EasyStepControllerShowsTheStartedFlowAndSendsTheHostTheCodeOfItsLastButton()
        {
            WorkItem root = ScreenTestApp.Load(typeof(CabExtensionsModuleInit).Assembly, typeof(LocalAdapterModuleInit).Assembly,
                typeof(LocalContentAggregationService).Assembly, typeof(ContentAggregationPresenter).Assembly,
                typeof(TaxCoreModuleInit).Assembly, typeof(ContentAggregationWinformsView).Assembly, typeof(InterviewModuleInit).Assembly);
            FakeHost host = new FakeHost();
            // FakeHost becomes the host interface that receives the controller's result code.
            AppInteropShared.Instance.TaxAppInterface = host;
            // The host opens the return's session before it shows the interview.
            IContentAggregationService service = root.Services.Get<IContentAggregationService>();
            ContextKey session = ContextKey.GenerateKey();
            TpsDataStandIn store = HostDataSources.CreateUserSession(service, session);

            // The controller comes from the type catalog and is created inside the root work item.
            IEasyStepController controller = root.Services.Get<ITypeCatalogService>().CreateSingleType<IEasyStepController>(root);
            using (Form form = new Form { ClientSize = new System.Drawing.Size(640, 480) })
            {
                DeckWorkspaceEX content = new DeckWorkspaceEX { Dock = DockStyle.Fill };
                form.Controls.Add(content);
                form.Show();
                // The workspace is set before the flow starts, so the started view has a place to
                // appear.
                controller.ContentWorkspace = content;

                root.Services.Get<ITaxCoreService>().EasyStepStartFlow("interview");
                // Starting the flow puts exactly one content-aggregation view into the workspace.
                ContentAggregationWinformsView view = Assert.IsType<ContentAggregationWinformsView>(Assert.Single(content.Controls.Cast<Control>()));
                UltraTextEditor name = Assert.IsType<UltraTextEditor>(Find(view, "nameField"));
                name.Focus();
                name.Text = "Ann";
                // Moving focus to the next button and pumping messages lets the editor finish its
                // edit before the click acts.
                Find(view, "next").Focus();
                Application.DoEvents();
                ((UltraButton)Find(view, "next")).PerformClick();
                UltraTextEditor city = Assert.IsType<UltraTextEditor>(Find(view, "cityField"));
                city.Focus();
                city.Text = "Reno";
                Find(view, "next").Focus();
                // The second next leads on from the city screen, and done then finishes the flow.
                Application.DoEvents();
                ((UltraButton)Find(view, "next")).PerformClick();
                ((UltraButton)Find(view, "done")).PerformClick();

                // Only the last button sends a code: the host sees exactly one call, and it
                // carries ERC_Done.
                Assert.Equal(new[] { "code " + (int)EasyStepResultCodeType.ERC_Done }, host.Calls);
                // The city is kept in the host's field store.
                Assert.Equal("Reno", store.GetValue("Demo.City", null));
            }
        }
    }
}
