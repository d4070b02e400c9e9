/*
 * Drives the local content-aggregation service the way a presenter does, over the same shipped
 * interview flow. Each test gets a new service with one session under myKey, created with the host
 * data sources, and talks to it through flow, action and value contexts. Views come back as
 * CavView trees whose controls are found by id; a button is pressed by sending its action type,
 * address and action value back to GetCurrentView. Dispose closes every session the service still
 * lists, and the class joins the non-parallel runtime collection with the engine tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Client.Tests.TaxCore;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Xunit;

namespace Client.Tests.ContentAggregation
{
    /// <summary>
    /// The content-aggregation service on the engine content shipped in bin/content/cate (the
    /// LocalAdapter configuration points there): the interview flow NameScreen, CityScreen,
    /// SummaryScreen, driven the way the presenter drives it.
    /// </summary>
    [Collection(CateEngine.CateRuntimeCollection.Name)]
    public class ContentAggregationServiceTests : IDisposable
    {
        /// <summary>
        /// Every view request in these tests uses this one category context.
        /// </summary>
        private static readonly ViewCategoryContext Interview = new ViewCategoryContext("Interview");

        private readonly LocalContentAggregationService myService = new LocalContentAggregationService();
        /// <summary>
        /// A new key per test instance, so sessions from different tests never share a key.
        /// </summary>
        private readonly ContextKey myKey = ContextKey.GenerateKey();

        public ContentAggregationServiceTests()
        {
            HostDataSources.CreateUserSession(myService, myKey);
        }

        public void Dispose()
        {
            // Enumerate includes sessions the tests created or loaded under other keys, so those
            // are closed too.
            foreach (ContextKey key in myService.Enumerate())
            {
                myService.CloseUserSession(key);
            }
        }

        /// <summary> A host datasource ("host") holding nothing.</summary>
        private class HostDatasource : CateAbstractDatasource
        {
            public HostDatasource() : base("host") { }

            public override string GetValue(string path, CateContext context) { return null; }
            public override void SetValue(string path, CateContext context, string value) { }
            public override CateValueValidation GetValueValidation(string path, CateContext context) { return null; }
            public override CateField GetField(string path, CateContext context) { return null; }
            public override CateContext CreateContext(string path, CateContext parent) { throw new NotSupportedException(); }
            public override void DeleteContext(CateContext context) { throw new NotSupportedException(); }
            public override CateContext[] ListContexts(string path, CateContext parent) { return new CateContext[0]; }
            public override CateOption[] GetCateOptionList(string path, CateContext context) { return null; }
            public override SpcfList<CateDiagnosticError> RunDiagnosticCheck(string id, CateContext context) { return null; }
        }

        private CavView StartInterview(ContextKey key)
        {
            myService.StartFlow(key, new FlowContext { Address = "interview" });
            // A ReloadView action with an empty value asks for the current view, which right after
            // StartFlow is the flow's first screen.
            return myService.GetCurrentView(key, Interview, new ActionContext { Type = ActionType.ReloadView, ActionValue = "" }).CavView;
        }

        private static CavControl Control(CavView view, string id)
        {
            // Single throws when no control, or more than one, has the id.
            return view.Controls.Single(c => c.Id == id);
        }

        private static string Text(CavControl control)
        {
            // The visitor flattens the styled text nodes into plain text.
            PlainTextNodeVisitor visitor = new PlainTextNodeVisitor();
            control.StyledText.Accept(visitor);
            return visitor.Text;
        }

        /// <summary> A button pressed as the WinForms view raises it: its action, address and value.</summary>
        private CavViewInfo Press(CavView view, string id)
        {
            CavControl button = Control(view, id);
            // Every press goes to the test's own session under myKey, whichever session produced
            // the view.
            return myService.GetCurrentView(myKey, Interview,
                new ActionContext { Type = button.ActionType, Address = button.Address, ActionValue = button.ActionValue });
        }

        private void SetValue(ContextKey key, CavControl field, string value)
        {
            // Values are addressed by the Address the session handed out for the control, not by
            // its field path.
            myService.SetValue(key, new ValueContext { ValueAddress = field.Address }, value);
        }

        [Fact]
        public void SessionIsCreatedWithDataSourcesAndListed()
        {
            List<string> events = new List<string>();
            ContextKey key = ContextKey.GenerateKey();
            // Both events fire from CreateUserSession, creating before created, each carrying the
            // key as ProjectKey.
            myService.CreatingUserSession += (s, e) => events.Add("creating " + e.ProjectKey);
            myService.CreatedUserSession += (s, e) => events.Add("created " + e.ProjectKey);

            myService.CreateUserSession(key);
            myService.AddDataSource(key, new HostDatasource());

            Assert.Equal(new[] { "creating " + key, "created " + key }, events);
            Assert.Contains(key, myService.Enumerate());
            // AddDataSource accepts any object but casts it, so a non-datasource throws
            // InvalidCastException.
            Assert.Throws<InvalidCastException>(() => myService.AddDataSource(key, "not a datasource"));
        }

        [Fact]
        public void StartedFlowGivesTheFirstScreenWithTextStyleBoundsAndAddresses()
        {
            List<ViewContextEventArgs> changes = new List<ViewContextEventArgs>();
            myService.ViewContextChanged += (s, e) => changes.Add(e);

            CavView view = StartInterview(myKey);

            Assert.Equal("NameScreen", view.Id);
            // Starting the flow and loading its first view raise ViewContextChanged exactly once,
            // with the screen's id.
            Assert.Equal("NameScreen", changes.Single().View.ViewId);
            Assert.Equal(new[] { WidthType.Percent, WidthType.Percent }, view.Columns.Select(c => c.SizeType).ToArray());

            CavControl label = Control(view, "nameLabel");
            Assert.Equal("Your name:", Text(label));
            Assert.Equal("label", label.StyledText.StyleClass);
            // The label's style carries the font category, and its family attribute is Tahoma.
            CavFontProperties font = label.StyledText.Style.CategoryList.OfType<CavFontProperties>().Single();
            Assert.Equal(CavStyleCategoryType.Font, font.Category);
            Assert.Equal("Tahoma", font.FontAttributeValues.Single(p => p.Attribute == CavFontAttribute.Family).Value);

            CavControl field = Control(view, "nameField");
            Assert.Equal("edit", field.Style.Name);
            Assert.Equal("cate/Demo.Name", field.Field);
            Assert.False(string.IsNullOrEmpty(field.Address));
            // Bounds are grid cells: the field sits in column 1 of row 0, one cell wide and one
            // cell high.
            Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { field.Bounds.Left, field.Bounds.Top, field.Bounds.Width, field.Bounds.Height });

            CavControl next = Control(view, "next");
            // The Next button starts at column 0 of row 1 and spans both columns.
            Assert.Equal(new[] { 0, 1, 2 }, new[] { next.Bounds.Left, next.Bounds.Top, next.Bounds.Width });
            Assert.Equal(ActionType.ActivateNextView, next.ActionType);
            Assert.True(next.Enabled);
        }

        [Fact]
        public void SetValueStoresTheValueAndReportsTheShownScreensValues()
        {
            CavControl field = Control(StartInterview(myKey), "nameField");
            List<ValueChangedEventArgs> changes = new List<ValueChangedEventArgs>();
            myService.ValueChanged += (s, e) => changes.Add(e);

            SetValue(myKey, field, "Ann");

            ValueChangedEventArgs change = changes.Single();
            // The event echoes the address and value that were set, tagged with the session's key.
            Assert.Equal(new ValueContext { ValueAddress = field.Address }, change.ValueAddress);
            Assert.Equal("Ann", change.Value);
            Assert.Equal(myKey, change.ProjectKey);

            // An address the session never handed out is skipped.
            myService.SetValue(myKey, new ValueContext { ValueAddress = "no such address" }, "x");
            // Neither the value nor the close action reaches the session, so no second
            // ValueChanged is raised.
            myService.HandleAction(myKey, new ActionContext { Type = ActionType.CloseView, Address = "no such address" });
            Assert.Single(changes);
        }

        [Fact]
        public void GoOnGivesTheNextScreenAndBackThePrevious()
        {
            CavView name = StartInterview(myKey);
            SetValue(myKey, Control(name, "nameField"), "Ann");

            CavView city = Press(name, "next").CavView;
            Assert.Equal("CityScreen", city.Id);
            // Back carries the same action type as Next; only its address and action value tell
            // them apart.
            Assert.Equal(ActionType.ActivateNextView, Control(city, "back").ActionType);

            CavView back = Press(city, "back").CavView;
            Assert.Equal("NameScreen", back.Id);
            Assert.Equal("Ann", Control(back, "nameField").Value);
        }

        [Fact]
        public void CallbackButtonRaisesStringActionWithItsValueAndParameters()
        {
            CavView name = StartInterview(myKey);
            SetValue(myKey, Control(name, "nameField"), "Ann");
            // Pressing Next twice reaches the summary screen, which holds the help button.
            CavControl help = Control(Press(Press(name, "next").CavView, "next").CavView, "help");
            List<StringActionEventArgs> actions = new List<StringActionEventArgs>();
            myService.StringAction += (s, e) => actions.Add(e);

            // The engine's callback button reaches the host as CloseView; HandleAction turns it
            // into a StringAction carrying the action name and its parameter values.
            Assert.Equal(ActionType.CloseView, help.ActionType);
            myService.HandleAction(myKey, new ActionContext { Type = help.ActionType, Address = help.Address, ActionValue = help.ActionValue });

            StringActionEventArgs action = actions.Single();
            Assert.Equal("ShowHelp", action.Action);
            Assert.Equal(new[] { "summary" }, action.Params);
        }

        [Fact]
        public void DoneEndsTheFlowWithAViewWithoutIdAndTheExternalResult()
        {
            CavView name = StartInterview(myKey);
            SetValue(myKey, Control(name, "nameField"), "Ann");
            CavView summary = Press(Press(name, "next").CavView, "next").CavView;
            // No city was set, so that part of the summary text is empty: "Ann lives in " plus ""
            // plus ".".
            Assert.Equal("Ann lives in .", Text(Control(summary, "summaryLabel")));
            ViewContextEventArgs last = null;
            myService.ViewContextChanged += (s, e) => last = e;

            // Done ends the flow: the result has no view id and no view, and the last
            // ViewContextChanged carries an External action whose value is Done.
            CavViewInfo end = Press(summary, "done");

            Assert.Null(end.ViewContext.ViewId);
            Assert.Null(end.CavView);
            Assert.Null(last.View.ViewId);
            Assert.Equal(ActionType.External, last.Action.Type);
            Assert.Equal("Done", last.Action.ActionValue);
        }

        [Fact]
        public void LoadingASavedSessionIntoANewSessionKeepsTheValues()
        {
            SetValue(myKey, Control(StartInterview(myKey), "nameField"), "Ann Lee");
            MemoryStream saved = new MemoryStream();
            // The saved bytes are copied into a new stream so loading reads from position zero
            // rather than from the end of what was written.
            myService.SaveSession(myKey, saved);
            ContextKey other = ContextKey.GenerateKey();

            // LoadSession creates the session under the new key itself; no CreateUserSession is
            // called first.
            myService.LoadSession(other, new MemoryStream(saved.ToArray()));

            Assert.Contains(other, myService.Enumerate());
            Assert.Equal("Ann Lee", Control(StartInterview(other), "nameField").Value);
        }

        [Fact]
        public void SecondSessionUnderTheSameKeyAndAnUnknownKeyAreRefused()
        {
            // myKey already has a session from the constructor, so a second create throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => myService.CreateUserSession(myKey));

            ContextKey unknown = ContextKey.GenerateKey();
            // An unknown key gives ArgumentOutOfRangeException, both when starting a flow and when
            // closing the session.
            Assert.Throws<ArgumentOutOfRangeException>(() => myService.StartFlow(unknown, new FlowContext { Address = "interview" }));
            Assert.Throws<ArgumentOutOfRangeException>(() => myService.CloseUserSession(unknown));
        }
    }
}
