using System;
using System.Runtime.InteropServices;

namespace IOSystem
{
  /// <summary>
  /// A named counting semaphore that other processes can open by the same name (a POSIX named
  /// semaphore); the waiter can be told to stop waiting from its own process.
  /// </summary>
  public class IOSemaphore
  {
    #region Native

    /// <summary>
    /// Flag of sem_open: create the semaphore if it does not exist (Linux value).
    /// </summary>
    private const int O_CREAT = 0x40;

    /// <summary>
    /// Flag of sem_open: fail if the semaphore already exists (Linux value).
    /// </summary>
    private const int O_EXCL = 0x80;

    /// <summary>
    /// Access of a new semaphore: read and write for the user (octal 0600).
    /// </summary>
    private const uint UserReadWrite = 0x180;

    /// <summary>
    /// The errno of a timed wait that ran out.
    /// </summary>
    private const int ETIMEDOUT = 110;

    /// <summary>
    /// The errno of a wait broken by a signal.
    /// </summary>
    private const int EINTR = 4;

    /// <summary>
    /// How long one wait lasts before the exit flag is looked at again, in milliseconds.
    /// </summary>
    private const int WaitStep = 100;

    /// <summary>
    /// The timespec of the C library (64-bit seconds and nanoseconds).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct TimeSpec
    {
      /// <summary>
      /// Seconds since the epoch.
      /// </summary>
      public long Seconds;

      /// <summary>
      /// Nanoseconds within the second.
      /// </summary>
      public long Nanoseconds;
    }

    /// <summary>
    /// Opens an existing named semaphore.
    /// </summary>
    [DllImport("libc", EntryPoint = "sem_open", SetLastError = true)]
    private static extern IntPtr SemOpen(string Name, int Flags);

    /// <summary>
    /// Creates a named semaphore (the variadic mode and value of sem_open).
    /// </summary>
    [DllImport("libc", EntryPoint = "sem_open", SetLastError = true)]
    private static extern IntPtr SemOpen(string Name, int Flags, uint Mode, uint Value);

    /// <summary>
    /// Raises the count by one.
    /// </summary>
    [DllImport("libc", EntryPoint = "sem_post", SetLastError = true)]
    private static extern int SemPost(IntPtr Handle);

    /// <summary>
    /// Takes the semaphore, or fails with ETIMEDOUT at the given absolute real time.
    /// </summary>
    [DllImport("libc", EntryPoint = "sem_timedwait", SetLastError = true)]
    private static extern int SemTimedWait(IntPtr Handle, ref TimeSpec Timeout);

    /// <summary>
    /// Reads the count.
    /// </summary>
    [DllImport("libc", EntryPoint = "sem_getvalue", SetLastError = true)]
    private static extern int SemGetValue(IntPtr Handle, out int Value);

    /// <summary>
    /// Closes this process's handle.
    /// </summary>
    [DllImport("libc", EntryPoint = "sem_close", SetLastError = true)]
    private static extern int SemClose(IntPtr Handle);

    /// <summary>
    /// Removes the name.
    /// </summary>
    [DllImport("libc", EntryPoint = "sem_unlink", SetLastError = true)]
    private static extern int SemUnlink(string Name);

    #endregion

    /// <summary>
    /// The semaphore handle, IntPtr.Zero while none is open.
    /// </summary>
    private IntPtr MyHandle;

    /// <summary>
    /// The host name of the semaphore.
    /// </summary>
    private string MyName;

    /// <summary>
    /// True when this object created the semaphore and so removes the name on Release.
    /// </summary>
    private bool MyCreator;

    /// <summary>
    /// The highest count Reset raises to.
    /// </summary>
    private int MyMaximumCount;

    /// <summary>
    /// Set by ExitSet: WaitMultiple returns CodeExit.
    /// </summary>
    private volatile bool MyExit;

    /// <summary>
    /// Maps a Windows-style name ("Local\X") to a POSIX semaphore name ("/X").
    /// </summary>
    /// <param name="Name">The object name.</param>
    /// <returns>The host name.</returns>
    private static string HostName(string Name)
    {
      if (Name.StartsWith("Local\\")) Name = Name.Substring(6);
      return "/" + Name.Replace('\\', '_').Replace('/', '_');
    }

    /// <summary>
    /// Tells whether a semaphore of this name exists (in any process).
    /// </summary>
    /// <param name="Name">The object name.</param>
    /// <returns>True when it exists.</returns>
    public static bool Exists(string Name)
    {
      IntPtr Handle = SemOpen(HostName(Name), 0);
      if (Handle == IntPtr.Zero) return false;
      SemClose(Handle);
      return true;
    }

    /// <summary>
    /// Creates the named semaphore, or opens it when another process has created it already.
    /// </summary>
    /// <param name="Name">The object name.</param>
    /// <param name="InitialCount">The count of a new semaphore.</param>
    /// <param name="MaximumCount">The highest count Reset raises to.</param>
    /// <returns>True on success.</returns>
    public bool Create(string Name, int InitialCount, int MaximumCount)
    {
      MyName = HostName(Name);
      MyMaximumCount = MaximumCount;
      MyHandle = SemOpen(MyName, O_CREAT | O_EXCL, UserReadWrite, (uint)InitialCount);
      MyCreator = MyHandle != IntPtr.Zero;
      if (!MyCreator) MyHandle = SemOpen(MyName, 0);
      return MyHandle != IntPtr.Zero;
    }

    /// <summary>
    /// Raises the count by one, waking one waiter (in any process).
    /// </summary>
    /// <returns>True on success.</returns>
    public bool Signal()
    {
      return SemPost(MyHandle) == 0;
    }

    /// <summary>
    /// Waits until the semaphore is taken or ExitSet is called.
    /// </summary>
    /// <returns>Notify when taken, CodeExit after ExitSet, Failed when the wait fails.</returns>
    public IOSemaphoreWait WaitMultiple()
    {
      while (!MyExit)
      {
        long Ticks = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks + WaitStep * TimeSpan.TicksPerMillisecond;
        TimeSpec Timeout = new TimeSpec { Seconds = Ticks / TimeSpan.TicksPerSecond, Nanoseconds = Ticks % TimeSpan.TicksPerSecond * 100 };
        if (SemTimedWait(MyHandle, ref Timeout) == 0) return IOSemaphoreWait.Notify;
        int Error = Marshal.GetLastWin32Error();
        if (Error != ETIMEDOUT && Error != EINTR) return IOSemaphoreWait.Failed;
      }
      return IOSemaphoreWait.CodeExit;
    }

    /// <summary>
    /// Raises the count back to the given value (never above the maximum). The count is read
    /// once: a waiter that takes a slot meanwhile must not be given another one.
    /// </summary>
    /// <param name="Count">The count wanted.</param>
    public void Reset(int Count)
    {
      int Value;
      if (SemGetValue(MyHandle, out Value) != 0) return;
      for (int i = Value; i < Math.Min(Count, MyMaximumCount); i++)
      {
        SemPost(MyHandle);
      }
    }

    /// <summary>
    /// Makes WaitMultiple return CodeExit.
    /// </summary>
    public void ExitSet()
    {
      MyExit = true;
    }

    /// <summary>
    /// Lets WaitMultiple wait again.
    /// </summary>
    public void ExitReset()
    {
      MyExit = false;
    }

    /// <summary>
    /// Closes the semaphore; its creator also removes the name.
    /// </summary>
    public void Release()
    {
      if (MyHandle == IntPtr.Zero) return;
      SemClose(MyHandle);
      MyHandle = IntPtr.Zero;
      if (MyCreator) SemUnlink(MyName);
    }
  }
}
