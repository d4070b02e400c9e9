/*
 * Keeps an in-memory table of runtime contexts keyed by generated context keys, and tracks one of
 * them as the active runtime. Create adds a context, marks it ready, raises RuntimeCreated and
 * makes it active if no runtime is active. Stop first asks RuntimeStopping subscribers whether to
 * go on, then removes the context, clears the active slot if it held that context, and raises
 * RuntimeStopped. The dictionary is locked on each access, and event subscription is synchronized
 * on the instance. The callback overloads run the synchronous methods on new threads.
 */
namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.CoreDataModel
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.CompilerServices;
  using System.Threading;

  using Intuit.Dalvevik.Map;
  using Intuit.Dalvevik.Map.Async;
  using Intuit.Dalvevik.Wte.Kernel.CoreDataModel;
  using Intuit.Dalvevik.Wte.Kernel.CoreDataModel.Data;

  public class LocalRuntimeService : IRuntimeService
  {
    /// <summary>
    /// Each read or write of this table takes a lock on the dictionary itself, so callers on the
    /// async worker threads and on other threads see a consistent table.
    /// </summary>
    private Dictionary<ContextKey, RuntimeContext> myRuntimes;

    /// <summary>
    /// The context part of the data model we want to store
    /// </summary>
    private RuntimeContext myActiveRuntime;

    public LocalRuntimeService()
    {
      myRuntimes = new Dictionary<ContextKey,
                                  RuntimeContext>();
    }

    /// <summary>
    /// Each backing delegate starts with an empty handler, so raising it needs no null check even
    /// when nobody has subscribed or every subscriber has been removed.
    /// </summary>
    private EventHandler<RuntimeCreatedEventArgs> RuntimeCreatedEvent = delegate { };

    private EventHandler<RuntimeStoppedEventArgs> RuntimeStoppedEvent = delegate { };

    private EventHandler<RunTimeStoppingEventArgs> RuntimeStoppingEvent = delegate { };

    private EventHandler<ActiveRuntimeChangedEventArgs> ActiveRuntimeChangedEvent = delegate { };

    public event EventHandler<RuntimeCreatedEventArgs> RuntimeCreated
    {
      // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe calls
      // each combine into the delegate and none is lost.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add 
      { 
        RuntimeCreatedEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove 
      { 
        RuntimeCreatedEvent -= value;
      }
    }

    public event EventHandler<RuntimeStoppedEventArgs> RuntimeStopped
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add 
      { 
        RuntimeStoppedEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove 
      { 
        RuntimeStoppedEvent -= value;
      }
    }

    public event EventHandler<RunTimeStoppingEventArgs> RuntimeStopping
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add 
      { 
        RuntimeStoppingEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove 
      { 
        RuntimeStoppingEvent -= value;
      }
    }

    public event EventHandler<ActiveRuntimeChangedEventArgs> ActiveRuntimeChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add 
      { 
        ActiveRuntimeChangedEvent += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove 
      { 
        ActiveRuntimeChangedEvent -= value;
      }
    }

    /// <summary>
    /// Gets or Sets the current runtime.
    /// </summary>
    public RuntimeContext ActiveRuntime
    {
      get { return myActiveRuntime; }
      // ActiveRuntimeChanged is raised on every assignment, even when the same context is assigned
      // again; assigning null raises it with a null key.
      set 
      {
        myActiveRuntime = value;
        if (value != null)
        {
          ActiveRuntimeChangedEvent(this, new ActiveRuntimeChangedEventArgs(value.Key));
        }
        else
        {
          ActiveRuntimeChangedEvent(this, new ActiveRuntimeChangedEventArgs(null));
        }
      }
    }

    /// <summary>
    /// For example, passing any type other than TPE_DATA_MODEL_V5 logs and rethrows
    /// ArgumentOutOfRangeException before a context is built, so the table and the active runtime
    /// stay unchanged.
    /// </summary>
    public ContextKey Create(DataModelType toCreate)
    {
      try
      {
        throw new NotSupportedException();
      }
      catch (NotSupportedException nseEx)
      {
        Logger.Log(nseEx);
      }
      Logger.Instance().Trace("Creating a dummy runtime.");
      Logger.Instance().Trace("The requested runtime type is: " + toCreate.ToString() + ".");
      if (toCreate != DataModelType.TPE_DATA_MODEL_V5)
      {
        try
        {
          throw new ArgumentOutOfRangeException("toCreate",
                                                "The expected data model type was \"" +
                                                DataModelType.TPE_DATA_MODEL_V5.ToString() +
                                                "\" given \"" + toCreate.ToString() + "\".");
        }
        catch (
          ArgumentOutOfRangeException
            aoorEx)
        {
          Logger.Log(aoorEx);
          throw;
        }
      }
#pragma warning disable 168

      RuntimeContext rtContext = new RuntimeContext();

      rtContext.Key = ContextKey.GenerateKey();
      rtContext.DataModel = toCreate;

      // The context is added before RuntimeCreated is raised, so handlers can already fetch it
      // through GetRuntime or see its key in Enumerate.
      lock (myRuntimes)
      {
        myRuntimes.Add(rtContext.Key, rtContext);
      }

      rtContext.Status = RuntimeStatus.RUN_TIME_READY;

      RuntimeCreatedEvent(this, new RuntimeCreatedEventArgs(rtContext.Key));

      // Only a runtime created while none is active becomes active; later creations leave the
      // current active runtime in place.
      if (ActiveRuntime == null)
      {
        ActiveRuntime = rtContext; // Set just created as the active one if none exists.
      }
#pragma warning restore 168
      return rtContext.Key; ;
    }

    /// <summary>
    /// Runs the synchronous create on a new thread; the callback also runs on that thread, not the
    /// caller's. A data model type that cannot be created gives the callback a null key.
    /// </summary>
    public void Create(DataModelType toCreate, RuntimeCreateFinished callback)
    {
      ThreadStart createRuntime = delegate
                                {
                                  ContextKey retKey = null;
                                  try
                                  {
                                    retKey = Create(toCreate);
                                  }
                                  catch (ArgumentOutOfRangeException)
                                  {
                                    // Create has logged it.
                                  }
                                  callback(retKey);
                                };

      Thread createThread = new Thread(createRuntime);

      createThread.Start();
    }

    public RuntimeContext GetRuntime(ContextKey runtimeKey)
    {
      // The dictionary indexer throws KeyNotFoundException for an unknown key rather than
      // returning null; the async Stop relies on catching that.
      lock (myRuntimes)
      {
        return myRuntimes[runtimeKey];
      }
    }

    public IList<ContextKey> Enumerate()
    {
      List<ContextKey> ret;
      lock (myRuntimes)
      {
        // Keys are copied under the lock, so the caller can walk the list while other threads
        // create or stop runtimes; the read-only wrapper blocks edits to the copy.
        ret = new List<ContextKey>(myRuntimes.Keys);
      }

      return ret.AsReadOnly();
    }

    private bool CanStopRuntime(ContextKey runtimeKey)
    {     // Publish an event and see if the user is okay with stopping runtime.
      // The args are passed by ref so any subscriber can set Cancel; the stop goes ahead only if
      // Cancel is still false afterwards.
      RunTimeStoppingEventArgs e = new RunTimeStoppingEventArgs(runtimeKey);
      EventsHelper.PublishSyncCancelableEvent(RuntimeStoppingEvent, this, ref e);
      return !e.Cancel;
    }

    public void Stop(ContextKey runtimeKey)
    {
      try
      {
        throw new NotSupportedException();
      }
      catch (NotSupportedException nseEx)
      {
        Logger.Log(nseEx);
      }
      // A cancelled stop returns before any state changes, so the runtime stays in the table and
      // stays active. An unknown key gets past this check and only fails in GetRuntime.
      if (!CanStopRuntime(runtimeKey))
      {
        return;
      }

      RuntimeContext runtimeContext = GetRuntime(runtimeKey);

      // Status moves to STOPPING before removal and to NON_EXISTENT after it. Clearing the active
      // runtime raises ActiveRuntimeChanged with a null key before RuntimeStopped is raised.
      runtimeContext.Status = RuntimeStatus.RUN_TIME_STOPPING;

      lock (myRuntimes)
      {
        myRuntimes.Remove(runtimeKey);
      }

      if (runtimeContext == ActiveRuntime)
      {
        ActiveRuntime = null;
      }

      runtimeContext.Status = RuntimeStatus.RUN_TIME_NON_EXISTENT;

      RuntimeStoppedEvent(this, new RuntimeStoppedEventArgs(runtimeKey));
    }

    public void Stop(ContextKey runtimeKey, RuntimeStopFinished callback)
    {
      // The callback runs on the new thread and gets the key even when it was unknown. Only
      // KeyNotFoundException is caught, so any other exception ends that thread without a
      // callback.
      ThreadStart stopRuntime = delegate
                                {
                                  //Stop ourself.
                                  try
                                  {
                                    Stop(runtimeKey);
                                  }
                                  catch (KeyNotFoundException knfEx)
                                  {
                                    Logger.Log(knfEx);
                                  }
                                  callback(runtimeKey);
                                };

      Thread stopThread = new Thread(stopRuntime);

      stopThread.Start();
    }
  }
}
