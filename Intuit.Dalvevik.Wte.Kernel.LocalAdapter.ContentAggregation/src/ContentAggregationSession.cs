using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

using Intuit.Engine.Cate;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Navigation.Flow;
using Intuit.Engine.Cate.View;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Map.Address;
using Intuit.Jalrato.Foundations.Primary.Logging;

using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;

using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
  /// <summary>
  /// ContentAggregationSession class which creates the CATE user session and
  /// handles value changed action from CAV
  /// </summary>
  public class ContentAggregationSession
  {
    /// <summary>
    /// Map of CAV addresses to CATE controls; used to map between the CAV address of a 
    /// CAV control and the underlying CATE control
    /// </summary>
    private AddressMap<LocalCateControl> myControlMap;

    /// <summary>
    /// Property accessor for ControlMap
    /// </summary>
    public AddressMap<LocalCateControl> ControlMap
    {
      get { return myControlMap; }
      set { myControlMap = value; }
    }

    /// <summary>
    /// Map of CAV addresses to CATE options; used to map between the CAV address of a 
    /// CAV option and the underlying CATE option
    /// </summary>
    private AddressMap<CateDisplayOption> myOptionMap;

    /// <summary>
    /// Property accessor for OptionMap
    /// </summary>
    public AddressMap<CateDisplayOption> OptionMap
    {
      get { return myOptionMap; }
      set { myOptionMap = value; }
    }

    /// <summary>
    /// Project key of the CAV Project
    /// </summary>
    private ContextKey myProjectKey;

    /// <summary>
    /// CATE user session containing project specific information (data, legal, etc.)
    /// </summary>
    private CateUserSession myUserSession;

     private LocalCateView myLocalCateView;

    /// <summary>
    /// Flow context (topic) at which the next view is started
    /// </summary>
    private FlowContext myFlowContext;

    /// <summary>
    /// Property accessor for CurrentLocalCateView
    /// </summary>
     protected LocalCateView CurrentLocalCateView
     {
       get { return myLocalCateView; }
       set { myLocalCateView = value; }
     }
    /// <summary>
    /// Property accessor for the CateSession
    /// </summary>
    protected CateUserSession CateSession
    {
      get { return myUserSession; }
      set
      {
        Logger.Instance().Log(SpcfLevel.Trace, "Setting value of CATE user session");
        myUserSession = value;
      }
    }
   
    /// <summary>
    /// Constructor:  Initializes the CATE User Session
    /// </summary>
    /// <param name="projectKey">ContextKey for the project</param>
    /// <param name="syncDataSource">Source of data for the CATE session</param>
    /// <param name="cateUserSession">The CATE user session</param>
    public ContentAggregationSession(ContextKey projectKey,
      CateValueDatasource syncDataSource, CateUserSession cateUserSession )
    {
      Logger.Instance().Log(SpcfLevel.Debug, "Creating CAV User session");

      if (projectKey == null)
      {
        Logger.Instance().Log(SpcfLevel.Warn, "\t\tProjectkey null");
        throw new ArgumentNullException("projectKey");
      }


      if (cateUserSession == null)
      {
        Logger.Instance().Log(SpcfLevel.Warn, "\t\tCate User Session Null");
        throw new ArgumentNullException("cateUserSession");
      }

      myProjectKey = projectKey;
      CateSession = cateUserSession;

      ControlMap = new AddressMap<LocalCateControl>();
      OptionMap = new AddressMap<CateDisplayOption>();

     
      if (syncDataSource != null)
      {
        AddDatasource(syncDataSource);
      }

      // Only the "Interview" category is registered, so value-change events are raised for this
      // category alone.
      myViewCategories.Add(new ViewCategoryContext("Interview"));
    }

    /// <summary>
    /// Adds a data source to the CATE session, replacing if a  
    /// datasource already exists with that schema name.
    /// </summary>
    /// <param name="dataSource">CATE data source</param>
    public void AddDatasource(CateValueDatasource dataSource)
    {
      if (dataSource == null)
      {
        throw new ArgumentNullException("dataSource");
      }

      Logger.Instance().Debug("Adding datasource for schema " + dataSource.Schema);
      try
      {
        // Removing by schema first makes adding a source replace any existing source with that
        // schema. This assumes RemoveDatasource tolerates a schema that is not present.
        CateSession.DatasourceList.RemoveDatasource(dataSource.Schema);
        CateSession.DatasourceList.AddDatasource(dataSource);
      }
      catch (Exception e)
      {
        Logger.Log(e);
        throw;
      }
    }

    /// <summary>
    /// Loads the CateUserSession by deserializing the passed in
    /// stream.
    /// </summary>
    /// <param name="inStream">The input stream from which to 
    /// read the data.</param>
    public void Load(Stream inStream)
    {
      if (inStream == null)
      {
        throw new ArgumentNullException("inStream");
      }

      // Stream.Length must be supported, so a non-seekable stream throws here. A single Read call
      // is also not guaranteed to fill the buffer, so any bytes it leaves unread stay zero.
      byte[] buffer = new byte[inStream.Length];
      inStream.Read(buffer, 0, buffer.Length);

      // Each byte becomes one char of the same code (0 to 255). Multi-byte text is therefore not
      // decoded but read byte by byte, and Save must use the same one-char-per-byte rule.
      char[] charBuf = Array.ConvertAll(buffer, Convert.ToChar);
      CateSession.Deserialize(new string(charBuf));
    }

    /// <summary>
    /// Saves the CateUserSession by serializing it to the passed in
    /// stream.
    /// </summary>
    /// <param name="outStream">The output stream to which to serialize
    /// the CateUserSession.</param>
    public void Save(Stream outStream)
    {
      string serializedSession = CateSession.Serialize();

      // Convert.ToByte throws OverflowException for any char above 255, so a serialized session
      // holding such a character cannot be saved. The inverse of this conversion is in Load.
      byte[] buffer = Array.ConvertAll(serializedSession.ToCharArray(), Convert.ToByte);
      outStream.Write(buffer, 0, buffer.Length);
    }

    /// <summary>
    /// Removes the specified data source from the CATE session, it it exists.
    /// </summary>
    /// <param name="dataSource">CATE data source</param>
    public void RemoveDatasource(CateValueDatasource dataSource)
    {
      if (dataSource == null)
      {
        throw new ArgumentNullException("dataSource");
      }

      Logger.Instance().Debug("Removing datasource for schema " + dataSource.Schema);
      try
      {
        CateSession.DatasourceList.RemoveDatasource(dataSource.Schema);
      }
      catch (Exception e)
      {
        Logger.Log(e);
        throw;
      }
    }
        /// <summary>
    /// Starts the CATE flow with the given flow context (i.e. topic)
    /// </summary>
    /// <param name="flowContext">Flow to to start in</param>
    public void StartFlow(FlowContext flowContext)
    {
      // A null context or an empty address clears any pending topic, so the next GetCurrentView
      // starts from the first topic. The flow only starts when a view is requested, not here.
      if (flowContext != null && !String.IsNullOrEmpty(flowContext.Address))
      {
        Logger.Instance().Debug("Starting navigation at topic " + flowContext.Address);
        myFlowContext = flowContext;
      }
      else
      {
        Logger.Instance().Debug("Starting navigation at first topic.");
        myFlowContext = null;
      }
    }


    /// <summary>
    /// Get the corresponding view for the given category
    /// </summary>
    /// <param name="categoryContext">Category of the view to retrieve</param>
    /// <param name="actionContext">Action that leads to the view</param>
    /// <returns>The CAV view for the given category</returns>
    [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    public CavViewInfo GetCurrentView(ViewCategoryContext categoryContext, ActionContext actionContext)
    {
      CateView cateView = null;
      ViewContext viewContext = new ViewContext();
      viewContext.CategoryContext = categoryContext;
      viewContext.SessionKey = myProjectKey;
      CateFlow cateFlow;

      if (myFlowContext != null)
      {
        Logger.Instance().Debug("Get first view for category " + categoryContext.Category +
                               " and topic " + myFlowContext.Address);
        cateFlow = CateSession.StartFlow(myFlowContext.Address);
        try
        {
          cateView = cateFlow.ResolveView(null);
          // The pending topic is used once. Clearing it only after ResolveView succeeds means a
          // failed resolve keeps the topic for the next call.
          myFlowContext = null;
        }
        catch (Exception e)
        {
          Logger.Log(e);
          throw;
        }
      }
      else
      {
        LocalCateControl controlToUse = null;

        string response = "None (should not happen)";
        // This branch needs a non-null actionContext, and a null one throws. If the address is not
        // in ControlMap, controlToUse is null and the Flow access below throws.
        if (actionContext.Address != null)
        {
          //Find the control that "was called" so that we can resolve the next page.
          controlToUse = ControlMap.GetObject(actionContext.Address);
          cateFlow = controlToUse.Flow;

          Logger.Instance().Debug("Get non-first view (category = \"" + categoryContext.Category + "\", current view = " +
                                 ((CurrentLocalCateView != null) ? "\"" + CurrentLocalCateView.CavView.Id + "\"" : response) +
                                 ", Control = \"" + controlToUse.CateControl.Id + "\", Action type = \"" +
                                 actionContext.Type.ToString() + "\"" +
                                 ((!String.IsNullOrEmpty(actionContext.ActionValue)) ? ", Action value = \"" + actionContext.ActionValue + "\"" : "") +
                                 ")");
        }
        else
        {
          //If there is no action, the assumption is that we need to start the flow, from the beginning.
          Logger.Instance().Debug("No flow found/defined. Get first view for category " + categoryContext.Category);
          // An empty address starts the flow at its beginning, the same way StartFlow(null) is
          // handled.
          cateFlow = CateSession.StartFlow("");
        }

        try
        {
          cateView = cateFlow.ResolveView((controlToUse != null) ? controlToUse.CateControl : null);
          Logger.Instance().Debug("Got view: " + ((cateView != null) ? "\"" + cateView.Id + "\"" : "None"));
        }
        catch (Exception e)
        {
          Logger.Log(e);
          throw;
        }
      }

      CavView cavView = null;


      // When no view resolves, CurrentLocalCateView keeps the previous view, and the returned info
      // carries a null CavView.
      if (cateView != null)
      {
        viewContext.ViewId = cateView.Id;
        // Building a LocalCateView registers its controls in ControlMap and OptionMap, and later
        // address lookups depend on that.
        CurrentLocalCateView = new LocalCateView(cateView, null, CateSession, this, cateFlow);

        cavView = CurrentLocalCateView.CavView;
      }

      return new CavViewInfo(viewContext, cavView);
    }

    /// <summary>
    /// Raises the ValueChanged event for each value of the current view
    /// </summary>
    /// <param name="categoryContext">Category of the view</param>
    private void RaiseValueChangeEventsForView(ViewCategoryContext categoryContext)
    {
      ViewContext viewContext = new ViewContext();
      viewContext.CategoryContext = categoryContext;
      // This needs a current view. Calling it before any view has been resolved throws.
      viewContext.ViewId = CurrentLocalCateView.CavView.Id;
      viewContext.SessionKey = myProjectKey;

      // The contexts are copied first so that handlers of ValueChanged may change the view's
      // collection while the loop runs.
      List<ValueContext> valueContexts = new List<ValueContext>(CurrentLocalCateView.ValueContexts);
      foreach (ValueContext valueContext in valueContexts)
      {
        ValueChangedEventArgs args = new ValueChangedEventArgs();
        args.ProjectKey = myProjectKey;
        args.Value = GetValue(valueContext);
        args.ValueAddress = valueContext;
        // The event is initialised with an empty delegate, so it is never null here and needs no
        // check.
        ValueChanged(this, args);
      }
    }

    /// <summary>
    /// Loops through the view categories and calls RaiseValueChangeEventsForView
    /// for each of them
    /// </summary>
    private void RaiseValueChangeEventsForCurrentViews()
    {
      foreach (ViewCategoryContext category in myViewCategories)
      {
        RaiseValueChangeEventsForView(category);
      }
    }

    /// <summary>
    /// Removes the user session and remaining references
    /// </summary>
    public void Close()
    {
      if (CateSession != null)
      {
        Logger.Instance().Log(SpcfLevel.Debug, "Closing CATE User Session");
        try
        {
          CateSession.Terminate();
        }
        catch (Exception e)
        {
          Logger.Log(e);
          throw;
        }

        // Clearing the session makes a second Close do nothing. After Close, every member that
        // uses CateSession throws.
        CateSession = null;
      }
    }

    /// <summary>
    /// Event that is raised when a value is changed
    /// </summary>
    public event EventHandler<ValueChangedEventArgs> ValueChanged = delegate { };

    /// <summary>
    /// This field is initialised before the constructor body runs, so the Add in the constructor is
    /// valid.
    /// </summary>
    private List<ViewCategoryContext> myViewCategories = new List<ViewCategoryContext>();
    /// <summary>
    /// Sets the value of the control with the given context to the given string value
    /// </summary>
    /// <param name="valueContext">Context of the control to set the value of</param>
    /// <param name="newValue">String value to set the value of the control to</param>
    public void SetValue(ValueContext valueContext, string newValue)
    {
      if (valueContext == null)
      {
        throw new ArgumentNullException("valueContext");
      }

      // An unknown address is skipped.
      LocalCateControl localControl = ControlMap.GetObject(valueContext.ValueAddress);

      if (localControl != null)
      {
        Logger.Instance().Log(SpcfLevel.Debug,
                            "Setting value of " + localControl.CateControl.Id +
                            " to " + ((newValue == null) ? " NULL " : newValue));
        // Option controls are set through the selected flag of the option itself. Only the exact
        // string "checked" selects it, and a null newValue throws.
        if (localControl.CateControl.HasOptionList() && valueContext.OptionAddress != null)
        {
          CateDisplayOption option = OptionMap.GetObject(valueContext.OptionAddress);
          if (option != null)
          {
            //WTE is a little different in that it uses this convention for options. WTE-Harness does not
            option.Selected = newValue.Equals("checked");
          }
        }
        else
        {
          localControl.CateControl.Value = newValue;
        }
        // Every value of every current view is reported, not just the one that changed, so
        // dependent values computed by the engine are also published.
        RaiseValueChangeEventsForCurrentViews();
      }
    }

    /// <summary>
    /// Gets the value of the control with the given context
    /// </summary>
    /// <param name="valueContext">Context of the control to get the value of</param>
    /// <returns>The current value of the control</returns>
    private string GetValue(ValueContext valueContext)
    {
      if (valueContext == null)
      {
        return null;
      }

      LocalCateControl localControl = ControlMap.GetObject(valueContext.ValueAddress);
      // An address not found in ControlMap throws here instead of returning null.
      return localControl.CateControl.Value;
    }

    /// <summary>
    /// Handles the given action
    /// </summary>
    /// <param name="actionContext">Context of the action to handle</param>
    public void HandleAction(ActionContext actionContext)
    {
      if (actionContext != null)
      {
        LocalCateControl localControl = ControlMap.GetObject(actionContext.Address);

        if (localControl != null)
        {
          // The control is resolved in the same way as in SetValue; an unknown address is skipped.
          Logger.Instance().Log(SpcfLevel.Debug,
                              "Handling " + actionContext.Type.ToString() + " action for " +
                              localControl.CateControl.Id + " value of " + actionContext.ActionValue);
          localControl.CateControl.InvokeCallback();
        }
      }
    }
  }
}
