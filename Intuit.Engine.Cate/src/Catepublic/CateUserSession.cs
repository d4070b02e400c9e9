using System;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Expression;
using Intuit.Engine.Cate.Userdata;
using Intuit.Engine.Cate.Navigation.Flow;
using Intuit.Engine.Cate.Util;
using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.Navigation.Topic;
using Intuit.Engine.Cate.Session;

using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Debug;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Catepublic
{
    /// <summary>
    /// One user's interview state: the flows started, the contexts created, the datasources
    /// registered and the callback handler. Many members are marked Obsolete, so new host code
    /// should go through StartFlow and the returned CateFlow instead.
    /// </summary>
    public interface CateUserSession
    {
        
        /// <summary>
        /// Start a flow to determine the first view the user is to experience.
        /// </summary>
        /// <param name="flowId">Identifies the starting flow.</param>
        /// <returns>Will return the first view.</returns>
        CateFlow StartFlow(string flowId);
        
        /// <summary>
        /// Given a control, resolve the view to which it is assigned.
        /// </summary>
        /// <param name="control">The control to resolve</param>
        /// <returns>The view</returns>
	    [Obsolete ("The CateUserSession.ResolveView(CateControl) will no longer be supported in a future release")]
        CateView ResolveView(CateControl control);
        
        /// <summary>
        /// Terminates a previously acquired view.
        /// </summary>
        /// <param name="viewId">The view id.</param>
	    [Obsolete ("The CateUserSession.TerminateView(string) will no longer be supported in a future release")]
        void TerminateView(string viewId);
        /// <summary>
        /// Resolve a CateField.  For Example
        /// GetCateValue("Product/CurrentData.EstQ4Revenue");
        /// </summary>
        /// <param name="address">The address of the field.</param>
        /// <returns>The CateField represented by the address.</returns>
	    [Obsolete ("The CateUserSession.GetCateValue(string) will no longer be supported in a future release")]
        CateField GetCateValue(string address);
        
        /// <summary>
        /// Resolve a CateField.  For Example
        /// GetCateValue("Product/CurrentData.EstQ4Revenue", context);
        /// </summary>
        /// <param name="address">The address of the field.</param>
        /// <param name="context">The context.</param>
        /// <returns></returns>
	    [Obsolete ("The CateUserSession.GetCateValue(string, CateContext) will no longer be supported in a future release")]
        CateField GetCateValue(string address, CateContext context);
        
        /// <summary>
        /// Resolve a CateOption[] list given a datasource api.  
        /// For Example
        /// GetCateOptionList("Product/CurrentData.EstQ4RevenueList");
        /// </summary>
        /// <param name="address">The api.</param>
        /// <returns>The field value.</returns>
	    [Obsolete ("The CateUserSession.GetCateOptionList(string) will no longer be supported in a future release")]
        CateOption[] GetCateOptionList(string address);
        
        /// <summary>
        /// Resolve a CateOption[] list given a datasource api.  
        /// For Example
        /// GetCateOptionList("Product/CurrentData.EstQ4RevenueList", context);
        /// </summary>
        /// <param name="address">The api.</param>
        /// <param name="context">The context.</param>
        /// <returns></returns>
	    [Obsolete ("The CateUserSession.GetCateOptionList(string, CateContext) will no longer be supported in a future release")]
        CateOption[] GetCateOptionList(string address, CateContext context);
        
        /// <summary>
        /// Resolves the datasource api.
        /// </summary>
        /// <param name="address">The api.</param>
        /// <param name="inValue">The value.</param>
	    [Obsolete ("The CateUserSession.SetValue(string, string) will no longer be supported in a future release")]
        void SetValue(string address, string inValue);
        
        /// <summary>
        /// Sets the datasource api.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="context"></param>
        /// <param name="inValue"></param>
	    [Obsolete ("The CateUserSession.SetValue(string, CateContext, string) will no longer be supported in a future release")]
        void SetValue(string address, CateContext context, string inValue);
        
        /// <summary>
        /// Create a new context with the associated user data address
        /// </summary>
        /// <param name="address"></param>
        /// <returns>The newly created context.</returns>
        CateContext CreateContext(string address);
        
        /// <summary>
        /// Delete the identified context.
        /// </summary>
        void DeleteContext(CateContext context);
        
        /// <summary>
        /// Return all of the contexts for the address.
        /// </summary>
        /// <returns>An array of contexts.</returns>
        CateContext[] ListContexts(string address);
        
        /// <summary>
        /// Register a datasource with the user session.  This is useful
        /// for components which need to handle their own datasource, such
        /// as the UserData datasource.
        /// </summary>
        /// <param name="datasource">The datasource.</param>
        void AddDatasource(CateValueDatasource datasource);
        
        /// <summary>
        /// Unregister a datasource.
        /// </summary>
        /// <param name="datasource"></param>
        void RemoveDatasource(CateValueDatasource datasource);
        
        /// <summary>
        /// Locate a topic in the overall topic tree.
        /// </summary>
        /// <param name="topicId">Identifies the topic.</param>
        /// <returns>The topic or null if not found</returns>
	    [Obsolete ("The CateUserSession.FindTopicById(string) will no longer be supported in a future release")]
        CateTopic FindTopicById(string topicId);
        
        /// <summary>
        /// Given a topic, navigate to the location of the update.  Return
        /// the view which is the active view after the update.
        /// </summary>
        /// <param name="topic">The topic to navigate.</param>
        /// <returns>The current view after the navigation.</returns>
	    [Obsolete ("The CateUserSession.NavigateToTopic(CateTopic) will no longer be supported in a future release")]
        CateView NavigateToTopic(CateTopic topic);
        
        /// <summary>
        /// Ends this session. The runtime that created it stays available through the Runtime
        /// property.
        /// </summary>
        void Terminate();
        
        /// <summary>
        /// Save data for the session as a string.
        /// </summary>
        /// <returns></returns>
        string Serialize();
        
        /// <summary>
        /// Deserialize a previously serialized session.
        /// </summary>
        /// <param name="inData">The serialized data.</param>
        void Deserialize(string inData);
        
        /// <summary>
        /// Writes the session datasource state to a stream. Pair it with RestoreSessionDatasource
        /// and read back in the same order the data was written.
        /// </summary>
        void StoreSessionDatasource(SpcfWriter outputStream);
        /// <summary>
        /// Reads back state that StoreSessionDatasource wrote.
        /// </summary>
        void RestoreSessionDatasource(SpcfReader inputStream);
        
        /// <summary>
        /// Handle the CATE option processing call.  This will pass a CateOption
        /// which was obtained from a third party.
        /// </summary>
        /// <param name="callbackHandler"></param>
        void AddCallbackHandler(CateCallbackHandler callbackHandler);
        
        
        
        /// <summary>
        /// The string-valued counterpart of GetCateValue, kept only for older callers.
        /// </summary>
        [Obsolete ("The CateUserSession.GetValue(string) will no longer be supported in a future release")]
        string GetValue(string address);
        [Obsolete ("The CateUserSession.GetValue(string, CateContext) will no longer be supported in a future release")]
        string GetValue(string address, CateContext context);
        
     
        /// <summary>
        /// The runtime that owns this session.
        /// </summary>
        CateRuntime Runtime {get; }
        /// <summary>
        /// The key that CateRuntime.FindUserSession looks up.
        /// </summary>
        string SessionId { get; }
        /// <summary>
        /// Write-only: sets the context that the next navigation step will use.
        /// </summary>
        [Obsolete ("The CateUserSession.NextContext will no longer be supported in a future release")]
        CateContext NextContext {set;}        
        /// <summary>
        /// The datasources this session resolves through, including any added with AddDatasource.
        /// </summary>
        CateDatasourceList DatasourceList {get;}
        [Obsolete ("The CateUserSession.Topics will no longer be supported in a future release")]
        CateTopic[] Topics {get;}        
        [Obsolete ("The CateUserSession.ExprMgr will no longer be supported in a future release")]
        ExpressionManager ExprMgr {get;}
        /// <summary>
        /// The handler set by AddCallbackHandler.
        /// </summary>
        CateCallbackHandler CallbackHandler {get;}        
    }
}
