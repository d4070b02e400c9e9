/*
 * Drives the engine end to end on the shipped content. xUnit builds a new instance for each test,
 * so each test gets a fresh runtime over the shipped view folder, with its control templates and
 * style sheet added. Tests create user sessions on that runtime and check screens, values,
 * validation, options, callbacks, navigation, prototype rows, topics, serialization and
 * termination. A test that needs content of its own writes it to a temporary folder, builds a
 * second runtime over it through CreateRuntime, and deletes the folder in a finally block.
 */
using System;
using System.IO;
using Client.Tests.TaxCore;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Engine.Cate.Navigation.Flow;
using Intuit.Engine.Cate.Navigation.Topic;
using Intuit.Engine.Cate.View;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Primary.Config;
using Xunit;

namespace Client.Tests.CateEngine
{
	/// <summary>
	/// The engine's jobs, run through CateFactory, CateRuntime and CateUserSession on the content
	/// shipped in bin/content/cate.
	/// </summary>
	[Collection(CateRuntimeCollection.Name)]
	public class EngineFlowTests : IDisposable
	{
		/// <summary>
		/// Resolved from the test host's base directory, so the content folder must sit beside the
		/// test binaries.
		/// </summary>
		private static readonly string ContentRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "content", "cate");

		/// <summary>
		/// Built for each test by the constructor and terminated in Dispose; tests with their own
		/// content also build separate runtimes, which are never assigned here.
		/// </summary>
		private CateRuntime myRuntime;

		public EngineFlowTests()
		{
			// Screens are read from the view subfolder given as the content root, while templates
			// and styles are added afterwards from files in the parent content folder.
			myRuntime = CreateRuntime(Path.Combine(ContentRoot, "view"));
			myRuntime.AddControlTemplates(null, Path.Combine(ContentRoot, "ctrltempl.xml"), true);
			myRuntime.AddStyleSheet(null, Path.Combine(ContentRoot, "styles.xml"), true);
		}

		public void Dispose()
		{
			// Runs after every test, so in TerminateEndsTheSessions, which has already terminated
			// this runtime, Terminate is called a second time.
			myRuntime.Terminate();
		}

		private static CateRuntime CreateRuntime(string contentPath)
		{
			// Only the content root entry is set in this configuration.
			SpcfInMemoryConfiguration config = new SpcfInMemoryConfiguration();
			config.SetEntry(CateConfigConstant.CONTENT_PATH_ROOT, contentPath);
			return CateFactory.Instance.CreateRuntime(config);
		}

		private static ISpcfConfiguration UserConfig()
		{
			SpcfInMemoryConfiguration userConfig = new SpcfInMemoryConfiguration();
			// The user id "u1" is the prefix SessionIsFoundByItsId expects at the start of every
			// session id.
			userConfig.SetEntry(CateConfigConstant.USER_ID, "u1");
			return userConfig;
		}

		/// <summary> A session with the host's data sources, which the shipped content reads.</summary>
		private CateUserSession CreateSession()
		{
			return HostDataSources.AddTo(myRuntime.CreateUserSession(UserConfig()));
		}

		private static CateControl Control(CateView view, string id)
		{
			// The cast throws InvalidCastException when the id names an element that is not a
			// CateControl.
			return (CateControl) view.FindById(id);
		}

		[Fact]
		public void ShippedContentLoadsWithTemplatesAndStyles()
		{
			// Checked first: any shipped content file whose version differs from the runtime's
			// would show up here as a warning.
			Assert.Empty(myRuntime.ContentVersionMismatchWarnings);

			// A null control asks the flow for its current screen without taking any action; right
			// after StartFlow that is the first screen.
			CateView view = CreateSession().StartFlow("interview").ResolveView(null);

			// No style is named in the screen: the edit-text template's default style is used.
			CateControl field = Control(view, "nameField");
			Assert.Equal("edit", field.StyleName);
			Assert.NotNull(field.Style);
			Assert.Equal("label", Control(view, "nameLabel").StyledText.Style.Name);
		}

