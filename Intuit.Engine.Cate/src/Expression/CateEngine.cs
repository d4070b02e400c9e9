/*
 * Wraps a bsh interpreter so expressions can be evaluated against named context variables, and
 * supplies the engine's shared configuration, default callbacks, runtime factory, event fan-out
 * and runtime implementation. CateConfiguration is a static singleton whose constructor fills
 * in-memory module entries and raises a flag, so its lookups are served from that map. CateFactory
 * builds RuntimeImpl instances from a configuration. Each runtime derives its view factory and
 * flow loader from the CONTENT_PATH_ROOT entry and registers user sessions in a static map that
 * all runtimes share. Terminate ends every session in that map, then the runtime's datasources,
 * then clears the shared map and listener list.
 */
using System;
using Intuit.Engine.Cate.Expression;
using bsh;

namespace Intuit.Engine.Cate.Expression
{
	/// <summary>
	/// Interpreter subclass that handles bsh EvalError in two ways: binding failures are printed
	/// and swallowed, while evaluation failures are rethrown as CateApplicationException.
	/// </summary>
	public class InterpreterAdapterNT:Interpreter
	{
		public InterpreterAdapterNT():base()
		{
		}
		
		/// <summary>
		/// Binds the name "example" to a fresh plain object; if binding fails, the EvalError is
		/// only printed, so the caller cannot tell that the name is unbound.
		/// </summary>
		public void SetContextVariables()
		{
		    try
		    {
		        set("example",new Object());
		    }
		    catch(bsh.EvalError e)
		    {
			    e.printStackTrace();
		    }
		}
		/// <summary>
		/// Binds refName to o in the interpreter so that expressions later passed to EvalExpression
		/// can refer to it; failures are printed and not propagated.
		/// </summary>
		public void SetContextVariables(String refName,Object o)
		{

		    try
		    {
			    set(refName , o);
		    }
		    catch(bsh.EvalError e)
		    {
			    e.printStackTrace();
		    }

		}
		public object EvalExpression(String expression)
		{
		    try
			{
				// Returns whatever the interpreter yields for the expression, including values
				// that use names bound through SetContextVariables.
				return eval(expression);
		    }
		    catch(bsh.EvalError e)
		    {

		        // The message is written to the console before the EvalError is wrapped, so
		        // callers see both console output and the CateApplicationException.
		        System.Console.WriteLine(e.getMessage());
				throw new Intuit.Engine.Cate.Catepublic.CateApplicationException(e);
		    }
		}

	}
}
namespace Intuit.Engine.Cate.Catepublic
{
	using System.Collections.Generic;
	using System;
	using Intuit.Engine.Cate.Datasource.Event;
	using Intuit.Engine.Cate.Datasource;
    using Intuit.Jalrato.Foundations.Portability.Collections;
    using Intuit.Jalrato.Foundations.Portability;
    using Intuit.Engine.Cate.Datasource;
	using Intuit.Engine.Cate.Util;
	using Intuit.Engine.Cate.View;
	using Intuit.Engine.Cate.View.Style;
	using Intuit.Engine.Cate.Templates;
    using Intuit.Jalrato.Foundations.Primary.Config;
    using Intuit.Engine.Cate.Navigation.Flow;
    using Intuit.Jalrato.Foundations.PortabilitySpecific;

	/// <summary> CateConfigConstant
	/// <p>
	/// </summary>	
	public class CateConfigConstant
	{
		/// <summary>
		/// Entry keys read from runtime and user-session configurations: CONTENT_PATH_ROOT decides
		/// whether RuntimeImpl builds its view factory and flow loader, and USER_ID seeds session
		/// ids.
		/// </summary>
		public const System.String CONTENT_PATH_ROOT = "CONTENT_PATH_ROOT";
		public const System.String USER_ID = "USER_ID";
		public const System.String USER_DATA = "USER_DATA";
		public const System.String GLOBAL_DATA = "GLOBAL_DATA";

