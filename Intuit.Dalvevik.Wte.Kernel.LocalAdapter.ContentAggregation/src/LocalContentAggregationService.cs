using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;
using Intuit.Jalrato.Foundations.Primary.Config;
using Microsoft.Practices.CompositeUI;
using Intuit.Engine.Cate.Catepublic;
using CateDataSource = Intuit.Engine.Cate.Datasource;
using Intuit.Jalrato.Foundations.Primary.Logging;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
	[Service(typeof(IContentAggregationService))]
	public class LocalContentAggregationService : IContentAggregationService
	{

		#region properties

		#region Cate Runtime

		/// <summary>
		/// Cate runtime. This will be available for every us to use, but won't simulate user context.
		/// </summary>
		private CateRuntime myCateRuntime;

		/// <summary>
		/// Cate runtime. This will be available for every us to use, but won't 
		/// simulate user context.
		/// </summary>
		protected CateRuntime CateRuntime
		{
			get { return myCateRuntime; }
			set
			{
				if (myCateRuntime != value)
				{
					myCateRuntime = value;
				}
			}
		}
		#endregion

		#region Config

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "We are doing processing here.")]
		protected static ISpcfConfiguration GetConfigWithAbsolutePath()
		{
			//if changes needed, always copy. Don't make original configuration dirty.
			ISpcfConfiguration originalConfig = SpcfConfigurationManager.Instance.GetConfiguration(ConfigurationStrings.LocalAdapterConfigurationModuleName);
			string root = originalConfig.GetString(ConfigurationStrings.LocalAdapter.CateViewContentPathEntryId);
			string abRoot = PathFinder.CombineWithAbsolutePathOfCallingAssembly(root);
			abRoot = PathFinder.GetCompleteExecutionPath(root);
			// The runtime gets a copy so the absolute content root and the notification setting
			// never leak into the shared module configuration that other callers read.
			ISpcfConfiguration workingConfig = originalConfig.Copy;
			workingConfig.SetString("CONTENT_PATH_ROOT", abRoot);
			workingConfig.SetString("NOTIFICATION_THREAD", "OFF");
			return workingConfig;
		}

		/// <summary>
		/// Get cate taxcontent style sheet path.
		/// </summary>
		protected static string CateStyleSheetAbsolutePath
		{
			get
			{
				ISpcfConfiguration originalConfig = SpcfConfigurationManager.Instance.GetConfiguration(ConfigurationStrings.LocalAdapterConfigurationModuleName);
				string path = originalConfig.GetString(ConfigurationStrings.LocalAdapter.CateStyleSheetPath);
				string abPath = PathFinder.CombineWithAbsolutePathOfCallingAssembly(path);
				abPath = PathFinder.GetCompleteExecutionPath(path);
				return abPath;
			}
		}

		/// <summary>
		/// Get CATE template path.
		/// </summary>
		protected static string CateControlTemplateAbsolutePath
		{
			get
			{
				ISpcfConfiguration originalConfig  = SpcfConfigurationManager.Instance.GetConfiguration(ConfigurationStrings.LocalAdapterConfigurationModuleName);
				string path = originalConfig.GetString(ConfigurationStrings.LocalAdapter.CateControlTemplatePath);
				string abPath = PathFinder.CombineWithAbsolutePathOfCallingAssembly(path);
				abPath = PathFinder.GetCompleteExecutionPath(path);
				return abPath;
			}
		}
		#endregion

		#region Cate User Sessions

		/// <summary>
		/// CATE user sessions indexed by project key.
		/// </summary>
		private Dictionary<ContextKey, ContentAggregationSession> mySessions;
		#endregion
		#endregion

		#region initialization

		/// <summary>
		/// Initializes a new instance of LocalContentAggregationService
		/// Create the CATE engine based on the configuration information
		/// required ( cate content location, datasource ).
		/// </summary>
		/// <exception cref="CavContentException">If the TaxContent.cdx is out of date.</exception>
		/// <exception cref="CateContentException">If the TaxContent files are garbled.</exception>
		public LocalContentAggregationService()
		{
			// Sessions are keyed by ContextKey; every per-session operation below looks the key up
			// here, so a key is usable only between CreateUserSession (or LoadSession) and
			// CloseUserSession.
			mySessions = new Dictionary<ContextKey, ContentAggregationSession>();
			Logger.Instance().Log(SpcfLevel.Trace, "Starting CATE Service");
			try
			{
				// XML configuration driven Cate initialization.
				ISpcfConfiguration configuration = GetConfigWithAbsolutePath();

				// XML configuration driven Cate initialization.
				CateRuntime = CateFactory.Instance.CreateRuntime(configuration);
				//load Content, StyleSheets
				CateRuntime.AddControlTemplates(null, CateControlTemplateAbsolutePath, true);
				CateRuntime.AddStyleSheet(null, CateStyleSheetAbsolutePath, true);
			
				//check versions before doing anything.
				StringBuilder sb = new StringBuilder("");
				foreach (string str in CateRuntime.ContentVersionMismatchWarnings)
				{
					sb.Append(str);
					sb.Append("\n");
				}
				if (sb.Length > 0)
				{
					// Any mismatch warning aborts construction, so a service instance only exists
					// when the content versions agree; each warning appears on its own line in the
					// message.
					throw new CavContentException("TaxContent version mismatch.\n" + sb.ToString());
				}
			}
			catch(CateContentException ex)
			{
				Intuit.Dalvevik.Map.Logger.Log(ex);
				// Content errors are rewrapped as CavContentException so callers see one exception
				// type for bad content; the inner exception keeps the CATE detail.
				throw new CavContentException("Check CATE content.", ex);
			}
			catch (Exception ex)
			{
				Intuit.Dalvevik.Map.Logger.Log(ex);
				// Rethrowing with "throw" keeps the original stack trace after logging.
				throw;
			}
		}
		#endregion

		#region operations

		#region Event Handler Helpers

		#region value changed event
		/// <summary>
		/// Every event starts with an empty delegate, so raising it never needs a null check even
		/// when nobody has subscribed.
		/// </summary>
		public event EventHandler<ValueChangedEventArgs> ValueChanged = delegate { };

		void Session_ValueChanged(object sender, ValueChangedEventArgs e)
		{
			ValueChanged(this, e);
		}
