/*
 * Tests TDThread through a small subclass whose work is a delegate, and TDWatcherThread on a temp
 * folder. Update and result events are expected on the creating thread when it has a Windows Forms
 * synchronization context, and on the worker otherwise. Close must stop the work, wait for it to
 * end and drop events already posted. Events posted to the UI thread arrive only while messages
 * are pumped, which is why Pump runs Application.DoEvents in a loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IOSystem;
using TDDrawUser;
using Xunit;

namespace FileShredder.Tests
{
  public class ThreadTests
  {
    class WorkThread : TDThread
    {
      public Action<WorkThread> Work;
      /// <summary>
      /// Makes the protected Update callable from the work delegate; each call is expected to raise
      /// UpdateEvent.
      /// </summary>
      public void Report(object Object) { Update(Object); }
      protected override void OnThreadWork() { Work(this); }
    }

    // Pumps the UI thread's messages until Done or the timeout; returns Done.
    static bool Pump(Func<bool> Done, int Milliseconds)
    {
      Stopwatch Watch = Stopwatch.StartNew();
      // Sleeping 5 ms between passes keeps the loop from spinning; the final Done may still be
      // false, and the caller asserts it.
      while (!Done() && Watch.ElapsedMilliseconds < Milliseconds) { Application.DoEvents(); Thread.Sleep(5); }
      return Done();
    }

    // As in the window: a control exists before the threads are made, which installs the context.
    internal static int MakeUiThread()
    {
      // Creating a Windows Forms control installs a WindowsFormsSynchronizationContext on the
      // current thread; the id is returned so handlers can check which thread they run on.
      new Control().Dispose();
      Assert.IsType<WindowsFormsSynchronizationContext>(SynchronizationContext.Current);
      return Thread.CurrentThread.ManagedThreadId;
    }

    [Fact]
    public void EventsArriveOnCreatingThreadAndResultHandlerRunsNextItem()
    {
      int Ui = MakeUiThread();
      var Log = new List<string>();
      var T = new WorkThread();
      T.Work = Self =>
      {
        Assert.True(Thread.CurrentThread.IsBackground);
        // ThreadObject is the value passed to Run, 1 and then 2.
        Self.Report("update " + Self.ThreadObject);
      };
      T.UpdateEvent += (Sender, Object) => Log.Add(Object + " ui " + (Thread.CurrentThread.ManagedThreadId == Ui));
      T.ResultEvent += (Sender, Object) =>
      {
        Log.Add("result " + Object + " ui " + (Thread.CurrentThread.ManagedThreadId == Ui) + " run " + Sender.StateRun);
        // The result handler starts the next run, which needs StateRun already false there, as the
        // log shows; the chain stops after 2, giving four log lines.
        if ((int)Object < 2) T.Run((int)Object + 1);
      };
      T.Run(1);
      Assert.True(Pump(() => Log.Count == 4, 5000));
      Assert.Equal(new[] { "update 1 ui True", "result 1 ui True run False", "update 2 ui True", "result 2 ui True run False" }, Log);
    }

    [Fact]
    public void WithoutContextEventsAreRaisedOnTheWorker()
    {
      WorkThread T = null;
      // A thread with no synchronization context creates the worker, so its events cannot be
      // posted back.
      var Creator = new Thread(() => { SynchronizationContext.SetSynchronizationContext(null); T = new WorkThread(); });
      Creator.Start();
      Creator.Join();
      int Worker = 0, Raised = -1;
      var Done = new ManualResetEvent(false);
      T.Work = Self => Worker = Thread.CurrentThread.ManagedThreadId;
      T.ResultEvent += (Sender, Object) => { Raised = Thread.CurrentThread.ManagedThreadId; Done.Set(); };
      T.Run(null);
      Assert.True(Done.WaitOne(5000));
      Assert.Equal(Worker, Raised);
    }

    [Fact]
    public void CloseStopsWaitsAndDropsPostedEvents()
    {
      MakeUiThread();
      int Events = 0;
      bool Ended = false;
      var Posted = new ManualResetEvent(false);
      var T = new WorkThread();
      T.Work = Self =>
      {
        Self.Report("posted");
        Posted.Set();
        while (Self.StateRun) Thread.Sleep(5);
        Thread.Sleep(100);
        Ended = true;
      };
      T.UpdateEvent += (Sender, Object) => Events++;
      T.ResultEvent += (Sender, Object) => Events++;
      T.Run(null);
      Assert.True(T.StateRun);
      Assert.True(Posted.WaitOne(5000));
      T.Close();
      Assert.True(Ended);
      Assert.False(T.StateRun);
      // The update was posted before Close; pumping for 300 ms brings neither it nor a result
      // event.
      Pump(() => Events > 0, 300);
      Assert.Equal(0, Events);

      // A watcher waiting out a long interval ends at once.
      var W = new TDWatcherThread(false, false, TDWatcherType.DirectoryScan, IOSystemChangeFlags.FileName, 60000);
      W.Run(Path.GetTempPath());
      Thread.Sleep(50);
      Stopwatch Watch = Stopwatch.StartNew();
      W.ExitClose();
      Assert.True(Watch.ElapsedMilliseconds < 1000);
    }

    [Fact]
    public void WatcherReportsEachChangeOnceAndIsQuietOtherwise()
    {
      MakeUiThread();
      string Dir = Path.Combine(Path.GetTempPath(), "ThreadTests" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Dir);
      string File1 = Path.Combine(Dir, "a.txt");
      var W = new TDWatcherThread(false, false, TDWatcherType.DirectoryScan,
        IOSystemChangeFlags.FileName | IOSystemChangeFlags.FileSize | IOSystemChangeFlags.FileTime | IOSystemChangeFlags.FileAttributes, 50);
      int Events = 0;
      W.UpdateEvent += (Sender, Object) => { Assert.Equal(Dir, ((TDWatcherThread)Sender).DirectoryPath); Events++; };
      try
      {
        W.Run(Dir);
        // Each change must bring exactly one event: wait up to 3 seconds for it, then pump 250 ms
        // more to catch any extra one.
        Action<Action> Expect = Change =>
        {
          int Before = Events;
          Change();
          Assert.True(Pump(() => Events > Before, 3000));
          Pump(() => false, 250);
          Assert.Equal(Before + 1, Events);
        };
        // Before any change, the watcher raises nothing.
        Pump(() => false, 250);
        Assert.Equal(0, Events);
        Expect(() => File.WriteAllText(File1, "new"));
        Expect(() => File.AppendAllText(File1, " and longer"));
        Expect(() => File.SetLastWriteTimeUtc(File1, new DateTime(2001, 1, 1)));
        Expect(() => File.SetAttributes(File1, FileAttributes.ReadOnly));
        Expect(() => File.Delete(File1));
      }
      finally
      {
        // The watcher is closed before its folder is deleted.
        W.Close();
        Directory.Delete(Dir, true);
      }
    }
  }
}
