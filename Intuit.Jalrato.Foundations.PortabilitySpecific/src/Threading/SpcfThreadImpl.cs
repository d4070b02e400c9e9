/*
 * Wraps a .NET thread so that portable code can create, start, join, interrupt and configure it,
 * and can reach the wrapper for the thread it is running on. A library-made wrapper builds its
 * .NET thread in the constructor and, when started, runs Run on that thread, which records the
 * wrapper in a thread-static field and then calls the runnable. One uncaught-exception handler is
 * held statically for every wrapper and is read under a lock when a runnable throws. Start may
 * succeed once per wrapper; Join and ThreadState treat a never-started wrapper as finished or
 * initialized, without touching the .NET thread.
 */
using System;
using System.Threading;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Threading;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Threading
{
    /// <summary>
    /// Thread over System.Threading.Thread. The .NET thread is created with this object, so the
    /// name, priority and background flag can be set before Start. The runnable runs on the new
    /// thread; an exception escaping it goes to the uncaught exception handler, or is written to
    /// the error stream when none is set. Interrupting the thread ends a wait in it.
    /// </summary>
    public class SpcfThreadImpl : SpcfThread
    {
        /// <summary>
        /// Guards sHandler, which is written by DoSetUncaughtExceptionHandler and read by Run on
        /// any thread.
        /// </summary>
        private static readonly object sHandlerLock = new object();
        /// <summary>
        /// One handler for all threads of this library, not one per instance.
        /// </summary>
        private static ISpcfThreadUncaughtExceptionHandler sHandler;

        /// <summary>
        /// The SpcfThreadImpl that started the current thread, if this library started it.
        /// </summary>
        [ThreadStatic]
        private static SpcfThreadImpl sCurrent;

        private readonly Thread mThread;
        /// <summary>
        /// Read by Run on the new thread; Start(ISpcfRunnable) replaces it only until the thread
        /// has started.
        /// </summary>
        private ISpcfRunnable mRunnable;
        /// <summary>
        /// Set under lock(this) in Start, so that only one caller gets past the check.
        /// </summary>
        private bool mStarted;

        #region Constructors

        public SpcfThreadImpl()
            : this((ISpcfRunnable)null)
        {
        }

        public SpcfThreadImpl(ISpcfRunnable runnableObject)
        {
            mRunnable = runnableObject;
            // The .NET thread exists from construction, so Name, Priority and Background work on
            // it before Start.
            mThread = new Thread(Run);
        }

        /// <summary>
        /// Wraps a thread that is already running, for CurrentThread.
        /// </summary>
        private SpcfThreadImpl(Thread running)
        {
            mThread = running;
            // A wrapped running thread counts as started, so Start throws and Join waits on the
            // real thread.
            mStarted = true;
        }

        #endregion Constructors

        public Thread ToSpecific()
        {
            return mThread;
        }

        #region Static helpers

        protected override void DoSetUncaughtExceptionHandler(ISpcfThreadUncaughtExceptionHandler handler, bool default_only)
        {
            // A null handler is ignored, so a handler once set can be replaced but never cleared.
            if (handler == null)
            {
                return;
            }
            lock (sHandlerLock)
            {
                // With default_only a handler is installed only when none is set yet.
                if (default_only && sHandler != null)
                {
                    return;
                }
                sHandler = handler;
            }
        }

        protected override SpcfThread CurrentThreadImpl
        {
            // A thread this library did not start gets a fresh wrapper on each call, so two calls
            // do not return the same object.
            get { return sCurrent != null ? sCurrent : new SpcfThreadImpl(Thread.CurrentThread); }
        }

        protected override void DoSleep(Int32 timeOut)
        {
            try
            {
                // Timeout.Infinite (-1) sleeps until interrupted; any other negative value is
                // rejected as an illegal argument.
                Thread.Sleep(timeOut);
            }
            catch (ThreadInterruptedException e)
            {
                throw new SpcfThreadInterruptedException(e);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        #endregion Static helpers

        #region Instance interface

        public override void Start()
        {
            // The check and set of mStarted happen together so that two concurrent callers cannot
            // both start the thread.
            lock (this)
            {
                if (mStarted)
                {
                    throw new SpcfInvalidOperationException("The thread was already started.");
                }
                mStarted = true;
            }
            // Called outside the lock; the .NET thread then runs Run.
            mThread.Start();
        }

        public override void Start(ISpcfRunnable runnableObject)
        {
            lock (this)
            {
                // On a started thread the runnable is left as it is, and the Start call that
                // follows throws.
                if (!mStarted)
                {
                    mRunnable = runnableObject;
                }
            }
            Start();
        }

        public override void Interrupt()
        {
            // A thread that is not waiting takes the interrupt at its next sleep, wait or join.
            mThread.Interrupt();
        }

        /// <summary>
        /// Returns at once for a thread that was never started.
        /// </summary>
        public override bool Join()
        {
            return Join(Timeout.Infinite);
        }

        public override bool Join(Int32 timeOut)
        {
            // A never-started wrapper has nothing to wait for, so it reports the join as done.
            if (!mStarted)
            {
                return true;
            }
            try
            {
                // Returns false when timeOut milliseconds pass before the thread ends.
                return mThread.Join(timeOut);
            }
            catch (ThreadInterruptedException e)
            {
                throw new SpcfThreadInterruptedException(e);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        #endregion Instance interface

        #region Properties

        /// <summary>
        /// A .NET thread can be named once only; a second name throws
        /// SpcfInvalidOperationException.
        /// </summary>
        public override string Name
        {
            get { return mThread.Name; }
            set
            {
                try
                {
                    // A runtime that refuses a second name throws InvalidOperationException, which
                    // is rethrown as the portable exception.
                    mThread.Name = value;
                }
                catch (InvalidOperationException e)
                {
                    throw new SpcfInvalidOperationException("The thread name can be set once only.", e);
                }
            }
        }

        public override SpcfThreadState ThreadState
        {
            get
            {
                if (!mStarted)
                {
                    return SpcfThreadState.Initialized;
                }
                if (!mThread.IsAlive)
                {
                    return SpcfThreadState.Terminated;
                }
                // A thread that is alive and blocked in sleep, wait or join reports Wait; for
                // example, a thread inside DoSleep reports Wait, not Running.
                return (mThread.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0 ? SpcfThreadState.Wait : SpcfThreadState.Running;
            }
        }

        public override SpcfThreadPriority Priority
        {
            get
            {
                ThreadPriority priority = mThread.Priority;
                // The five .NET levels collapse to three: Lowest and BelowNormal read as Minimum,
                // AboveNormal and Highest as Maximum.
                if (priority < ThreadPriority.Normal)
                {
                    return SpcfThreadPriority.Minimum;
                }
                return priority > ThreadPriority.Normal ? SpcfThreadPriority.Maximum : SpcfThreadPriority.Normal;
            }
            set
            {
                // Any value other than Minimum and Maximum sets Normal, so the setter never picks
                // BelowNormal or AboveNormal.
                SpcfParamValidator.CheckIsNotNull(value, "priority");
                if (value == SpcfThreadPriority.Minimum)
                {
                    mThread.Priority = ThreadPriority.Lowest;
                }
                else if (value == SpcfThreadPriority.Maximum)
                {
                    mThread.Priority = ThreadPriority.Highest;
                }
                else
                {
                    mThread.Priority = ThreadPriority.Normal;
                }
            }
        }

        public override bool Background
        {
            get { return mThread.IsBackground; }
            set { mThread.IsBackground = value; }
        }

        public override Int64 Id
        {
            // The int managed id widened to long.
            get { return mThread.ManagedThreadId; }
        }

        #endregion Properties

        /// <summary>
        /// The body of the .NET thread.
        /// </summary>
        private void Run()
        {
            // Makes CurrentThread on this thread return this same wrapper.
            sCurrent = this;
            try
            {
                if (mRunnable != null)
                {
                    mRunnable.Run();
                }
            }
            catch (ThreadInterruptedException)
            {
                // An interrupt that ends a wait ends the thread.
            }
            catch (Exception e)
            {
                ISpcfThreadUncaughtExceptionHandler handler;
                // The handler is copied under the lock and called outside it, so a slow handler
                // does not block DoSetUncaughtExceptionHandler.
                lock (sHandlerLock)
                {
                    handler = sHandler;
                }
                if (handler != null)
                {
                    // The handler gets this wrapper and the exception on the failing thread
                    // itself, after which the thread ends.
                    handler.HandleException(this, e);
                }
                else
                {
                    Console.Error.WriteLine(e);
                }
            }
        }
    }
}