#endregion

		#region Creating User Session event
		public event EventHandler<SessionEventArgs> CreatingUserSession = delegate { };

		private void BeforeAddSession(ContextKey projectKey)
		{
			SessionEventArgs ea = new SessionEventArgs(projectKey);
			CreatingUserSession(this, ea);
		}
		#endregion

		#region Created User Session event
		public event EventHandler<SessionEventArgs> CreatedUserSession = delegate { };

		private void AddSession(ContextKey projectKey,
			CateDataSource.CateValueDatasource syncDataSource,
			CateUserSession cateUserSession)
		{
			SessionEventArgs ea = new SessionEventArgs(projectKey);
			// Create the content aggregation session.
			ContentAggregationSession session =
				new ContentAggregationSession(projectKey, syncDataSource, cateUserSession);
			if (session != null)
			{
				// Dictionary.Add throws on a duplicate key; CreateUserSession checks first, so
				// this only fails if that check is bypassed.
				mySessions.Add(projectKey, session);
				CreatedUserSession(this, ea);
				// The handler is attached only after the session is in the dictionary and
				// CreatedUserSession has fired, so value changes forwarded to subscribers always
				// come from a registered session.
				session.ValueChanged += new EventHandler<ValueChangedEventArgs>(Session_ValueChanged);
			}
			else
			{
				throw new InvalidOperationException("CAV user session could not be created");
			}
		}
		#endregion

		#region Closing User Session event
		public event EventHandler<SessionEventArgs> ClosingUserSession = delegate { };
		#endregion

		#region Closed User Session event
		public event EventHandler<SessionEventArgs> ClosedUserSession = delegate { };
		#endregion

		#region View Context Changed event
		public event EventHandler<ViewContextEventArgs> ViewContextChanged = delegate { };
		#endregion

		#region String Action event
		public event EventHandler<StringActionEventArgs> StringAction = delegate { };

		/// <summary>
		/// Calls the string action handler. We need to do this 
		/// to get a return value from the caller.
		/// </summary>
		/// <param name="e">Arguments that will describe the action, 
		/// and will be returned with its result string.</param>
		public string StringCallback(StringActionEventArgs e)
		{
			StringAction(this, e);
			// Handlers report back by writing into the event arguments; the result read here is
			// whatever the last handler to write it left there.
			return e.Result;
		}
		#endregion
		#endregion

		#region Session helper

		/// <summary>
		/// Get the user session based on the project key.
		/// </summary>
		/// <param name="projectKey">The session context key.</param>
		/// <returns>A content aggregation session.</returns>
		private ContentAggregationSession
		GetSession(ContextKey projectKey)
		{
			// The key is passed to String.IsNullOrEmpty, so an empty key is rejected the same way
			// as a null one.
			if (String.IsNullOrEmpty(projectKey))
			{
				throw new ArgumentNullException("projectKey");
			}
			if (!mySessions.ContainsKey(projectKey))
			{
				// An unknown or already closed key gives ArgumentOutOfRangeException rather than
				// KeyNotFoundException, matching what CloseUserSession documents.
				throw new ArgumentOutOfRangeException("projectKey");
			}
			return mySessions[projectKey];
		}
		#endregion

		#region datasource helpers

		/// <summary>
		/// Adds CateValue Datasource to the user session.
		/// </summary>
		/// <param name="sessionKey">The session key on which the datasource is to be added.</param>
		/// <param name="dataSource">Datasource object being added.</param>
		public void
		AddDataSource(
			ContextKey sessionKey,
			object dataSource)
		{
			Logger.Instance().Log(SpcfLevel.Trace, "AddToSyncDomain datasource");
			if (dataSource == null)
			{
				throw new ArgumentNullException("dataSource");
			}

			CateDataSource.CateValueDatasource cateDataSource = CateValueDataSourceFromObject(dataSource);

			// The datasource is registered with the shared runtime before the session, so the
			// session never holds a datasource the runtime does not know.
			CateRuntime.DatasourceList.AddDatasource(cateDataSource);
			// This indexer throws KeyNotFoundException for an unknown key, and by then the
			// datasource is already added to the runtime list.
			mySessions[sessionKey].AddDatasource(cateDataSource);
		}

		/// <summary>
		/// Removes the datasource from the session.
		/// </summary>
		/// <param name="sessionKey">The session key on which the datasource is being removed.</param>
		/// <param name="dataSource">Datasource object being removed.</param>
		public void
		RemoveDataSource(
			ContextKey sessionKey,
			object dataSource)
		{

			Logger.Instance().Log(SpcfLevel.Trace, "Remove data source");
			if (dataSource == null)
			{
				throw new ArgumentNullException("dataSource");
			}

			CateDataSource.CateValueDatasource cateDataSource = CateValueDataSourceFromObject(dataSource);
			// Removal runs in the reverse order of AddDataSource: session first, then the runtime
			// entry, which is looked up by the datasource schema.
			mySessions[sessionKey].RemoveDatasource(cateDataSource);
			CateRuntime.DatasourceList.RemoveDatasource(cateDataSource.Schema);
		}

		/// <summary>
		/// Casts the CateValueDatasourceS to the object
		/// checks for null and cast validation
		/// </summary>		
		/// <param name="potentialCateDataSource">object is to be casted to CateValueDatasourceS</param>
		/// <returns>Casted CateValue Datasource of the objects</returns>
		/// <exception cref="System.InvalidCastException">dataSource is not of type CateValueDataSource.</exception>	
		protected static CateDataSource.CateValueDatasource
		CateValueDataSourceFromObject(object potentialCateDataSource)
		{		
			CateDataSource.CateValueDatasource cateDataSource = potentialCateDataSource as CateDataSource.CateValueDatasource;
			if (cateDataSource == null)
			{
				// An object of the wrong type gives InvalidCastException, which is distinct from
				// the ArgumentNullException thrown for null.
				throw new InvalidCastException("Datasource is not of type CATE Value Datasource.");
			}
			return cateDataSource;
		}
		#endregion

		#region session helpers

		/// <summary>
		/// Create user session if one doesn't already exist
		/// </summary>
		/// <param name="sessionKey">unique key representing the current user session where some unique portion of 
		/// client data will be stored.</param>
		public void
		CreateUserSession(ContextKey sessionKey)
		{
			if (sessionKey == null)
			{
				throw new ArgumentNullException("sessionKey");
			}
			//Check if sesion already exists.
			if (mySessions.ContainsKey(sessionKey))
			{
				throw new ArgumentException(sessionKey + " already exists.");
			}
			Logger.Instance().Log(SpcfLevel.Trace, "Creating a new CATE user session " + (string)sessionKey);
			// CreatingUserSession fires before the CATE session exists, so handlers run even when
			// creation fails below.
			BeforeAddSession(sessionKey);
			ISpcfConfiguration userSessionConfig = new SpcfInMemoryConfiguration();
			// The session key is the CATE USER_ID, so each CATE user session maps to exactly one
			// entry in mySessions.
			userSessionConfig.SetString("USER_ID",	sessionKey);
			try
			{
				CateUserSession cateUserSession = CateRuntime.CreateUserSession(userSessionConfig);
				// No sync datasource exists at creation; datasources are attached later through
				// AddDataSource.
				AddSession(sessionKey, null, cateUserSession);
				
				// The callback handler is attached after the session is registered, so callbacks
				// it routes back through this service can look the session up.
				LocalCateCallbackHandler callbackHandler = new LocalCateCallbackHandler(this);
				cateUserSession.AddCallbackHandler(callbackHandler);
			}
			catch(CateApplicationException ex)
			{
				Logger.Log(ex);
				// CATE application failures become ContentAggregationSessionException; other
				// exceptions are logged and rethrown unchanged.
				throw new ContentAggregationSessionException("Failed to create a Cate user session. Check cate content.", ex);
			}
			catch (Exception ex)
			{
				//Exception thrown while trying to initialize a new Cate user session.
				Logger.Log(ex);
				throw;
			}
		}

		/// <summary>
		/// Close the user session given a unique user session key
		/// Client is responsible for saving the user session prior
		/// to closing the session.
		/// </summary>
		/// <param name="sessionKey">User session key.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// CAV was unable to close the user session because it is already closed 
		/// or has not been created.
		/// </exception>
		public void
		CloseUserSession(ContextKey sessionKey)
		{
			Logger.Instance().Log(SpcfLevel.Trace, "Closing a user session " + (string)sessionKey);
			ContentAggregationSession session = GetSession(sessionKey);
			SessionEventArgs ea = new SessionEventArgs(sessionKey);
			ClosingUserSession(this, ea);
			// disconnect event handler.
			session.ValueChanged -= Session_ValueChanged;
			session.Close();
			// The entry is removed only after Close returns; if Close throws, the key stays
			// registered and ClosedUserSession is not raised.
			mySessions.Remove(sessionKey);
			ClosedUserSession(this, ea);
		}
		#endregion
		#endregion//operations

		#region controls

		#region view helpers

		/// <summary>
		/// Get current view containing view information returned
		/// by CATE based on the view context.  There will be only one 
		/// view returned by CATE based on the category context and action
		/// context.
		/// </summary>
		/// <param name="sessionKey">The session from which you would like the current view.</param>
		/// <param name="categoryContext">View Category context (the categories to search for defaults).</param>
		/// <param name="actionContext">ActionContext deicing the end user context</param>
		/// <returns>CavViewInfo containing fields in a view and properties of the view.</returns>
		public CavViewInfo 
		GetCurrentView(
			ContextKey sessionKey,
			ViewCategoryContext categoryContext,
			ActionContext actionContext)
		{
			CavViewInfo result = 
				GetSession(sessionKey).GetCurrentView(categoryContext, actionContext);
			ViewContextEventArgs eventContext = new ViewContextEventArgs();
			// When no view comes back, the event still fires, with View left unset and only Action
			// filled in.
			if (result != null)
			{
				eventContext.View = result.ViewContext;
			}
			eventContext.Action = actionContext;
			// ViewContextChanged fires on every request, even when the view did not actually
			// change.
			ViewContextChanged(this, eventContext);
			return result;
		}
		#endregion

		#region field helpers

		/// <summary>
		/// Set value in CATE
		/// </summary>
		/// <param name="sessionKey">User session key.</param>
		/// <param name="valueContext">The value path specified fully expanded, but without the &lt;!v!&gt; tags.</param>
		/// <param name="newValue">The new vaule to set.</param>
		public void
		SetValue(
			ContextKey sessionKey,
			ValueContext valueContext,
			string newValue)
		{
			GetSession(sessionKey).SetValue(valueContext, newValue);
		}
		#endregion

		#region action helpers

		/// <summary>
		/// Start a flow.
		/// </summary>
		/// <param name="sessionKey">User session key.</param>
		/// <param name="flowContext">The flow to start.</param>
		public void
		StartFlow(
			ContextKey sessionKey,
			FlowContext flowContext)
		{
			GetSession(sessionKey).StartFlow(flowContext);
		}

		/// <summary>
		/// Process the action given a user session and 
		/// ActionContext describing the action.
		/// </summary>
		/// <param name="sessionKey">User session key.</param>
		/// <param name="actionContext">The action to handle.</param>
		public void
		HandleAction(
			ContextKey sessionKey,
			ActionContext actionContext)
		{
			GetSession(sessionKey).HandleAction(actionContext);
		}
		#endregion
		#endregion

		#region state management and persistence

		/// <summary>
		/// This restores the previously persisted state that is to be used by the session.
		/// </summary>
		/// <param name="sessionKey">The session Id to load state for.</param>
		/// <param name="iStream">The stream to load user session data from to restore it to its previous state.</param>
		public void
		LoadSession(
			ContextKey sessionKey,
			Stream iStream)
		{
			if ( ! mySessions.ContainsKey(sessionKey))
			{
				// Loading into an unknown key creates the session first, which raises the creating
				// and created events before the state is read.
				CreateUserSession(sessionKey);
			}
			mySessions[sessionKey].Load(iStream);
		}

		/// <summary>
		/// Writes the state of the user session to the stream.
		/// </summary>
		/// <param name="sessionKey">The session key.</param>
		/// <param name="oStream">The stream to save the user session data to.</param>
		public void
		SaveSession(
			ContextKey sessionKey,
			Stream oStream)
		{
			// There is no lookup check here, so an unknown key gives KeyNotFoundException rather
			// than the ArgumentOutOfRangeException GetSession throws.
			mySessions[sessionKey].Save(oStream);
		}

		/// <summary>
		/// Get a list of the active keys of this session manager.
		/// </summary>
		/// <returns>Read-only IList of session keys.</returns>
		public IList<ContextKey> Enumerate()
		{
			// The keys are copied into a new list, so the returned list stays the same when
			// sessions are later opened or closed.
			return new List<ContextKey>(this.mySessions.Keys).AsReadOnly();
		}
		#endregion
	}
}