		public const System.String NOTIFICATION_THREAD = "NOTIFICATION_THREAD";
		public const System.String NOTIFICATION_THREAD_ON = "ON";

	}
	/// <summary> CateConfiguration
	/// <p>
	/// </summary>	
	public sealed class  CateConfiguration
	{
		public static CateConfiguration Instance
		{
			get
			{
				return instance;
			}
			
		}
		/// <summary>
		/// Module configurations keyed by module id; InitInMemoryConfig fills it once during
		/// construction and the ModuleID of each entry equals its key.
		/// </summary>
		private SpcfMap<string, SpcfInMemoryConfiguration> configs = SpcfFactory.Instance.CreateHashMap<string, SpcfInMemoryConfiguration>();
		private bool inMemoryFlag =  false;
		private SpcfConfigurationManager configMgr = SpcfConfigurationManager.Instance;
		/// <summary>
		/// Created when the type is initialized; instance field initializers run before the
		/// constructor body, so configs and configMgr already exist when InitInMemoryConfig runs.
		/// </summary>
		private static CateConfiguration instance = new CateConfiguration();

        private CateConfiguration()
        {
            this.InitConfig();
        }

        public ISpcfConfiguration GetSpcfConfiguration(string moduleId)
        {
            ISpcfConfiguration config = null;

            // InitInMemoryConfig sets this flag during construction and nothing in this class
            // clears it, so in practice lookups go to the map; an unknown id such as "Foo" throws
            // SpcfConfigEntryMissingException instead of returning null.
            if (inMemoryFlag)
            {
                config = configs.GetItem(moduleId);
                if (config == null)
                {
                    throw new SpcfConfigEntryMissingException(moduleId);
                }
            }
            else
            {
                config = configMgr.GetConfiguration(moduleId);
            }

            return config;
        }
		public ISpcfImmutableConfiguration GetSpcfImmutableConfiguration(System.String moduleId)
		{
			// Goes through GetSpcfConfiguration, so the missing-id exception applies here as well,
			// then converts the result with ToImmutable.
			return GetSpcfConfiguration(moduleId).ToImmutable();
		}
		
		public void  SaveConfiguration(string moduleId, ISpcfConfiguration config)
		{
		    // Stores through the configuration manager even in in-memory mode, so a configuration
		    // saved here is not what GetSpcfConfiguration returns while inMemoryFlag is set.
		    configMgr.StoreConfiguration(moduleId, config);
		}
		
		private void  InitConfig()
		{
			InitInMemoryConfig();
		}

		private void InitInMemoryConfig()
		{
            System.String tmpString;
			SpcfInMemoryConfiguration tmpInMemoryConfiguration;
			
			// Each module gets its own configuration object; reusing one would make several map
			// keys share the same entries.
			tmpInMemoryConfiguration = new SpcfInMemoryConfiguration();
			tmpString = "ViewContentPath";
			tmpInMemoryConfiguration.ModuleID = tmpString;
			tmpInMemoryConfiguration.SetEntry("viewContentPath", "content/cate/view");
            configs.Add(tmpString, tmpInMemoryConfiguration);

            tmpInMemoryConfiguration = new SpcfInMemoryConfiguration();
            tmpString = "TpeTemplate";
            tmpInMemoryConfiguration.ModuleID = tmpString;
            tmpInMemoryConfiguration.SetEntry("templatePath", "templates/tpe");
            configs.Add(tmpString, tmpInMemoryConfiguration);

			/* pertinent only to CateFactory and not actually required */
			tmpInMemoryConfiguration = new SpcfInMemoryConfiguration();
            tmpString = "CateFactoryConfig";
			tmpInMemoryConfiguration.ModuleID = tmpString;
			tmpInMemoryConfiguration.SetEntry("ConfigFileName", "CateFactoryConfiguration.xml");

			tmpInMemoryConfiguration.SetEntry("factoryName", "test");

            configs.Add(tmpString, tmpInMemoryConfiguration);

			tmpInMemoryConfiguration = new SpcfInMemoryConfiguration();
			tmpString = "Diagnostic";
			tmpInMemoryConfiguration.ModuleID = tmpString;
			tmpInMemoryConfiguration.SetEntry("ScreenName", "DiagView");
			tmpInMemoryConfiguration.SetEntry("ScreenContentPath", "content/cate/view/DiagView.screen");
			tmpInMemoryConfiguration.SetEntry("FieldLabel", "diagLabelField");
			tmpInMemoryConfiguration.SetEntry("Field", "diagEditField");
			configs.Add(tmpString, tmpInMemoryConfiguration);

			// Raised only after all four modules are added, which switches GetSpcfConfiguration to
			// the map.
			inMemoryFlag = true;
		}
	}
    /// <summary>
    /// default class for handling callbacks.  Usually the CateApplication class will overwrite these methods.
    /// </summary>
	public class CateDefaultCallbackHandler : CateCallbackHandler
	{
		public CateDefaultCallbackHandler() : base()
		{
		}
		
