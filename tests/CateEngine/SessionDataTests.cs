/*
 * These tests check a user session's own data on a runtime built from an empty in-memory
 * configuration. xUnit creates a new instance of the class for each test, so every test gets a
 * fresh runtime and session. One test covers per-context values, serialization, deletion and
 * restore, plus the listeners that survive a restore. The other evaluates expressions over that
 * data and checks which ones must throw.
 */
using System;
using System.Text;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Event;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Primary.Config;
using Xunit;

namespace Client.Tests.CateEngine
{
	/// <summary>
	/// The session's own data (schema "cate") and the expressions evaluated over it, on a runtime
	/// without content.
	/// </summary>
	public class SessionDataTests
	{
		private CateRuntime myRuntime = CateFactory.Instance.CreateRuntime(new SpcfInMemoryConfiguration());
		private CateUserSession mySession;

		public SessionDataTests()
		{
			// The session is given a USER_ID entry in its own configuration, kept apart from the
			// runtime's empty one.
			SpcfInMemoryConfiguration userConfig = new SpcfInMemoryConfiguration();
			userConfig.SetEntry(CateConfigConstant.USER_ID, "data");
			mySession = myRuntime.CreateUserSession(userConfig);
		}

		[Fact]
		public void ContextsHoldTheirOwnValuesAndSurviveSerialization()
		{
			CateContext first = mySession.CreateContext("cate/Dependent");
			CateContext second = mySession.CreateContext("cate/Dependent");
			// Each value is stored under its own context, so reading the same name without a
			// context (checked below) finds nothing.
			mySession.SetValue("cate/Name", first, "Ann");
			// The value mixes separator-like characters with a non-ASCII letter and a newline, so
			// a correct round trip means serialization escapes them; the saved text is expected to
			// hold no raw newline.
			mySession.SetValue("cate/Name", second, "Bo; \u00e9=:\n");

			Assert.Equal(2, mySession.ListContexts("cate/Dependent").Length);
			Assert.Equal("Ann", mySession.GetValue("cate/Name", first));
			Assert.Null(mySession.GetValue("cate/Name"));

			string saved = mySession.Serialize();
			Assert.DoesNotContain("\n", saved);
			// The deletion happens after saving, so the saved text still holds both contexts and
			// Deserialize brings them back.
			mySession.DeleteContext(first);
			Assert.Single(mySession.ListContexts("cate/Dependent"));
			Assert.Null(mySession.GetValue("cate/Name", first));

			EventCounter listener = new EventCounter();
			((UserSessionImpl)mySession).AddEventListener(listener);
			mySession.Deserialize(saved);
			CateContext[] restored = mySession.ListContexts("cate/Dependent");
			Assert.Equal(2, restored.Length);
			// Reading index 1 relies on ListContexts keeping creation order after a restore.
			Assert.Equal("Bo; \u00e9=:\n", mySession.GetValue("cate/Name", restored[1]));
			CateContext third = mySession.CreateContext("cate/Dependent");
			// A context created after the restore must not reuse a restored id.
			Assert.NotEqual(restored[1].Id, third.Id);

			// The session's listeners and topic status follow the data that replaces the old data.
			mySession.SetValue("cate/Name", "Cy");
			// One count after both Deserialize and a single SetValue means only one event reached
			// the listener from those two calls.
			Assert.Equal(1, listener.Count);
			mySession.RestoreSessionDatasource(SpcfReader.CreateInstance(new SpcfMemoryStream(Encoding.ASCII.GetBytes(saved))));
			((UserSessionImpl)mySession).TopicStatusManager.SetVisited("T1", true);
			// The restore and the SetVisited call together add exactly one event, taking the count
			// from 1 to 2.
			Assert.Equal(2, listener.Count);
			// A visited flag set to true reads back through the session as the string "1".
			Assert.Equal("1", mySession.GetValue("cate/Topic.Visited.T1"));
		}

		/// <summary>
		/// Counts every event it receives, whatever its kind.
		/// </summary>
		private class EventCounter : CateEventListener
		{
			public int Count;

			public void HandleEvent(CateEvent inEvent)
			{
				Count++;
			}
		}

		[Fact]
		public void ExpressionsReadSessionDataAndReportErrors()
		{
			mySession.SetValue("cate/Demo.Name", "Ann");

			Assert.Equal("Ann", mySession.ExprMgr.EvalExpression("GetData(userSession, \"cate/Demo.Name\")"));
			// The schema can be passed as a third argument instead of a prefix on the address.
			Assert.Equal("Ann", mySession.ExprMgr.EvalExpression("GetData(userSession, \"Demo.Name\", \"cate\")"));
			Assert.True(mySession.ExprMgr.EvalBooleanExpression("Length(GetData(userSession, \"cate/Demo.Name\")) == 3 && max(1, 2) == 2"));
			Assert.True(mySession.ExprMgr.EvalBooleanExpression("userSession.getValue(\"cate/Demo.Name\").equals(\"Ann\")"));
			// An address of a datasource nobody registered reads as empty.
			Assert.Equal("", mySession.ExprMgr.EvalExpression("GetData(userSession, \"tps/Taxpayer.Name\")"));
			// Both an unknown name and a cut-off call must surface as CateApplicationException,
			// not as an empty result.
			Assert.Throws<CateApplicationException>(() => mySession.ExprMgr.EvalExpression("unknownName + 1"));
			Assert.Throws<CateApplicationException>(() => mySession.ExprMgr.EvalExpression("GetData(userSession,"));
		}
	}
}
