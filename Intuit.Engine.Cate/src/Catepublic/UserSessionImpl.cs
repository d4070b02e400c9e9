/*
 * Keeps one user's engine session: a datasource list that starts with a session datasource built
 * from the "USER_DATA" configuration entry, plus an expression manager, a context registry, a
 * topic status manager, an event manager and a cache of views. Each address-based read or write
 * parses the address and finds a datasource by the address's schema, looking in the session list
 * first and then in the runtime. It then picks a context and passes the relative part of the
 * address to that datasource. Views are made through the runtime's view factory when missing,
 * cached by id, and run through content processing on every fetch. Serialize and Deserialize save
 * and replace the session datasource, and the event and topic status managers move to the
 * replacement.
 */
using System;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Event;
using Intuit.Engine.Cate.Userdata;
using Intuit.Engine.Cate.Expression;
using Intuit.Engine.Cate.Session;
using Intuit.Engine.Cate.Util;
using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.Navigation;
using Intuit.Engine.Cate.Navigation.Flow;
using Intuit.Engine.Cate.Navigation.Topic;
using Intuit.Engine.Cate.Contentprocessing;

namespace Intuit.Engine.Cate.Catepublic
{
	using System;
	using Intuit.Jalrato.Foundations.Portability;
	using Intuit.Jalrato.Foundations.Portability.Collections;
	using Intuit.Jalrato.Foundations.Portability.Io;
	using Intuit.Jalrato.Foundations.Primary.Config;

    /// <summary>
    /// The class serves as its own ContextManager, so the ContextManager property returns this
    /// instance.
    /// </summary>
    public class UserSessionImpl : InternalUserSession, CateUserSession, ContextManager
    {

        private string sessionId = null;
        private RuntimeImpl runtime = null;
        private ISpcfConfiguration userConfig = null;

        private CateDatasourceList datasourceList = null;
        private ExpressionManager expressionManager = null;
        private TopicStatusManager topicStatusManager = null;
        private ContextRegistry contextRegistry = null;

        private EventManager eventManager = null;

        /// <summary>
        /// Views cached by id, filled by GetView and SetView. Terminate sets this to null, so no
        /// view call may follow Terminate.
        /// </summary>
        private SpcfMap<string, CateView> viewMap = null;
        private CateCallbackHandler callbackHandler = null;

        /// <summary>
        /// Replaced as a whole by Deserialize; the SessionDatasource and TopicStatusManager
        /// properties reflect whichever instance is current.
        /// </summary>
        private SessionDatasource sessionDS = null;
        /// <summary>
        /// Null until the first StartFlow call; it lets an empty flow id start the same flow again.
        /// </summary>
        private string lastFlowId = null;

		
        public UserSessionImpl(RuntimeImpl runtimeArg, string sessionIdArg, ISpcfConfiguration userConfigArg)
        {
            runtime = runtimeArg;
            sessionId = sessionIdArg;
            userConfig = userConfigArg;
            viewMap = SpcfFactory.Instance.CreateHashMap<string, CateView>();
            eventManager = new EventManager();
            datasourceList = new CateDatasourceListImpl();

            // An absent entry yields the empty string, which is still passed to SessionDatasource.
            String initDataStream = (String) userConfigArg.GetEntry("USER_DATA", ""); 
            sessionDS = new SessionDatasource(initDataStream);
            // Because it is in the session list, lookups for its schema find it before the runtime
            // is asked.
            datasourceList.AddDatasource(sessionDS);
            // The event manager listens on the session datasource; Deserialize and
            // RestoreSessionDatasource attach it to the datasource that replaces this one.
            sessionDS.AddEventListener(eventManager);
            expressionManager = new ExpressionManagerImpl();
            // Expressions can reach this session under the name "userSession" and the helper
            // functions under "ExpressionUtilFunctions".
            expressionManager.SetContextVariables("userSession", this);
            expressionManager.SetContextVariables("ExpressionUtilFunctions",
                                                    new ExpressionUtilFunctions());
            // The registry supplies the current context for a schema whenever a caller's context
            // is missing or belongs to another schema.
            contextRegistry = new DefaultContextRegistry();
            // The topic status manager is bound to the session datasource, and is made again for
            // the datasource that replaces it.
            topicStatusManager = new DefaultTopicStatusManager(sessionDS);
        }