		/// <summary>
		/// Returns null for every action; subclasses override these to supply a result.
		/// </summary>
		public virtual System.String OptionCallback(System.String action, CateOption option)
		{
			return null;
		}
		
		public virtual System.String OptionCallback(System.String action, CateOption[] options)
		{
			return null;
		}
		
		public virtual System.String StringCallback(System.String action, System.String param)
		{
			return null;
		}
		
		public virtual System.String StringCallback(System.String action, System.String[] param)
		{
			return null;
		}
	}

    /// <summary>
    /// Singleton class that acts as the factory for the CateRuntimes
    /// </summary>
	public sealed class  CateFactory
	{
		public static CateFactory Instance
		{
			get
			{
				return instance;
			}
			
		}
		private static CateFactory instance = new CateFactory();
		
		private CateFactory()
		{
		}

        /// <summary>
        /// Creates a CateRuntime instance.
        /// </summary>
        /// <param name="config">The Spcf configuration associated with the runtime.</param>
        /// <returns>CateRuntime</returns>
		public CateRuntime CreateRuntime(ISpcfConfiguration config)
		{
			if (config == null)
			{
				throw new CateApplicationException("config is null");
			}
			return new RuntimeImpl(config);
		}
	}

	/// <summary>
	/// Fans each event out to its registered listeners in registration order; because it is itself
	/// a listener, it can be registered with another manager to build a chain.
	/// </summary>
	public class  EventManager:CateEventListener
	{
		virtual public void  AddEventListener(CateEventListener listener)
		{
			// The duplicate check means a listener added twice still receives each event only
			// once.
			if (!listenerList.Contains(listener))
				listenerList.Add(listener);
		}
		virtual public void  RemoveEventListener(CateEventListener listener)
		{
			if (listenerList.Contains(listener))
				listenerList.Remove(listener);
		}
		virtual public void  HandleEvent(CateEvent cateEvent)
		{
			NotifyListeners(cateEvent);
		}
        protected SpcfList<CateEventListener> listenerList;
		public EventManager()
		{
            listenerList = SpcfArrayList<object>.CreateInstance<CateEventListener>();
		}
        /// <summary>
        /// Listeners run synchronously on the caller's thread, one after another; an exception from
        /// one listener stops delivery to the listeners after it.
        /// </summary>
        private void NotifyListeners(CateEvent inEvent)
        {
            ISpcfIterator<CateEventListener> iter = listenerList.Iterator;
            while (iter.HasNext())
            {
                CateEventListener l = iter.Next();
                l.HandleEvent(inEvent);
            }
        }
	}

	/// <summary> RuntimeImpl
	/// <p>
	/// </summary>
	
	public class  RuntimeImpl:CateRuntime
	{
        public virtual ViewFactory ViewFactory
        {
            get
            {
                return viewFactory;
            }

        }
        public virtual CateDatasourceList DatasourceList
        {
            get
            {
                return datasourceList;
            }

        }
        public string ContentPathRoot
        {
            get
            {
                return (string)config.GetEntry(CateConfigConstant.CONTENT_PATH_ROOT);
            }
        }
        public virtual ISpcfConfiguration Config
        {
            get
            {
                return config;
            }

        }
        public virtual SpcfList<string> ContentVersionMismatchWarnings
        {
            get
            {
                // View-factory warnings come first and flow-loader warnings are appended after
                // them; each entry is one source with its messages concatenated (see
                // ProcessVersionWarnings).
                SpcfList<string> resultList = ProcessVersionWarnings(viewFactory.ContentVersionMismatchWarnings);
                resultList.AddAll(ProcessVersionWarnings(flowLoader.VersionProblems));

                return resultList;
            }
        }
        public virtual FlowLoader FlowLoader
        {
            get
            {
                return flowLoader;
            }
        }
		/// <summary>
		/// Static, so the suffix counter is shared across all runtimes: two runtimes creating
		/// sessions for the same user still get distinct ids.
		/// </summary>
		private static int sessionCount = 0;
		/// <summary>
		/// Static session registry shared by every RuntimeImpl, keyed by the suffixed session id.
		/// </summary>
		private static SpcfMap<string, CateUserSession> globalMap = SpcfFactory.Instance.CreateHashMap<string, CateUserSession>();
		private static SpcfArrayList<CateEventListener> globalEventListener = SpcfFactory.Instance.CreateArrayList<CateEventListener>();
		
