/*
 * Tests the named shared memory and semaphores that connect a running program with a client
 * process. The first test builds the channel by hand, runs the client executable under mono and
 * reads back what the client wrote. The others check empty reads and capacity, the exit signal
 * that ends a wait, and taking over a channel left by a killed program. Names are built from the
 * process id, and each test releases its objects in finally so the names are free again
 * afterwards.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using IOSystem;
using Xunit;

namespace FileShredder.Tests
{
  public class SharedMemoryTests
  {
    // A channel name of its own, so a running FileShredder or another test run is not disturbed.
    private static readonly string Name = "ShmTest" + Process.GetCurrentProcess().Id;

    [Fact]
    public void NoticeFromClientProcessIsReadInThreadOrder()
    {
      // The channel as TDSharedMemoryThread.Install builds it.
      var Folder = new IOSharedMemory();
      var File = new IOSharedMemory();
      var Main = new IOSemaphore();
      var Client = new IOSemaphore();
      try
      {
        // Nothing may exist under these names before the test creates them.
        Assert.False(IOSharedMemory.Exists("Local\\" + Name + "Folder"));
        Assert.False(IOSemaphore.Exists("Local\\" + Name + "Client"));
        Assert.True(Folder.Create(true, "Local\\" + Name + "Folder", 65535));
        Assert.True(File.Create(true, "Local\\" + Name + "File", 65535));
        // Main starts at 0, so WaitMultiple blocks until the client signals it; Client starts at
        // 1, the single slot that the second notice below relies on being given back.
        Assert.True(Main.Create("Local\\" + Name + "Main", 0, 1));
        Assert.True(Client.Create("Local\\" + Name + "Client", 1, 1));
        // The client prints this folder text, which is checked as its output below.
        Assert.True(Folder.SetString("/tmp/shred folder"));
        // Another process sees them: that is what refuses a second start on the channel.
        Assert.True(IOSharedMemory.Exists("Local\\" + Name + "Folder"));
        Assert.True(IOSemaphore.Exists("Local\\" + Name + "Client"));

        // The quoted name holds a space and is expected to arrive as one value without the quotes;
        // the boolean is read first, then the names in the order given.
        Assert.Equal("/tmp/shred folder\n", RunClient("SharedMemory=" + Name + " Working=true new.txt \"old name.txt\" /tmp/x/new.txt"));
        Assert.Equal(IOSemaphoreWait.Notify, Main.WaitMultiple());
        Assert.True(File.GetBoolean(false));
        Assert.Equal("new.txt", File.GetString(null));
        Assert.Equal("old name.txt", File.GetString(null));
        Assert.Equal("/tmp/x/new.txt", File.GetString(null));
        // Rewinds the read position so the next notice is read from its start.
        File.ResetIndex();
        Client.Reset(1);

        // The slot was given back: a second notice goes through, read from the start again.
        RunClient("SharedMemory=" + Name + " a b c");
        Assert.Equal(IOSemaphoreWait.Notify, Main.WaitMultiple());
        // The second notice has no Working key, yet false comes back in spite of the default true,
        // so the client wrote a false value.
        Assert.False(File.GetBoolean(true));
        Assert.Equal("a", File.GetString(null));
      }
      finally
      {
        Folder.Release();
        File.Release();
        Main.Release();
        Client.Release();
      }
      // After Release no object is left under any of the four names.
      Assert.False(IOSharedMemory.Exists("Local\\" + Name + "Folder"));
      Assert.False(IOSharedMemory.Exists("Local\\" + Name + "File"));
      Assert.False(IOSemaphore.Exists("Local\\" + Name + "Main"));
      Assert.False(IOSemaphore.Exists("Local\\" + Name + "Client"));
    }

    [Fact]
    public void MissingValuesReadAsDefault()
    {
      var Memory = new IOSharedMemory();
      try
      {
        Assert.True(Memory.Create(true, "Local\\" + Name + "Memory", 64));
        // Nothing written yet, so the null default comes back.
        Assert.Null(Memory.GetString(null));
        Assert.True(Memory.SetString("a longer first value"));
        Assert.True(Memory.SetString("second"));
        // After the two values above, a 64-character string is refused by memory created with 64.
        Assert.False(Memory.SetString(new string('x', 64)));
        Memory.ResetIndex();
        // A shorter notice hides what an earlier, longer one left behind.
        Assert.True(Memory.SetString("short"));
        Memory.ResetIndex();
        Assert.True(Memory.GetBoolean(true));
        Assert.Equal("short", Memory.GetString(null));
        // The earlier, longer values lie after "short" in memory, but none of them is read: the
        // default comes back.
        Assert.Equal("none", Memory.GetString("none"));
      }
      finally
      {
        Memory.Release();
      }
    }

    [Fact]
    public void WaitMultipleReturnsCodeExitAfterExitSet()
    {
      var Semaphore = new IOSemaphore();
      try
      {
        Assert.True(Semaphore.Create("Local\\" + Name + "Exit", 0, 1));
        // The semaphore starts at 0, so WaitMultiple blocks until the thread sets the exit after
        // 300 ms.
        new Thread(() => { Thread.Sleep(300); Semaphore.ExitSet(); }).Start();
        Assert.Equal(IOSemaphoreWait.CodeExit, Semaphore.WaitMultiple());
        Semaphore.ExitReset();
        // With the exit cleared and the count reset to 1, the next wait returns Notify.
        Semaphore.Reset(1);
        Assert.Equal(IOSemaphoreWait.Notify, Semaphore.WaitMultiple());
      }
      finally
      {
        Semaphore.Release();
      }
    }

    [Fact]
    public void ChannelOfAKilledProgramIsTakenOver()
    {
      // The program itself serves the channel, then is killed without its exit.
      string Folder = WindowHelper.NewFolder("ShmKilled");
      // The program gets its own settings folder through XDG_CONFIG_HOME and is started with the
      // test's channel name.
      var Info = new ProcessStartInfo("mono", "\"" + Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FileShredder.exe") + "\" \"" + Folder + "\" ShowSetting=false Show=false SharedMemory=" + Name) { UseShellExecute = false };
      Info.EnvironmentVariables["XDG_CONFIG_HOME"] = Folder;
      using (Process Program = Process.Start(Info))
      {
        // Waits up to 30 seconds for the program to create the channel.
        WindowHelper.Pump(() => IOSharedMemory.Exists("Local\\" + Name + "Folder"), 30000);
        Program.Kill();
        Program.WaitForExit();
      }
      Directory.Delete(Folder, true);
      // With the process killed, no named object is left under these names.
      Assert.False(IOSharedMemory.Exists("Local\\" + Name + "Folder"));
      Assert.False(IOSemaphore.Exists("Local\\" + Name + "Client"));
      // The channel thread is made on a thread with a Windows Forms synchronization context, as in
      // the window.
      ThreadTests.MakeUiThread();
      var Channel = new TDFileShredder.TDSharedMemoryThread();
      Assert.True(Channel.Install("/tmp", Name));
      Channel.Run(null);
      // Stopped, the thread has released the channel and installs it again.
      Channel.ExitStopWait();
      Assert.True(Channel.Install("/tmp", Name));
      Channel.Run(null);
      Channel.ExitClose();
    }

    // The test assembly is run from a shadow copy: the exe is beside the original.
    private static string RunClient(string Arguments)
    {
      string Exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "FileShredderClient.exe");
      var Info = new ProcessStartInfo("mono", "\"" + Exe + "\" " + Arguments) { UseShellExecute = false, RedirectStandardOutput = true };
      Process Client = Process.Start(Info);
      // All output is read before WaitForExit, so a full output pipe cannot block the client while
      // the test waits for it.
      string Output = Client.StandardOutput.ReadToEnd();
      // The client must end within 30 seconds and with exit code 0.
      Assert.True(Client.WaitForExit(30000));
      Assert.Equal(0, Client.ExitCode);
      return Output;
    }
  }
}
