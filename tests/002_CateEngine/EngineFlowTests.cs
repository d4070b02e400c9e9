using System;
using System.IO;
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
		private static readonly string ContentRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "content", "cate");

		private CateRuntime myRuntime;

		public EngineFlowTests()
		{
			myRuntime = CreateRuntime(Path.Combine(ContentRoot, "view"));
			myRuntime.AddControlTemplates(null, Path.Combine(ContentRoot, "ctrltempl.xml"), true);
			myRuntime.AddStyleSheet(null, Path.Combine(ContentRoot, "styles.xml"), true);
		}

		public void Dispose()
		{
			myRuntime.Terminate();
		}

		private static CateRuntime CreateRuntime(string contentPath)
		{
			SpcfInMemoryConfiguration config = new SpcfInMemoryConfiguration();
			config.SetEntry(CateConfigConstant.CONTENT_PATH_ROOT, contentPath);
			return CateFactory.Instance.CreateRuntime(config);
		}

		private static ISpcfConfiguration UserConfig()
		{
			SpcfInMemoryConfiguration userConfig = new SpcfInMemoryConfiguration();
			userConfig.SetEntry(CateConfigConstant.USER_ID, "u1");
			return userConfig;
		}

		private CateUserSession CreateSession()
		{
			return myRuntime.CreateUserSession(UserConfig());
		}

		private static CateControl Control(CateView view, string id)
		{
			return (CateControl) view.FindById(id);
		}

		[Fact]
		public void ShippedContentLoadsWithTemplatesAndStyles()
		{
			Assert.Empty(myRuntime.ContentVersionMismatchWarnings);

			CateView view = CreateSession().StartFlow("interview").ResolveView(null);

			// No style is named in the screen: the edit-text template's default style is used.
			CateControl field = Control(view, "nameField");
			Assert.Equal("edit", field.StyleName);
			Assert.NotNull(field.Style);
			Assert.Equal("label", Control(view, "nameLabel").StyledText.Style.Name);
		}

		/// <summary> A content folder holding one screen file.</summary>
		private static string WriteScreen(string fileName, string screen)
		{
			string folder = Path.Combine(Path.GetTempPath(), "cate-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, fileName), screen);
			return folder;
		}

		[Fact]
		public void ContentOfAnotherVersionIsReported()
		{
			string folder = WriteScreen("Old.screen", "<View id=\"Old\" template=\"EditView\"><Version>0.9</Version></View>");
			try
			{
				SpcfList<string> warnings = CreateRuntime(folder).ContentVersionMismatchWarnings;

				Assert.Single(warnings);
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
			Assert.Equal("Your name:", ((Intuit.Engine.Cate.View.Style.Embedded.CateTextNode) Control(view, "nameLabel").StyledText.ChildNodes.GetItem(0)).Text);
		}

		[Fact]
		public void FieldValueIsKept()
		{
			CateUserSession session = CreateSession();
			CateFlow flow = session.StartFlow("interview");

			Control(flow.ResolveView(null), "nameField").Value = "Ann";

			Assert.Equal("Ann", Control(flow.ResolveView(null), "nameField").Value);
			Assert.Equal("Ann", session.GetValue("cate/Demo.Name"));
		}

		/// <summary> A host datasource ("num") holding one whole-number field.</summary>
		private class AmountDatasource : CateAbstractDatasource
		{
			private string myAmount;

			public AmountDatasource() : base("num") { }

			public override string GetValue(string path, CateContext context) { return myAmount; }
			public override void SetValue(string path, CateContext context, string value) { myAmount = value; }
			public override CateValueValidation GetValueValidation(string path, CateContext context) { return new WholeNumber(); }
			public override CateField GetField(string path, CateContext context) { return null; }
			public override CateContext CreateContext(string path, CateContext parent) { throw new NotSupportedException(); }
			public override void DeleteContext(CateContext context) { throw new NotSupportedException(); }
			public override CateContext[] ListContexts(string path, CateContext parent) { return new CateContext[0]; }
			public override CateOption[] GetCateOptionList(string path, CateContext context) { return null; }
			public override SpcfList<CateDiagnosticError> RunDiagnosticCheck(string id, CateContext context) { return null; }
		}

		private class WholeNumber : AbstractValueValidation
		{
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

		[Fact]
		public void FieldValidationRefusesABadValue()
		{
			string folder = WriteScreen("Amount.screen", "<View id=\"Amount\" template=\"EditView\"><Version>1.0</Version><Row><Region>" +
				"<Control id=\"amount\"><Property key=\"FIELD_ADDRESS\">num/Amount</Property></Control></Region></Row></View>");
			try
			{
				CateUserSession session = CreateRuntime(folder).CreateUserSession(UserConfig());
				session.AddDatasource(new AmountDatasource());
				CateControl amount = Control(((InternalUserSession) session).GetView("Amount"), "amount");

				amount.Value = "12";
				Assert.Throws<CateFormatException>(() => amount.Value = "twelve");
				Assert.Equal("12", amount.Value);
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

			Control(name, "nameField").Value = "Ann";
			CateView city = flow.ResolveView(Control(name, "next"));
			Assert.Equal("CityScreen", city.Id);

			CateView back = flow.ResolveView(Control(city, "back"));
			Assert.Equal("NameScreen", back.Id);
			Assert.Equal("Ann", Control(back, "nameField").Value);

			CateView summary = flow.ResolveView(Control(flow.ResolveView(Control(back, "next")), "next"));
			Assert.Equal("SummaryScreen", summary.Id);
			// The summary is the last node: Done ends the flow, and Back still returns to it.
			Assert.Null(flow.ResolveView(Control(summary, "done")));
			Assert.Equal("SummaryScreen", flow.ResolveView(Control(summary, "back")).Id);
		}

		[Fact]
		public void PrototypeRowGivesARowPerContext()
		{
			string folder = WriteScreen("Items.screen", "<View id=\"Items\" template=\"EditView\" field=\"cate/Items\"><Version>1.0</Version>" +
				"<Row style=\"label\"><Region><Control id=\"heading\" template=\"static-text\"/></Region></Row>" +
				"<Row prototype=\"true\" minCopies=\"2\"><Region><Control id=\"item\" template=\"edit-text\">" +
				"<Property key=\"FIELD_ADDRESS\">cate/Name</Property>" +
				"<Property key=\"SHORT_NAME\">${ GetData(userSession, \"cate/Name\") + \"!\" }$</Property></Control></Region></Row></View>");
			try
			{
				InternalUserSession session = (InternalUserSession) CreateRuntime(folder).CreateUserSession(UserConfig());
				CateView view = session.GetView("Items");
				Assert.True(view.IsDynamic());
				Assert.Equal(3, view.Rows.Length);
				Assert.Equal("label", view.Rows[0].Style.Name);
				((CateControl) view.Rows[2].Regions[0].Elements[0]).Value = "Bo";

				view = session.GetView("Items");
				Assert.Equal("Bo!", ((CateControl) view.Rows[2].Regions[0].Elements[0]).ShortName);
				Assert.Null(((CateControl) view.Rows[1].Regions[0].Elements[0]).Value);
				CateRow added = view.AddDynamicRow();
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
			session.SetValue("cate/Demo.Name", "Ann");
			CateFlow flow = session.StartFlow("interview");
			flow.ResolveView(null);

			CateTopic[] topics = flow.Topics;

			Assert.Equal(2, topics.Length);
			Assert.Equal("Name", topics[0].ShortName);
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
			other.Deserialize(session.Serialize());

			Assert.Equal("Ann Lee", Control(other.StartFlow("interview").ResolveView(null), "nameField").Value);
			Assert.Equal("Reno", other.GetValue("cate/Demo.City"));
		}

		[Fact]
		public void TerminateEndsTheSessions()
		{
			CateUserSession session = CreateSession();
			session.StartFlow("interview").ResolveView(null);

			session.Terminate();
			myRuntime.Terminate();

			Assert.Null(myRuntime.FindUserSession(session.SessionId));
		}
	}
}
