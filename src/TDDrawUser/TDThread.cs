using System.Threading;

namespace TDDrawUser
{
  /// <summary>
  /// Runs one piece of work (OnThreadWork) at a time on a background thread and raises its
  /// events on the thread that created it, so that the handlers may touch controls.
  /// </summary>
  public class TDThread
  {
    #region Event
    /// <summary>
    /// Handler of the thread's events: the thread and the object the event carries.
    /// </summary>
    /// <param name="Sender">The thread that raised the event</param>
    /// <param name="Object">ThreadObject for ResultEvent, the object given to Update for UpdateEvent</param>
    public delegate void ResultHandle(TDThread Sender, object Object);

    /// <summary>
    /// Raised once the work has ended (StateRun is already false), with ThreadObject.
    /// </summary>
    public event ResultHandle ResultEvent;

    /// <summary>
    /// Raised for each Update call of the work.
    /// </summary>
    public event ResultHandle UpdateEvent;
    #endregion

    #region Property
    /// <summary>
    /// Gets or sets the object the work runs on (the object given to Run).
    /// </summary>
    public object ThreadObject { get; set; }

    /// <summary>
    /// Gets whether the work runs and has not been asked to stop; the work polls it to end. It
    /// turns false when ResultEvent is raised, so nobody starts the next work before the result of
    /// the last one is handled.
    /// </summary>
    public bool StateRun
    {
      get
      {
        return this.MyStateRun;
      }
      private set
      {
        this.MyStateRun = value;
      }
    }
    #endregion

    #region Field
    /// <summary>
    /// The context of the creating thread, the events are posted to it; null raises them directly.
    /// </summary>
    private SynchronizationContext MyContext;

    /// <summary>
    /// The worker of the last Run.
    /// </summary>
    private Thread MyThread;

    /// <summary>
    /// Whether the work runs and has not been asked to stop.
    /// </summary>
    private volatile bool MyStateRun;

    /// <summary>
    /// Set by Close: no event is raised any more.
    /// </summary>
    private volatile bool MyClosed;

    /// <summary>
    /// Set by Stop, so that a waiting work wakes up at once.
    /// </summary>
    private ManualResetEvent MyStopEvent = new ManualResetEvent(false);
    #endregion

    /// <summary>
    /// Creates the thread; its events will reach the handlers on the calling thread.
    /// </summary>
    public TDThread()
    {
      this.MyContext = SynchronizationContext.Current;
    }

    #region Method
    /// <summary>
    /// Starts the work on a background thread with the given object as ThreadObject.
    /// </summary>
    /// <param name="Object">The object the work runs on</param>
    public void Run(object Object)
    {
      ThreadObject = Object;
      StateRun = true;
      MyStopEvent.Reset();
      MyThread = new Thread(ThreadWork);
      MyThread.IsBackground = true;
      MyThread.Start();
    }

    /// <summary>
    /// The worker: runs the work, then raises ResultEvent.
    /// </summary>
    private void ThreadWork()
    {
      OnThreadWork();
      Raise(true, ThreadObject);
    }

    /// <summary>
    /// The work; it runs on the worker thread and ends when StateRun turns false.
    /// </summary>
    protected virtual void OnThreadWork() { }

    /// <summary>
    /// Reports progress of the work: raises UpdateEvent with the given object.
    /// </summary>
    /// <param name="Object">The object handed to the handlers</param>
    protected void Update(object Object)
    {
      Raise(false, Object);
    }

    /// <summary>
    /// Lets the work wait the given time, or less when it is asked to stop.
    /// </summary>
    /// <param name="Milliseconds">The time to wait</param>
    /// <returns>True when the work has been asked to stop</returns>
    protected bool WaitStop(int Milliseconds)
    {
      MyStopEvent.WaitOne(Milliseconds);
      return !StateRun;
    }

    /// <summary>
    /// Posts an event to the creating thread (the worker never waits for it), or raises it
    /// directly when that thread had no context.
    /// </summary>
    /// <param name="Result">True for ResultEvent, false for UpdateEvent</param>
    /// <param name="Object">The object handed to the handlers</param>
    private void Raise(bool Result, object Object)
    {
      if (MyContext == null)
      {
        Deliver(Result, Object);
      }
      else
      {
        MyContext.Post(State => Deliver(Result, Object), null);
      }
    }

    /// <summary>
    /// Calls the handlers of an event unless the thread was closed in the meantime; StateRun turns
    /// false just before the ResultEvent handlers.
    /// </summary>
    /// <param name="Result">True for ResultEvent, false for UpdateEvent</param>
    /// <param name="Object">The object handed to the handlers</param>
    private void Deliver(bool Result, object Object)
    {
      if (MyClosed) return;
      if (Result) StateRun = false;
      ResultHandle Handle = Result ? ResultEvent : UpdateEvent;
      if (Handle != null) Handle(this, Object);
    }

    /// <summary>
    /// Asks the work to end (StateRun turns false); returns at once.
    /// </summary>
    public void Stop()
    {
      StateRun = false;
      MyStopEvent.Set();
    }

    /// <summary>
    /// Asks the work to end and waits until the worker has ended.
    /// </summary>
    public void StopWait()
    {
      Stop();
      Thread Worker = MyThread;
      if (Worker != null) Worker.Join();
    }

    /// <summary>
    /// Stops the work, waits for it and raises no event any more, not even one already posted.
    /// </summary>
    public void Close()
    {
      MyClosed = true;
      StopWait();
    }

    /// <summary>
    /// Stops the work and waits for it, on leaving (the same as StopWait here).
    /// </summary>
    public void ExitStopWait()
    {
      StopWait();
    }

    /// <summary>
    /// Closes the thread on leaving (the same as Close here).
    /// </summary>
    public void ExitClose()
    {
      Close();
    }
    #endregion
  }
}