		public virtual void AddDatasource(CateValueDatasource datasource)
        {
            // Datasources added here are found before any runtime datasource with the same schema,
            // because LocateDatasource searches this list first.
            datasourceList.AddDatasource(datasource);
        }

        public virtual void RemoveDatasource(CateValueDatasource datasource)
        {
            // Removal goes by the datasource's schema, not by the instance passed in.
            datasourceList.RemoveDatasource(datasource.Schema);
        }


        public virtual CateView GetView(string viewId)
        {
            CateView view = viewMap.GetItem(viewId);
            // The view is created and cached only when the id has no entry yet; later calls reuse
            // the cached one.
            if (view == null)
            {
                view = runtime.ViewFactory.CreateView(viewId);
                SetView(viewId, view);
            }
            // Content processing runs on every call, cached or not, and its result is returned
            // while the cache keeps the stored view.
            return DoContentProcessing(view);
        }
	
		/// <summary>
		/// An empty flow id starts the flow this session started last again from its beginning.
		/// </summary>
		public virtual CateFlow StartFlow(string flowId)
        {
            // Example: StartFlow("a") followed by StartFlow("") builds a manager for "a"; if no
            // flow was started before, the id stays null.
            if (flowId == null || flowId.Length == 0)
            {
                flowId = lastFlowId;
            }
            lastFlowId = flowId;
            // Each call builds a new navigation manager bound to this session.
            return new DefaultNavigationManager(this, flowId);
        }

        public virtual void SetView(string viewId, CateView view)
        {
            // GetView calls this after creating a view, so the next GetView for the same id uses
            // this entry.
            viewMap.Add(viewId, view);
        }

        /// <summary>
        /// Resolve the view that is referenced by a viewlink control
        /// </summary>
        /// <param name="control"> the <code>ViewLink</code> control whose referenced
        /// view is to be returned
        /// </param>
        [Obsolete]
        public virtual CateView ResolveView(CateControl control)
        {
            // The obsolete members below only throw and point to their CateFlow replacements.
            throw new CateUnsupportedOperationException("Use CateFlow.resolveView() instead");
        }

        /// <summary>
        /// Locate a topic by id
        /// </summary>
        /// <param name="topicId"> the id attribute of the desired topic
        /// </param>
        [Obsolete]
        public virtual CateTopic FindTopicById(string topicId)
        {
            throw new CateUnsupportedOperationException("findTopicById is no longer supported");
        }

        /// <summary>
        /// Make the view contained in the topic passed in as a parameter into the view
        /// that represents the current state of this session.
        /// </summary>
        /// <param name="topic"> the target topic
        /// </param>
        /// <returns> the  view associated with the target topic
        /// </returns>
        [Obsolete]
        public virtual CateView NavigateToTopic(CateTopic topic)
        {
            throw new CateUnsupportedOperationException("Use CateFlow.navigateToTopic() instead");
        }

		public virtual CateField GetCateValue(string address)
		{
			// A null context makes ResolveContext use the registry's current context for the
			// address's schema.
			return GetCateValue(address, null);
		}

        public virtual CateOption[] GetCateOptionList(string address)
        {
			return GetCateOptionList(address, null);
        }

        public virtual CateOption[] GetCateOptionList(string address, CateContext context)
        {
			// Every address-based accessor goes through GetDataAccessInfo, so they all share the
			// same datasource lookup and context choice.
			DataAccessInfo info = GetDataAccessInfo(address, context);
			return info.Datasource.GetCateOptionList(info.RelativePath, info.Context);
        }

        public virtual CateField GetCateValue(string address, CateContext context)
        {
			DataAccessInfo info = GetDataAccessInfo(address, context);
			// Gives the same result as GetField with the same arguments.
			return info.Datasource.GetField(info.RelativePath, info.Context);
        }

        public virtual string GetValue(string address)
        {
            return GetValue(address, null);
        }

        public virtual string GetValue(string address, CateContext context)
        {
			DataAccessInfo info = GetDataAccessInfo(address, context);
			return info.Datasource.GetValue(info.RelativePath, info.Context);
        }

        public virtual CateField GetField(string address, CateContext context)
        {
			DataAccessInfo info = GetDataAccessInfo(address, context);
			return info.Datasource.GetField(info.RelativePath, info.Context);
        }

        public virtual void SetValue(string address, string inValue)
        {
            SetValue(address, null, inValue);
        }

