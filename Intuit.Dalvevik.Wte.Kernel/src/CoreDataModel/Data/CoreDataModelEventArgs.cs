using System;
using System.ComponentModel;

namespace Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data
{
    /// <summary>
    /// A runtime was created.
    /// </summary>
    public class RuntimeCreatedEventArgs : EventArgs
    {
        private ContextKey myRuntimeKey;

        public RuntimeCreatedEventArgs(ContextKey runtimeKey)
        {
            myRuntimeKey = runtimeKey;
        }

        public ContextKey RuntimeKey
        {
            get { return myRuntimeKey; }
        }
    }

    /// <summary>
    /// A runtime is about to stop; a handler that sets Cancel keeps it running.
    /// </summary>
    public class RunTimeStoppingEventArgs : CancelEventArgs
    {
        private ContextKey myRuntimeKey;

        public RunTimeStoppingEventArgs(ContextKey runtimeKey)
        {
            myRuntimeKey = runtimeKey;
        }

        public ContextKey RuntimeKey
        {
            get { return myRuntimeKey; }
        }
    }

    /// <summary>
    /// A runtime stopped.
    /// </summary>
    public class RuntimeStoppedEventArgs : EventArgs
    {
        private ContextKey myRuntimeKey;

        public RuntimeStoppedEventArgs(ContextKey runtimeKey)
        {
            myRuntimeKey = runtimeKey;
        }

        public ContextKey RuntimeKey
        {
            get { return myRuntimeKey; }
        }
    }

    /// <summary>
    /// Another runtime (or none: a null key) became the active one.
    /// </summary>
    public class ActiveRuntimeChangedEventArgs : EventArgs
    {
        private ContextKey myRuntimeKey;

        public ActiveRuntimeChangedEventArgs(ContextKey runtimeKey)
        {
            myRuntimeKey = runtimeKey;
        }

        public ContextKey RuntimeKey
        {
            get { return myRuntimeKey; }
        }
    }

    /// <summary>
    /// A project was created or loaded.
    /// </summary>
    public class ProjectCreatedEventArgs : EventArgs
    {
        private ContextKey myProjectKey;

        public ProjectCreatedEventArgs(ContextKey projectKey)
        {
            myProjectKey = projectKey;
        }

        public ContextKey ProjectKey
        {
            get { return myProjectKey; }
        }
    }

    /// <summary>
    /// A project is about to close.
    /// </summary>
    public class ProjectClosingEventArgs : EventArgs
    {
        private ContextKey myProjectKey;

        public ProjectClosingEventArgs(ContextKey projectKey)
        {
            myProjectKey = projectKey;
        }

        public ContextKey ProjectKey
        {
            get { return myProjectKey; }
        }
    }

    /// <summary>
    /// A project closed.
    /// </summary>
    public class ProjectClosedEventArgs : EventArgs
    {
        private ContextKey myProjectKey;

        public ProjectClosedEventArgs(ContextKey projectKey)
        {
            myProjectKey = projectKey;
        }

        public ContextKey ProjectKey
        {
            get { return myProjectKey; }
        }
    }
}
