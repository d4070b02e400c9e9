using System;
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;

namespace Intuit.Dalvevik.Wte.Kernel.ContentAggregation
{
    /// <summary>
    /// A view asks to set a value: the value's context and the new value.
    /// </summary>
    public class SetValueEventArgs : EventArgs
    {
        public ValueContext ValueAddress { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// A view asks for an action.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
        public ActionContext ActionContext { get; set; }
    }

    /// <summary>
    /// A user session is created or closed.
    /// </summary>
    public class SessionEventArgs : EventArgs
    {
        private ContextKey myProjectKey;

        public SessionEventArgs(ContextKey projectKey)
        {
            myProjectKey = projectKey;
        }

        /// <summary>
        /// Key of the session.
        /// </summary>
        public ContextKey ProjectKey
        {
            get { return myProjectKey; }
        }
    }

    /// <summary>
    /// A value of a session has (possibly) changed.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        public ContextKey ProjectKey { get; set; }

        public ValueContext ValueAddress { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// A session was asked for its current view. View holds a context whose ViewId is null when
    /// there is no view (the flow ended); Action is the action that was asked for.
    /// </summary>
    public class ViewContextEventArgs : EventArgs
    {
        private ViewContext myView = new ViewContext();

        public ViewContext View
        {
            get { return myView; }
            set { myView = value; }
        }

        public ActionContext Action { get; set; }
    }

    /// <summary>
    /// The content calls back with a string action and its parameters; handlers write the result.
    /// </summary>
    public class StringActionEventArgs : EventArgs
    {
        public string Action { get; set; }

        public IList<string> Params { get; set; }

        public string Result { get; set; }
    }

    /// <summary>
    /// The user chose a topic.
    /// </summary>
    public class TopicSelectedEventArgs : EventArgs
    {
        private string myNewTopic;

        public TopicSelectedEventArgs(string newTopic)
        {
            myNewTopic = newTopic;
        }

        public string NewTopic
        {
            get { return myNewTopic; }
        }
    }
}
