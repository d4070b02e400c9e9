/*
 * Carries the raising service, the container's key and its context for the container events of the
 * persistence service, all set once at construction and read-only afterwards.
 */
using System;
using Intuit.Dalvevik.Wte.Kernel.Persistence.Data;

namespace Intuit.Dalvevik.Wte.Kernel.Persistence
{
    /// <summary>
    /// A container is created, saved or closed.
    /// </summary>
    public class PersistenceEventArgs : EventArgs
    {
        private object myService;
        private string myContainerKey;
        private ContainerContext myContext;

        /// <summary>
        /// Arguments are stored unchecked, so any property may return null; the context is kept by
        /// reference, so later edits to it show through Context.
        /// </summary>
        public PersistenceEventArgs(object service, string containerKey, ContainerContext context)
        {
            myService = service;
            myContainerKey = containerKey;
            myContext = context;
        }

        /// <summary>
        /// The service that raised the event.
        /// </summary>
        public object Service
        {
            get { return myService; }
        }

        public string ContainerKey
        {
            get { return myContainerKey; }
        }

        public ContainerContext Context
        {
            get { return myContext; }
        }
    }
}
