using System;
using System.Runtime.InteropServices;

namespace IOSystem
{
  /// <summary>
  /// A named counting semaphore that other processes can open by the same name (a POSIX named
  /// semaphore); the waiter can be told to stop waiting from its own process. Its creator holds
  /// its file (/dev/shm/sem.NAME) locked for its lifetime, a lock the system drops when the
  /// process ends however it ends: a semaphore nobody holds locked is left from an ended
  /// creator, counts as absent, and the next creator takes its name over.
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
    /// Flag of open: read only, and not handed on to started programs (Linux values).
    /// </summary>
    private const int O_RDONLY_CLOEXEC = 0x80000;

    /// <summary>
    /// Operations of flock: shared lock, exclusive lock, and fail instead of waiting.
    /// </summary>
    private const int LOCK_SH = 1, LOCK_EX = 2, LOCK_NB = 4;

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

    /// <summary>
    /// Opens a file, giving its descriptor or -1.
    /// </summary>
    [DllImport("libc", EntryPoint = "open", SetLastError = true)]
    private static extern int FileOpen(string Path, int Flags);

    /// <summary>
    /// Locks or unlocks an open file; the lock goes with the last descriptor of that open.
    /// </summary>
    [DllImport("libc", EntryPoint = "flock", SetLastError = true)]
    private static extern int FileLock(int Descriptor, int Operation);

    /// <summary>
    /// Closes a file descriptor.
    /// </summary>
    [DllImport("libc", EntryPoint = "close", SetLastError = true)]
    private static extern int FileClose(int Descriptor);

    #endregion

    #region File lock

    /// <summary>
    /// Locks a file for as long as the given descriptor stays open (Unlock closes it). Only a
    /// look of IsLocked can hold it at that moment, so the lock is waited for.
    /// </summary>
    /// <param name="Path">The file of the object just created.</param>
    /// <returns>The descriptor holding the lock.</returns>
    internal static int Lock(string Path)
    {
      int Descriptor = FileOpen(Path, O_RDONLY_CLOEXEC);
      FileLock(Descriptor, LOCK_EX);
      return Descriptor;
    }

    /// <summary>
    /// Tells whether a living process holds the file locked.
    /// </summary>
    /// <param name="Path">The file of the object.</param>
    /// <returns>False when the file is missing or nobody holds it locked.</returns>
    internal static bool IsLocked(string Path)
    {
      int Descriptor = FileOpen(Path, O_RDONLY_CLOEXEC);
      if (Descriptor < 0) return false;
      bool Locked = FileLock(Descriptor, LOCK_SH | LOCK_NB) != 0;
      FileClose(Descriptor);
      return Locked;
    }

    /// <summary>
    /// Drops a lock taken by Lock.
    /// </summary>
    /// <param name="Descriptor">The descriptor Lock gave.</param>
    internal static void Unlock(int Descriptor)
    {
      FileClose(Descriptor);
    }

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
    /// The descriptor holding the creator's lock on the semaphore's file.
    /// </summary>
    private int MyLock;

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
    /// Gives the file that holds a semaphore of this host name.
    /// </summary>
    /// <param name="HostName">The host name ("/X").</param>
    /// <returns>The file path.</returns>
    private static string FilePath(string HostName)
    {
      return "/dev/shm/sem." + HostName.Substring(1);
    }

    /// <summary>
    /// Tells whether a semaphore of this name exists (in any process) and its creator lives.
    /// </summary>
    /// <param name="Name">The object name.</param>
    /// <returns>True when it exists.</returns>
    public static bool Exists(string Name)
    {
      return IsLocked(FilePath(HostName(Name)));
    }

    /// <summary>
    /// Creates the named semaphore, or opens it when another process has created it already; one
    /// left by an ended creator is removed and created anew.
    /// </summary>
    /// <param name="Name">The object name.</param>
    /// <param name="InitialCount">The count of a new semaphore.</param>
    /// <param name="MaximumCount">The highest count Reset raises to.</param>
    /// <returns>True on success.</returns>
    public bool Create(string Name, int InitialCount, int MaximumCount)
    {
      MyName = HostName(Name);
      MyMaximumCount = MaximumCount;
      if (!IsLocked(FilePath(MyName))) SemUnlink(MyName);
      MyHandle = SemOpen(MyName, O_CREAT | O_EXCL, UserReadWrite, (uint)InitialCount);
      MyCreator = MyHandle != IntPtr.Zero;
      if (MyCreator) MyLock = Lock(FilePath(MyName));
      else MyHandle = SemOpen(MyName, 0);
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
    /// Closes the semaphore; its creator also removes the name, then drops its lock.
    /// </summary>
    public void Release()
    {
      if (MyHandle == IntPtr.Zero) return;
      SemClose(MyHandle);
      MyHandle = IntPtr.Zero;
      if (!MyCreator) return;
      SemUnlink(MyName);
      Unlock(MyLock);
    }
  }
}