		private ISpcfConfiguration config;
		private CateDatasourceList datasourceList;
		private ViewFactory viewFactory;
		private FlowLoader flowLoader;
		
		/// <summary>
		/// The datasource list is created before the view factory and flow loader; those two are
		/// set only when CONTENT_PATH_ROOT is present.
		/// </summary>
		public RuntimeImpl(ISpcfConfiguration configParam)
		{
			config = configParam;
			datasourceList = new CateDatasourceListImpl();
			InitializeViewFactory();
			InitializeFlowLoader();
		}
		
		private void  InitializeViewFactory()
		{
			if (config.ContainsKey(CateConfigConstant.CONTENT_PATH_ROOT))
			{
				System.String contentPathRoot = (System.String) config.GetEntry(CateConfigConstant.CONTENT_PATH_ROOT);

				viewFactory = new ViewFactory(contentPathRoot);
			}
		}
		
		private void  InitializeFlowLoader()
		{
			if (config.ContainsKey(CateConfigConstant.CONTENT_PATH_ROOT))
			{
				System.String contentPathRoot = (System.String) config.GetEntry(CateConfigConstant.CONTENT_PATH_ROOT);
				
				flowLoader = new FlowLoaderImpl(contentPathRoot);
			}
		}
		
		public virtual CateUserSession CreateUserSession(ISpcfConfiguration userConfig)
		{
			CateUserSession session = null;
			try
			{
				// A missing USER_ID makes CheckInput throw CateApplicationException before the
				// counter advances.
				String sessionID = GetUserId(userConfig);
				CheckInput(sessionID);
				// For user id "u1", the first call yields "u1-0" and the next yields "u1-1", so
				// each call normally registers a new session rather than reusing an earlier one.
				sessionID = sessionID + "-" + (sessionCount++);
				session = FindUserSession(sessionID);
				if (session == null)
				{
					session = new UserSessionImpl(this, sessionID, userConfig);
					globalMap.Add(sessionID, session);
				}
			}
			catch (SpcfApplicationException e)
			{
				// Configuration failures reach callers as CateApplicationException, with the
				// original exception passed along.
				throw new CateApplicationException(e);
			}
			return session;
		}
		
		public virtual CateUserSession FindUserSession(String sessionId)
		{
			// Null ids are rejected; otherwise the map's result is returned as is, and
			// CreateUserSession treats null as "no session".
			CheckInput(sessionId);
            return globalMap.GetItem(sessionId);
		}
		public virtual void  RemoveUserSession(System.String sessionId)
		{
			CheckInput(sessionId);			
			// Only removes the registry entry; the session is not terminated here.
			globalMap.Remove(sessionId);
		}
        /// <summary>
        /// Delegates to CateStyleManager to add a product variant.
        /// </summary>
        /// <param name="productKey">the unique variant identifier.</param>
        /// <param name="setAsDefault">if true, then this becomes the default variant.</param>
		public virtual void  AddVariant(System.String productKey, bool setAsDefault)
		{
			CateStyleManager.Instance.AddProductVariant(productKey, setAsDefault);
		}
        /// <summary>
        /// Delegates to CateStyleManager to add a Style Sheet.
        /// </summary>
        /// <param name="productKey">the unique variant identifier.</param>
        /// <param name="styleSheetFile">the file containing the style sheet.</param>
        /// <param name="setAsDefault">if true, then this becomes the default variant.</param>
		public virtual void  AddStyleSheet(System.String productKey, System.String styleSheetFile, bool setAsDefault)
		{
			CateStyleManager.Instance.AddStyleSheet(productKey, styleSheetFile, setAsDefault);
		}
        /// <summary>
        /// Delegates to CateStyleManager to add a Style Sheet.
        /// </summary>
        /// <param name="productKey">the unique variant identifier.</param>
        /// <param name="viewType">view type identifier "EditView", "FormView", "ChoiceView", "DiagView".</param>
        /// <param name="styleSheetFile">the file containing the style sheet.</param>
        /// <param name="setAsDefault">if true, then this becomes the default variant.</param>
        public virtual void AddStyleSheet(System.String productKey, CateViewType viewType, System.String styleSheetFile, bool setAsDefault)
        {
            CateStyleManager.Instance.AddStyleSheet(productKey, viewType, styleSheetFile, setAsDefault);
        }
        /// <summary>
        /// Delegates to TemplateDefinitionManager to add control templates.
        /// </summary>
        /// <param name="productKey">the unique variant identifier.</param>
        /// <param name="controlTemplatesFile">the file containing the control templates.</param>
        /// <param name="setAsDefault">if true, then this becomes the default variant.</param>
        public virtual void AddControlTemplates(System.String productKey, System.String controlTemplatesFile, bool setAsDefault)
        {
            TemplateDefinitionManager.AddTemplates(productKey, controlTemplatesFile, setAsDefault);
        }