        public virtual void SetValue(string address, CateContext context, string inValue)
        {
			DataAccessInfo info = GetDataAccessInfo(address, context);
			// The datasource gets only the relative part of the address; the schema part has
			// already been used to pick it.
			info.Datasource.SetValue(info.RelativePath, info.Context, inValue);
        }

        public virtual CateContext ResolveContext(string path, CateContext requestedContext)
        {
            return ResolveContext(new DataAddress(path), requestedContext);
        }

        private CateContext ResolveContext(DataAddress dataPath, CateContext requestedContext)
        {
            CateContext context;
            string schema = dataPath.Schema;

            // A requested context is used only when it belongs to the address's schema. Example:
            // with an address of schema X and a context of schema Y, the context is ignored and
            // the registry's current context for X is used.
            if (requestedContext != null && (schema.Equals(requestedContext.DatasourceSchema)))
            {
                context = requestedContext;
            }
            else
            {
                {
                    context = contextRegistry.GetCurrentContext(schema);
                }
            }
            return context;
        }

        public virtual CateContext CreateContext(string address )
        {
			// No caller context is accepted, so the new context is created under the registry's
			// current context for the schema.
			DataAccessInfo info = GetDataAccessInfo(address, null);
			return info.Datasource.CreateContext(info.RelativePath, info.Context);
        }

        public virtual void DeleteContext(CateContext context)
        {
            // The datasource is found through the context's own schema rather than an address.
            CateValueDatasource datasource = LocateDatasource(context.DatasourceSchema);
            datasource.DeleteContext(context);
        }

        public virtual CateContext[] ListContexts(string address)
        {
					// The registry's current context for the schema is used.
					DataAccessInfo info = GetDataAccessInfo(address, null);
					return info.Datasource.ListContexts(info.RelativePath, info.Context);
        }
		
		/// <summary>
		/// Holds the datasource, context and relative path that GetDataAccessInfo produces for one
		/// address; the values are read-only once built.
		/// </summary>
		class DataAccessInfo {
			private CateValueDatasource datasource;
			private CateContext context;
			private string relativePath;
			
			internal DataAccessInfo(CateValueDatasource source, CateContext ctx, string path) {
				datasource = source;
				context = ctx;
				relativePath = path;
			}

			internal CateValueDatasource Datasource
			{
				get 
				{
					return datasource;
				}

			}

			internal CateContext Context
			{
				get 
				{
					return context;
				}

			}

			internal string RelativePath
			{
				get 
				{
					return relativePath;
				}
			}
		}
		
		private DataAccessInfo GetDataAccessInfo(string url, CateContext context)  {
			// The address is parsed once here, and its schema drives both the datasource lookup
			// and the context choice.
			DataAddress address = new DataAddress(url);
			CateValueDatasource datasource = LocateDatasource(address.Schema);
			CateContext ctx = this.ResolveContext(address, context);
			
			return new DataAccessInfo(datasource, ctx, address.RelativeAddress);
		}

        public virtual void AddEventListener(CateEventListener listener)
        {
            // The event manager keeps the listeners and is itself registered on the session
            // datasource.
            eventManager.AddEventListener(listener);

        }

        public virtual void RemoveEventListener(CateEventListener listener)
        {
            eventManager.RemoveEventListener(listener);
        }

        public virtual void AddFieldEventListener(CateChangedValueListener listener, CateContext context, string path)
        {
        }

        public virtual void RemoveFieldEventListener(CateChangedValueListener listener, CateContext context, string path)
        {
        }


        public virtual void TerminateView(string viewId)
        {
            // Only the cache entry is removed; unlike Terminate, this does not call Terminate on
            // the view.
            CateView view = viewMap.GetItem(viewId);
            if (view != null)
            {
                viewMap.Remove(viewId);
            }
        }

        public virtual void Terminate()
        {
            // A second Terminate finds the map null and does nothing more.
            if (viewMap != null)
            {
                ISpcfIterator<string> viewIds = viewMap.KeyList.Iterator;
                while (viewIds.HasNext())
                {
                    string viewId = viewIds.Next();
                    CateView view = viewMap.GetItem(viewId);
                    // Each cached view is terminated before the cache is dropped.
                    view.Terminate();
                }
            }
            viewMap = null;
        }

        public virtual string Serialize()
        {
            // Only the session datasource is saved; other datasources, the view cache and the last
            // flow id are not part of the result.
            return sessionDS.Save();
        }