		/// <summary> A new content folder holding one file.</summary>
		private static string WriteContent(string fileName, string content)
		{
			// A new GUID in the folder name keeps repeated or concurrent runs from reading one
			// another's files.
			string folder = Path.Combine(Path.GetTempPath(), "cate-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, fileName), content);
			return folder;
		}

		[Fact]
		public void ContentOfAnotherVersionIsReported()
		{
			// This screen declares version 0.9, while every other screen written in these tests
			// declares 1.0, so exactly one warning is expected.
			string folder = WriteContent("Old.screen", "<View id=\"Old\" template=\"EditView\"><Version>0.9</Version></View>");
			try
			{
				// Nothing is called on this runtime after creation, so the warnings come from
				// creating it over the folder.
				SpcfList<string> warnings = CreateRuntime(folder).ContentVersionMismatchWarnings;

				Assert.Single(warnings);
				// The warning names both the version found and the file, so the reader can tell
				// which screen to update.
				Assert.Contains("0.9", warnings.GetItem(0));
				Assert.Contains("Old.screen", warnings.GetItem(0));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void SessionIsFoundByItsId()
		{
			CateUserSession session = CreateSession();

			// Ids start with the configured user id and a dash; the last assertion shows the
			// remainder differs between sessions.
			Assert.StartsWith("u1-", session.SessionId);
			Assert.Same(session, myRuntime.FindUserSession(session.SessionId));
			Assert.NotEqual(session.SessionId, CreateSession().SessionId);
		}

		[Fact]
		public void FlowStartsWithItsFirstScreen()
		{
			CateView view = CreateSession().StartFlow("interview").ResolveView(null);

			Assert.Equal("NameScreen", view.Id);
			Assert.Equal(2, view.Columns.Length);
			Assert.Equal(2, view.Rows.Length);
			Assert.Equal("cate/Demo.Name", Control(view, "nameField").Field);
			Assert.Equal(CateActionType.GET_NEXT_VIEW, Control(view, "next").Action.Type);
			// The label text is styled: its first child node is a text node holding the plain
			// words.
			Assert.Equal("Your name:", ((Intuit.Engine.Cate.View.Style.Embedded.CateTextNode) Control(view, "nameLabel").StyledText.ChildNodes.GetItem(0)).Text);
		}

		[Fact]
		public void FieldValueIsKept()
		{
			CateUserSession session = CreateSession();
			CateFlow flow = session.StartFlow("interview");

			// The value is written through to the session's data at the control's field address,
			// so a freshly resolved view and GetValue both read it back.
			Control(flow.ResolveView(null), "nameField").Value = "Ann";

			Assert.Equal("Ann", Control(flow.ResolveView(null), "nameField").Value);
			Assert.Equal("Ann", session.GetValue("cate/Demo.Name"));
		}

		/// <summary> A host datasource ("host"): one whole-number field, and two options.</summary>
		private class HostDatasource : CateAbstractDatasource
		{
			private string myValue;

			public HostDatasource() : base("host") { }

			/// <summary>
			/// One value serves every path and context, which is enough for a screen with a single
			/// bound field.
			/// </summary>
			public override string GetValue(string path, CateContext context) { return myValue; }
			public override void SetValue(string path, CateContext context, string value) { myValue = value; }
			/// <summary>
			/// Every value is checked against a whole-number validation;
			/// FieldValidationRefusesABadValue shows a refused value never reaches SetValue.
			/// </summary>
			public override CateValueValidation GetValueValidation(string path, CateContext context) { return new WholeNumber(); }
			public override CateField GetField(string path, CateContext context) { return null; }
			public override CateContext CreateContext(string path, CateContext parent) { throw new NotSupportedException(); }
			public override void DeleteContext(CateContext context) { throw new NotSupportedException(); }
			public override CateContext[] ListContexts(string path, CateContext parent) { return new CateContext[0]; }
			/// <summary>
			/// Two options whose stored values are "1" and "2"; selecting one stores its Storage
			/// value in the bound field.
			/// </summary>
			public override CateOption[] GetCateOptionList(string path, CateContext context) { return new CateOption[] { new Option("1"), new Option("2") }; }
			public override SpcfList<CateDiagnosticError> RunDiagnosticCheck(string id, CateContext context) { return null; }
		}

		private class WholeNumber : AbstractValueValidation
		{
			/// <summary>
			/// The whole check rests on this format; every bound, length and tainted-value check
			/// below is switched off.
			/// </summary>
			public WholeNumber() { format = CateAbstractFormat.CreateInstance("Numeric[0]"); }

			public override string[] TaintedValues { get { return new string[0]; } }
			public override bool HasMaximumLength() { return false; }
			public override bool HasTaintedValues() { return false; }
			public override bool HasMaximum() { return false; }
			public override bool HasMinimum() { return false; }
			public override string Minimum { get { return null; } }
			public override string Maximum { get { return null; } }
			public override int MaximumLength { get { return 0; } }
		}

		private class Option : CateOption
		{
			public Option(string storage) { Storage = storage; }

			/// <summary>
			/// Id and short name are derived from the storage value: storage "2" gives id "o2" and
			/// short name "Option 2".
			/// </summary>
			public string Id { get { return "o" + Storage; } }
			public string ShortName { get { return "Option " + Storage; } }
			public string LongName { get { return null; } }
			public string Storage { get; private set; }
			public string FieldAddress { get { return null; } }
			/// <summary>
			/// These throw, so SelectingAnOptionStoresItsValue also shows that selection is tracked
			/// by the display options without calling them.
			/// </summary>
			public bool Selected { set { throw new NotSupportedException(); } }
			public CateOption[] Children { get { return null; } }
			public bool IsSelected() { throw new NotSupportedException(); }
		}

		/// <summary> A screen with one control bound to host/Value.</summary>
		private static string HostScreen(string template)
		{
			// Only the template name varies between tests; the control always binds to host/Value,
			// which the host datasource serves.
			return "<View id=\"Host\" template=\"EditView\"><Version>1.0</Version><Row><Region>" +
				"<Control id=\"value\" template=\"" + template + "\"><Property key=\"FIELD_ADDRESS\">host/Value</Property></Control></Region></Row></View>";
		}

		/// <summary> The control of the host screen, in a session that has the host datasource.</summary>
		private static CateControl HostControl(string folder)
		{
			// A runtime of its own over the host folder; the host datasource is added to the
			// session before any view is loaded.
			CateUserSession session = CreateRuntime(folder).CreateUserSession(UserConfig());
			session.AddDatasource(new HostDatasource());
			// GetView on the internal session loads a screen by its id directly, without starting
			// a flow.
			return Control(((InternalUserSession) session).GetView("Host"), "value");
		}

		[Fact]
		public void FieldValidationRefusesABadValue()
		{
			string folder = WriteContent("Host.screen", HostScreen("edit-text"));
			try
			{
				CateControl amount = HostControl(folder);

				amount.Value = "12";
				// A refused value throws CateFormatException and leaves the earlier "12" stored,
				// as the next assertion shows.
				Assert.Throws<CateFormatException>(() => amount.Value = "twelve");
				Assert.Equal("12", amount.Value);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void SelectingAnOptionStoresItsValue()
		{
			string folder = WriteContent("Host.screen", HostScreen("choice"));
			// A template file with one control that has an option list and validation turned off.
			File.WriteAllText(Path.Combine(folder, "choice.xml"), "<Templates><Control id=\"choice\"><OptionList>true</OptionList><Validation>false</Validation></Control></Templates>");
			try
			{
				// Added to myRuntime, yet used by the separate runtime HostControl builds, so the
				// test depends on the template being visible to that runtime too.
				myRuntime.AddControlTemplates(null, Path.Combine(folder, "choice.xml"), false);
				CateControl choice = HostControl(folder);
				Assert.True(choice.HasOptionList());

				CateOptionIterator options = choice.OptionIterator;
				// The datasource serves exactly two options, so the iterator is exhausted after
				// two Next calls.
				CateDisplayOption first = options.Next();
				CateDisplayOption second = options.Next();
				Assert.False(options.HasNext());
				// Selecting the second option stores its value "2", and the first option then
				// reports not selected.
				second.Selected = true;

				Assert.Equal("2", choice.Value);
				Assert.True(second.IsSelected());
				Assert.False(first.IsSelected());
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		private class RecordingHandler : CateDefaultCallbackHandler
		{
			/// <summary>
			/// The last callback seen, written as the action name with its parameter values in
			/// parentheses and joined by commas.
			/// </summary>
			public string Call;

			public override string StringCallback(string action, string[] param)
			{
				Call = action + "(" + string.Join(",", param) + ")";
				return null;
			}
		}

		[Fact]
		public void CallbackActionReachesTheHost()
		{
			// The button's CALLBACK action names ShowHelp with one parameter whose value is name,
			// so the handler should record "ShowHelp(name)".
			string folder = WriteContent("Help.screen", "<View id=\"Help\" template=\"EditView\"><Version>1.0</Version><Row><Region>" +
				"<Control id=\"help\" template=\"button\"><Action type=\"CALLBACK\" value=\"ShowHelp\"><Param name=\"topic\" value=\"name\"/></Action></Control>" +
				"</Region></Row></View>");
			try
			{
				CateUserSession session = CreateRuntime(folder).CreateUserSession(UserConfig());
				RecordingHandler handler = new RecordingHandler();
				// The handler is added before the button is invoked; it is the only handler this
				// test adds.
				session.AddCallbackHandler(handler);

				Control(((InternalUserSession) session).GetView("Help"), "help").InvokeCallback();

				Assert.Equal("ShowHelp(name)", handler.Call);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void NextFollowsTheConditionAndBackReturns()
		{
			CateFlow flow = CreateSession().StartFlow("interview");
			CateView name = flow.ResolveView(null);

			// Without a name the condition of the transition to the city fails.
			Assert.Equal("NameScreen", flow.ResolveView(Control(name, "next")).Id);

			// Once the name is set, the same Next control passes the condition.
			Control(name, "nameField").Value = "Ann";
			CateView city = flow.ResolveView(Control(name, "next"));
			Assert.Equal("CityScreen", city.Id);

			// Back from the city screen returns to the name screen, which still shows the stored
			// name.
			CateView back = flow.ResolveView(Control(city, "back"));
			Assert.Equal("NameScreen", back.Id);
			Assert.Equal("Ann", Control(back, "nameField").Value);

			// Next on the name screen reaches the city screen again, and its Next leads on to the
			// summary.
			CateView summary = flow.ResolveView(Control(flow.ResolveView(Control(back, "next")), "next"));
			Assert.Equal("SummaryScreen", summary.Id);
			// The summary is the last node: Done ends the flow, and Back still returns to it.
			Assert.Null(flow.ResolveView(Control(summary, "done")));
			Assert.Equal("SummaryScreen", flow.ResolveView(Control(summary, "back")).Id);
		}

		[Fact]
		public void PrototypeRowGivesARowPerContext()
		{
			// The view is bound to the context list cate/Items; the prototype row is copied once
			// per context, with at least two copies, and each copy reads cate/Name in its own
			// context.
			string folder = WriteContent("Items.screen", "<View id=\"Items\" template=\"EditView\" field=\"cate/Items\"><Version>1.0</Version>" +
				"<Row style=\"label\"><Region><Control id=\"heading\" template=\"static-text\"/></Region></Row>" +
				"<Row prototype=\"true\" minCopies=\"2\"><Region><Control id=\"item\" template=\"edit-text\">" +
				"<Property key=\"FIELD_ADDRESS\">cate/Name</Property>" +
				"<Property key=\"SHORT_NAME\">${ GetData(userSession, \"cate/Name\") + \"!\" }$</Property></Control></Region></Row></View>");
			try
			{
				InternalUserSession session = (InternalUserSession) CreateRuntime(folder).CreateUserSession(UserConfig());
				CateView view = session.GetView("Items");
				Assert.True(view.IsDynamic());
				// One heading row plus the two minimum copies of the prototype row.
				Assert.Equal(3, view.Rows.Length);
				Assert.Equal("label", view.Rows[0].Style.Name);
				((CateControl) view.Rows[2].Regions[0].Elements[0]).Value = "Bo";

				// Resolved again so the short-name expression is evaluated on the new value: "Bo"
				// plus "!" gives "Bo!".
				view = session.GetView("Items");
				Assert.Equal("Bo!", ((CateControl) view.Rows[2].Regions[0].Elements[0]).ShortName);
				// The first copy has its own context, so the value set through the second copy
				// doesn't reach it.
				Assert.Null(((CateControl) view.Rows[1].Regions[0].Elements[0]).Value);
				CateRow added = view.AddDynamicRow();
				// Adding a row creates a third context, and deleting that row brings the count
				// back to two.
				Assert.Equal(3, session.ListContexts("cate/Items").Length);
				Assert.True(view.DeleteDynamicRow(added));
				Assert.Equal(2, session.ListContexts("cate/Items").Length);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void TopicsOfAFlowAreNamedFromTheData()
		{
			CateUserSession session = CreateSession();
			// Set before the flow starts so the first topic's long name can include it.
			session.SetValue("cate/Demo.Name", "Ann");
			CateFlow flow = session.StartFlow("interview");
			// After the first screen is resolved the first topic counts as visited; the second
			// counts only once NavigateToTopic has shown its screen.
			flow.ResolveView(null);

			CateTopic[] topics = flow.Topics;

			Assert.Equal(2, topics.Length);
			Assert.Equal("Name", topics[0].ShortName);
			// The long name joins the label text with the stored value: "Your name:" plus " Ann".
			Assert.Equal("Your name: Ann", topics[0].LongName);
			Assert.True(topics[0].IsVisited());
			Assert.False(topics[1].IsVisited());
			Assert.Equal("CityScreen", flow.NavigateToTopic(topics[1]).Id);
			Assert.True(topics[1].IsVisited());
		}

		[Fact]
		public void FormsListFlowShowsTheForms()
		{
			CateUserSession session = CreateSession();
			// A second shipped flow, with the FormList screen and a topic named Forms.
			CateFlow flow = session.StartFlow("TNformlist");

			CateView view = flow.ResolveView(null);

			Assert.Equal("FormList", view.Id);
			Assert.Equal("static-subtitle", Control(view, "title").TemplateName);
			Assert.Equal("Forms", flow.Topics[0].ShortName);
			// The host restarts the current flow with an empty flow id.
			Assert.Equal("FormList", session.StartFlow("").ResolveView(null).Id);
		}

		[Fact]
		public void SerializedSessionKeepsItsValues()
		{
			CateUserSession session = CreateSession();
			session.SetValue("cate/Demo.Name", "Ann Lee");
			session.SetValue("cate/Demo.City", "Reno");

			CateUserSession other = CreateSession();
			// The serialized form is loaded into a second session with the same user
			// configuration; the values come back both through a flow and through GetValue.
			other.Deserialize(session.Serialize());

			Assert.Equal("Ann Lee", Control(other.StartFlow("interview").ResolveView(null), "nameField").Value);
			Assert.Equal("Reno", other.GetValue("cate/Demo.City"));
		}

		[Fact]
		public void TerminateEndsTheSessions()
		{
			CateUserSession session = CreateSession();
			session.StartFlow("interview").ResolveView(null);

			// The session is terminated first and then the runtime, after which the runtime no
			// longer finds the session by its id.
			session.Terminate();
			myRuntime.Terminate();

			Assert.Null(myRuntime.FindUserSession(session.SessionId));
		}
	}
}
