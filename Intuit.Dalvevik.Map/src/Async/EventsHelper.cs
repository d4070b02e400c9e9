using System;
using System.ComponentModel;

namespace Intuit.Dalvevik.Map.Async
{
    /// <summary>
    /// Raises events on the caller's thread.
    /// </summary>
    public static class EventsHelper
    {
        /// <summary>
        /// Calls each subscriber in turn, stopping at the first that sets Cancel on the
        /// arguments (when they are CancelEventArgs). The caller reads Cancel afterwards.
        /// </summary>
        public static void PublishSyncCancelableEvent<T>(EventHandler<T> handler, object sender, ref T e)
        {
            if (handler == null)
            {
                return;
            }
            CancelEventArgs cancelable = (object)e as CancelEventArgs;
            foreach (EventHandler<T> subscriber in handler.GetInvocationList())
            {
                subscriber(sender, e);
                if (cancelable != null && cancelable.Cancel)
                {
                    return;
                }
            }
        }
    }
}