        /// <summary>
        /// A null stream is ignored. The new datasource replaces the previous one in the datasource
        /// list, and the event and topic status managers follow it. RestoreSessionDatasource comes
        /// here too.
        /// </summary>
        public virtual void Deserialize(string dataStream)
        {
            if (dataStream != null)
            {
                // Removal uses the schema of the old datasource, before the field is reassigned.
                datasourceList.RemoveDatasource(sessionDS.Schema);
                sessionDS = new SessionDatasource(dataStream);
                datasourceList.AddDatasource(sessionDS);
                // Registering the event manager again lets its listeners keep receiving events
                // from the new datasource.
                sessionDS.AddEventListener(eventManager);
                topicStatusManager = new DefaultTopicStatusManager(sessionDS);
            }
        }

        public virtual void StoreSessionDatasource(SpcfWriter outputStream)
        {
            // This method closes the stream, so the caller must not write to it afterwards.
            outputStream.Write(sessionDS.Save());
            outputStream.Close();
        }

        public virtual void RestoreSessionDatasource(SpcfReader inputStream)
        {
            string line = inputStream.ReadLine();
            SpcfStringBuilder buf = SpcfStringBuilder.CreateInstance();
            // Lines are joined with no separator. Example: lines "ab" and "cd" become "abcd". An
            // empty stream gives "", not null, so Deserialize still replaces the datasource.
            while (line != null)
            {
                buf.Append(line);
                line = inputStream.ReadLine();
            }
            Deserialize(buf.ToString());
            // The stream is closed only after Deserialize returns.
            inputStream.Close();
        }

        /// <summary>
		/// First look through the session's datasource list. If the datasource
		/// is not found, ask the runtime.
		/// </summary>
		/// <param name="schema">Datasource</param>
		/// <returns>Cate datasource if found else null</returns>
        public virtual CateValueDatasource LocateDatasource(string schema)
        {
            // A session datasource hides a runtime datasource with the same schema.
            CateValueDatasource datasource = datasourceList.FindDatasource(schema);
            if (datasource == null)
            {
                datasource = runtime.LocateDatasource(schema);
            }
            return datasource;
        }

        private CateView DoContentProcessing(CateView view)
        {
            // A new transformer is made per call, and the null context means expressions start
            // with no initial context.
            ContentTransformer transformer = new ContentExpressionsTransformer();

            return transformer.Transform(this, view, null);
        }

        public virtual void AddCallbackHandler(CateCallbackHandler callbackHandlerParam)
        {
            // Only one handler is kept; a later call replaces the earlier one.
            callbackHandler = callbackHandlerParam;
        }

        public virtual ExpressionManager ExprMgr
        {
            get
            { 
                return expressionManager; 
            }

        }

        public virtual CateRuntime Runtime
        {
            get
            {
                return runtime;
            }
        }

        public virtual FlowLoader FlowLoader
        {
            get
            {
                // Delegated to the runtime, so all sessions of one runtime share it.
                return runtime.FlowLoader;
            }
        }

        public virtual ContextRegistry ContextRegistry
        {
            get
            {
                return contextRegistry;
            }
        }

        public virtual ContextManager ContextManager
        {
            get
            {
                return this;
            }

        }

        public virtual TopicStatusManager TopicStatusManager
        {
            get
            {
                return topicStatusManager;
            }
        }

        public virtual string SessionId
        {
            get
            {
                return sessionId;
            }
        }

        public virtual ISpcfConfiguration UserConfig
        {
            get
            {
                return userConfig;
            }
        }

        public virtual EventManager EventMgr
        {
            get
            {
                return eventManager;
            }
        }

        /// <summary>
        /// Returns array containing all CateTopics in this session, excuding child flows.
        /// </summary>
        /// <returns> Topic[] containing all CateTopics in the session </returns>
        [Obsolete]
        public virtual CateTopic[] Topics
        {
            get
            {
                throw new CateUnsupportedOperationException("Use CateFlow.getTopics() instead");
            }
        }

        public virtual CateDatasourceList DatasourceList
        {
            get
            {
                return datasourceList;
            }
        }

        public virtual SessionDatasource SessionDatasource
        {
            get
            {
                return sessionDS;
            }
        }

        [Obsolete]
        public virtual CateContext NextContext
        {
            set
            {
                throw new CateUnsupportedOperationException("Use CateFlow.setNextContext() instead");
            }
        }

        public virtual CateCallbackHandler CallbackHandler
        {
            get
            {
                return callbackHandler;
            }
        }
    }
}