		public virtual void  Terminate()
		{
			// Because the map is static, this terminates sessions created by every runtime, not
			// only this one.
			SpcfCollection<string> keySet = globalMap.KeyList;
			ISpcfIterator<string> it = keySet.Iterator;
			
			while (it.HasNext())
			{
				string key = it.Next();
				
				CateUserSession session = globalMap.GetItem(key);
				
				if (session != null)
				{
					session.Terminate();
				}
			}
			
			// Only this runtime's datasources are terminated, and this happens after all sessions
			// have been ended.
			datasourceList.Terminate();
			
			// Clearing comes last so that every session is terminated while it is still reachable
			// through the map.
			globalMap.Clear();
			globalEventListener.Clear();
		}
		
		public virtual CateValueDatasource LocateDatasource(System.String schema)
		{
			// A missing schema throws CateRuntimeException, so callers never receive null.
			CateValueDatasource ds = datasourceList.FindDatasource(schema);
			if (ds == null)
			{
				throw new CateRuntimeException("The datasource you specified does not exist: " + schema);
			}

			return ds;
		}
		private void  CheckInput(System.Object objectParam)
		{
			if (objectParam == null)
			{
				 throw new CateApplicationException("Input is null.");
			}
		}

        private System.String GetUserId(ISpcfConfiguration userConfig)
        {
            // An entry that is not a string fails this cast with InvalidCastException, which
            // CreateUserSession does not catch.
            return (System.String)userConfig.GetEntry(CateConfigConstant.USER_ID);
        }


        /// <summary>
        /// Registers a listener to be notified after an event occurs in application.   The potential this has is that user may use a custom JOptionPane has almost full control of the UI and have 
        /// the framework notify after a modal CateChoiceComponent has propagated a value.  This API is the same as the SpcfUserSession.
        /// </summary>
        /// <param name="listener"></param>
        public virtual void AddEventListener(CateEventListener listener)
        {
            // Unlike EventManager, there is no duplicate check, and the list is static, so
            // listeners added through any runtime end up in the same list and are all cleared by
            // Terminate.
            globalEventListener.Add(listener);
        }

        public virtual void RemoveEventListener(CateEventListener listener)
        {
            globalEventListener.Remove(listener);
        }

        private SpcfList<string> ProcessVersionWarnings(SpcfHashMap<System.String, SpcfList<System.String>> warningsMap)
        {
            // Returns a fresh list on every call, so the ContentVersionMismatchWarnings getter can
            // append to it freely.
            SpcfList<string> warningsList = SpcfFactory.Instance.CreateArrayList<string>();

            //need to compile a enhanced version of the warnings list that contains one warning per entry in the list with a carriage return at the end of each to
            //to simplify user enumeration
            if (warningsMap != null)
            {
                foreach (System.String sourceString in warningsMap.KeyList)
                {
                    // The builder starts with the source key and each warning follows with a
                    // trailing newline, with no separator after the key: source "a.screen" with
                    // ["v1","v2"] becomes "a.screenv1\nv2\n".
                    SpcfStringBuilder builder = new SpcfStringBuilderImpl(sourceString);
                    foreach (System.String resultString in warningsMap.GetItem(sourceString))
                    {
                        builder.Append(resultString + "\n");
                    }

                    // One list entry per source key; a null map yields an empty list.
                    warningsList.Add(builder.ToString());
                }
            }

            return warningsList;
        }
    }
}
