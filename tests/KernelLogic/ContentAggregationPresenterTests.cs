/*
 * Connects ContentAggregationPresenter to a view that records each screen it is given and raises
 * value and action events as a form would. The test starts the interview flow through the
 * presenter, enters a name, moves forward and back, and then checks two things: that the session
 * kept the value, and that closing the session is reported once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Client.Tests.LocalAdapter;
using Client.Tests.TaxCore;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Logic.ContentAggregation;
using Microsoft.Practices.CompositeUI;
using Xunit;

namespace Client.Tests.KernelLogic
{
    /// <summary>
    /// The presenter between the content-aggregation service (012, on the shipped interview
    /// content) and a view that records what it is asked to show.
    /// </summary>
    [Collection("CATE sessions")]
    public class ContentAggregationPresenterTests
    {
        /// <summary>
        /// Replaces a form: Display keeps the last view and records its id, or null for a null
        /// view, while Press and Enter raise the events a form raises for a button or a field.
        /// </summary>
        private class RecordingView : IContentAggregationView
        {
            public readonly List<string> Shown = new List<string>();

            public event EventHandler<SetValueEventArgs> SetValue = delegate { };
            public event EventHandler<ActionEventArgs> Action = delegate { };

            public CavView Current { get; private set; }

            public void Display(CavView cavView)
            {
                Current = cavView;
                Shown.Add(cavView == null ? null : cavView.Id);
            }

            public void Press(string controlId)
            {
                // Only the view's top-level controls are searched; the action carries the button's
                // own type, address and value, so the session acts as it would for a real click.
                CavControl button = Current.Controls.Single(c => c.Id == controlId);
                Action(this, new ActionEventArgs { ActionContext = new ActionContext { Type = button.ActionType, Address = button.Address, ActionValue = button.ActionValue } });
            }

            public void Enter(string controlId, string value)
            {
                CavControl field = Current.Controls.Single(c => c.Id == controlId);
                // The field's address becomes the ValueContext, which is compared on ValueAddress
                // alone.
                SetValue(this, new SetValueEventArgs { ValueAddress = new ValueContext { ValueAddress = field.Address }, Value = value });
            }

            public void UpdateValue(ValueContext valueContext, string value) { }
            public void UpdateControl(ControlContext controlContext, CavControl cavControl) { }
            public void SetStyleSheet(string fileName) { }
        }

        [Fact]
        public void StartedFlowIsShownAndTheViewsValuesAndButtonsReachTheSession()
        {
            WorkItem root = ModuleTestApp.Load(typeof(LocalContentAggregationService).Assembly, typeof(ContentAggregationPresenter).Assembly);
            IContentAggregationService service = root.Services.Get<IContentAggregationService>();
            WorkItem interview = root.WorkItems.AddNew<WorkItem>();
            RecordingView view = new RecordingView();
            interview.Items.Add(view);
            ContentAggregationPresenter presenter = interview.Items.AddNew<ContentAggregationPresenter>();
            List<ContextKey> closing = new List<ContextKey>();
            // Collects each key the presenter reports when a user session closes.
            presenter.ClosingUserSession += (s, e) => closing.Add(e.ProjectKey);
            ContextKey session = ContextKey.GenerateKey();
            // The session must exist before Start opens a flow in it.
            HostDataSources.CreateUserSession(service, session);

            presenter.Start(session, new FlowContext { Address = "interview" }, new ViewCategoryContext("Interview"));
            presenter.CurrentSessionKey = session;
            view.Enter("nameField", "Ann");
            view.Press("next");
            view.Press("back");
            service.CloseUserSession(session);

            // next shows the city screen, and back returns to the name screen.
            Assert.Equal(new string[] { "NameScreen", "CityScreen", "NameScreen" }, view.Shown);
            // The name entered before next is still in the field after back, so it was stored in
            // the session.
            Assert.Equal("Ann", view.Current.Controls.Single(c => c.Id == "nameField").Value);
            // Closing the session through the service reaches the presenter once, with that
            // session's key.
            Assert.Equal(new ContextKey[] { session }, closing);
        }
    }
}
