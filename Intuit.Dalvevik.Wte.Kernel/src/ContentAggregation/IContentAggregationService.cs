using System;
using System.Collections.Generic;
using System.IO;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;

namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation
{
    /// <summary>
    /// Serves content aggregation views from user sessions, each session under its own key.
    /// </summary>
    public interface IContentAggregationService
    {
        /// <summary>
        /// Raised after a value is set, for every value of the session's current view.
        /// </summary>
        event EventHandler<ValueChangedEventArgs> ValueChanged;

        event EventHandler<SessionEventArgs> CreatingUserSession;

        event EventHandler<SessionEventArgs> CreatedUserSession;

        /// <summary>
        /// Raised before a session is closed and removed.
        /// </summary>
        event EventHandler<SessionEventArgs> ClosingUserSession;

        event EventHandler<SessionEventArgs> ClosedUserSession;

        /// <summary>
        /// Raised on every GetCurrentView.
        /// </summary>
        event EventHandler<ViewContextEventArgs> ViewContextChanged;

        /// <summary>
        /// Raised when the content calls back with a string action; handlers set its Result.
        /// </summary>
        event EventHandler<StringActionEventArgs> StringAction;

        void AddDataSource(ContextKey sessionKey, object dataSource);

        void RemoveDataSource(ContextKey sessionKey, object dataSource);

        void CreateUserSession(ContextKey sessionKey);

        void CloseUserSession(ContextKey sessionKey);

        CavViewInfo GetCurrentView(ContextKey sessionKey, ViewCategoryContext categoryContext, ActionContext actionContext);

        void SetValue(ContextKey sessionKey, ValueContext valueContext, string newValue);

        void StartFlow(ContextKey sessionKey, FlowContext flowContext);

        void HandleAction(ContextKey sessionKey, ActionContext actionContext);

        /// <summary>
        /// Restores a session from the stream, creating it when it does not exist.
        /// </summary>
        void LoadSession(ContextKey sessionKey, Stream iStream);

        void SaveSession(ContextKey sessionKey, Stream oStream);

        /// <summary>
        /// The keys of the open sessions, as a read-only copy.
        /// </summary>
        IList<ContextKey> Enumerate();
    }

    /// <summary>
    /// Shows content aggregation views and reports the values and actions the user enters.
    /// </summary>
    public interface IContentAggregationView
    {
        event EventHandler<SetValueEventArgs> SetValue;

        event EventHandler<ActionEventArgs> Action;

        /// <summary>
        /// Shows the view; null shows nothing.
        /// </summary>
        void Display(CavView cavView);

        void UpdateValue(ValueContext valueContext, string value);

        void UpdateControl(ControlContext controlContext, CavControl cavControl);

        void SetStyleSheet(string fileName);
    }

    /// <summary>
    /// A view for interview screens.
    /// </summary>
    public interface IContentAggregationViewInterview : IContentAggregationView
    {
    }

    /// <summary>
    /// A view for forms.
    /// </summary>
    public interface IContentAggregationViewForms : IContentAggregationView
    {
    }

    /// <summary>
    /// Chooses the platform control for an element.
    /// </summary>
    public interface IContentAggregationStyleSheet
    {
        object GetUIControl(CavElement cavElement);

        void LoadStyleSheet();
    }

    /// <summary>
    /// Turns a view into platform controls for a content aggregation view.
    /// </summary>
    public interface IPlatformSpecificConversionStrategy
    {
        event EventHandler<SetValueEventArgs> SetValue;

        event EventHandler<ActionEventArgs> Action;

        void SetStyleSheet(IContentAggregationStyleSheet styleSheet);

        /// <summary>
        /// The platform controls for the view; never null.
        /// </summary>
        IList<object> GetPlatformSpecificObjects(CavView cavView, IContentAggregationView view);

        void UpdateValue(IContentAggregationView view, ValueContext valueContext, string value);
    }

    /// <summary>
    /// Lets the user choose a topic.
    /// </summary>
    public interface ITopicNavigationView
    {
        event EventHandler<TopicSelectedEventArgs> TopicChosen;

        event EventHandler<EventArgs> ViewLoaded;

        void SetTopics(IList<string> topics);

        void EmphasizeTopic(string topic);
    }
}
