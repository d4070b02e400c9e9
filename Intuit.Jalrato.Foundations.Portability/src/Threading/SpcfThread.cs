using System;

namespace Intuit.Jalrato.Foundations.Portability.Threading
{
  /// <summary>
  /// SpcfThread provides .NET Thread equivalent for portability classes. 
  /// 
  /// <para>The intended implementation is portability class to be directly inherited from
  /// SpcfThread, while only static methods are initialized from the instance of
  /// platform-specific implementation created by multi-platform factory class.</para>
  /// </summary>
  public abstract class SpcfThread
  {
    /// <summary>
    /// This is a static class instance which uses to implement 
    /// SpcfThread static methods.
    /// </summary>
    private static SpcfThread sInstanceForStaticMethods = SpcfFactory.Instance.CreateThread();

    #region Constructors

    /// <summary>
    /// Blank ctor.
    /// </summary>
    public SpcfThread()
    {
    }

    /// <summary>
    /// Create the SpcfThread object directly.
    /// </summary>
    /// <returns>SpcfThread object instance.</returns>
    public static SpcfThread CreateInstance()
    {
      // Each call asks the factory for a fresh thread object. The hidden instance behind the
      // static members is never handed out here.
      return SpcfFactory.Instance.CreateThread();
    }

    /// <summary>
    /// Create the SpcfThread object with predefined runnable object.
    /// </summary>
    /// <param name="runnable">Runnable object provided.</param>
    /// <returns>SpcfThread object instance.</returns>
    public static SpcfThread CreateInstance(ISpcfRunnable runnable)
    {
      // The runnable passes to the factory unchanged.
      return SpcfFactory.Instance.CreateThread(runnable);
    }

    #endregion Constructors

    #region Static interface

    /// <summary>
    /// SpcfThreadUncaughtExceptionHandler
    /// </summary>
    public static ISpcfThreadUncaughtExceptionHandler UncaughtExceptionHandler
    {
      set
      {
        // Every static member routes through sInstanceForStaticMethods, which the factory creates
        // when this class is first used. The factory must be ready by then. The false flag
        // replaces any current handler, and the property has no getter.
        sInstanceForStaticMethods.DoSetUncaughtExceptionHandler( value, false );
      }
    }

    /// <summary>
    /// Return the instance of SpcfThread represents the thread the code managed call.
    /// </summary>
    /// <returns>current thread</returns>
    public static SpcfThread CurrentThread
    {
      get
      {
        // The hidden instance serves only to dispatch static calls. The object returned describes
        // the calling thread, not that instance.
        return sInstanceForStaticMethods.CurrentThreadImpl;
      }
    }

    /// <summary>
    /// Initialize Uncaught Exception Handler
    /// </summary>
    /// 
    /// <param name="handler">UncaughtExceptionHandler object</param>
    public static void InitializeUncaughtExceptionHandler(ISpcfThreadUncaughtExceptionHandler handler)
    {
      // The true flag leaves an already-installed non-default handler in place. Only a default
      // handler is replaced.
      sInstanceForStaticMethods.DoSetUncaughtExceptionHandler( handler, true );
    }

    /// <summary>
    /// Cause currently running thread to sleep for the specified number
    /// of milliseconds. 
    /// </summary>
    /// 
    /// <param name="timeOut">number of milliseconds current thread shall sleep for.</param>
    public static void Sleep( Int32 timeOut )
    {
      // timeOut is in milliseconds and passes through unchanged.
      sInstanceForStaticMethods.DoSleep( timeOut );
    }
    #endregion Static interface

    #region Protected methods

    /// <summary>
    /// Implementation of SetUncaughtExceptionHandler. Takes just the handler as its parameter, 
    /// this form will only replace the current handler if it's default_only parameter is true.
    /// </summary>
    /// 
    /// <param name="handler">handler object. Can be null, in which case this method does nothing.</param>
    /// <param name="default_only">if true, then current handler object don't change ff current handler isn't default one.</param>
    protected abstract void DoSetUncaughtExceptionHandler(ISpcfThreadUncaughtExceptionHandler handler, bool default_only);

    /// <summary>
    /// Implements static SpcfThread.CurrentThread function.
    /// </summary>
    protected abstract SpcfThread CurrentThreadImpl
    {
      get;
    }

    /// <summary>
    /// Implements static SpcfThread.Sleep function.
    /// </summary>
    protected abstract void DoSleep( Int32 timeOut );
    #endregion Protected methods

    #region Instance interface

    /// <summary>
    /// Causes this thread to begin execution; the Run method of this
    /// thread is called.</summary>
    /// <exception cref="SpcfInvalidOperationException">if the thread was already
    /// started.</exception>
    public abstract void Start();

    /// <summary>
    /// Causes this thread to begin execution; the Run method of this
    /// thread is called.</summary>
    /// 
    /// <param name="runnableObject">SpcfIRunnable object. Useful only for .Net as for it is 
    /// no way to inherit from threading API classes. Java version just ignores this parameter.</param>
    /// 
    /// <exception cref="SpcfInvalidOperationException">if the thread was already
    /// started.</exception>
    public abstract void Start( ISpcfRunnable runnableObject );

    /// <summary>
    /// Interrupts this thread. 
    ///
    /// <para>Interrupting a thread that is not alive need not
    /// have any effect.</para>
    /// </summary>
    public abstract void Interrupt();

    /// <summary>
    /// Waits for this thread to die indefinitely.
    /// </summary>
    public abstract bool Join();

    /// <summary>
    /// Waits for this thread to die for a specified number of
    /// milliseconds.
    /// </summary>
    /// <param name="timeOut">timeout in milli seconds.</param>
    public abstract bool Join( Int32 timeOut );
    #endregion Instance interface

    #region Properties

    /// <summary>
    /// Returns this thread's name.
    /// </summary>
    /// 
    /// <returns>Returns a string containing this thread's name.</returns>
    /// 
    /// <seealso cref="Name"/>
    public abstract string Name
    {
      set;
      get;
    }

    /// <summary>
    /// Tests if this thread is alive. A thread is alive if it has
    /// been started and has not yet died. 
    /// 
    /// SpcfThreadState getter.
    /// </summary>
    /// <returns>
    /// If the Thread state does not contain SpcfThreadState.Unstarted
    /// or SpcfThreadState.Stopped , return true.  
    /// </returns>
    public abstract SpcfThreadState ThreadState
    {
      get;
    }

    /// <summary>
    /// Returns this thread's priority.
    /// </summary>
    /// <returns>SpcfThreadPriority object.</returns>
    /// <seealso cref="Priority"/>
    public abstract SpcfThreadPriority Priority
    {
      set;
      get;
    }

    /// <summary>
    /// Marks this thread as either a background thread or 
    /// a foreground thread.
    /// </summary>
    /// 
    /// <returns>
    /// Returns a Boolean with true indicating that thread is a background thread.
    /// </returns>
    /// <seealso cref="Background"/>
    public abstract bool Background
    {
      set;
      get;
    }

    /// <summary>
    /// Return thread id. 
    /// 
    /// <para>May behave differently on .NET and on JAVA Portability, due to Portability
    /// Module don't fully conform equivalent .NET/JAVA API interface. Use this method only for
    /// debug logging.</para>
    /// </summary>
    /// 
    /// <returns>Current thread ID. Never returns negative value.</returns>
    public abstract Int64 Id
    {
      get;
    }
    #endregion Properties
  }
}
