using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using IOSystem;
using TDDraw;
using TDDrawUser;
using TDFileShredder;
using Xunit;

namespace FileShredder.Tests
{
  /// <summary>
  /// The shared-memory channel, through the window's own code and the client stand-in.
  /// </summary>
  public class JobChannelTests
  {
    // A channel of its own per test, so stale objects never collide (it changes only the icons).
    private readonly string Name = "JobChannel" + Guid.NewGuid().ToString("N");

    [Fact]
    public void NoticeAddsOrUpdatesRowAndSecondStartIsRefused()
    {
      string Other = WindowHelper.NewFolder("JobChannelOther");
      try
      {
        using (WindowHelper Helper = new WindowHelper())
        {
          string Listed = Path.Combine(Helper.Folder, "a.txt"), Sent = Path.Combine(Other, "b.txt");
          File.WriteAllText(Listed, "a");
          File.WriteAllText(Sent, "b");
          Assert.True(Helper.Install(Helper.Folder, "Show=false", "SharedMemory=" + Name));
          var Rows = Helper.Get<Dictionary<string, TDFileShredderRowItem>>("MyFileDictionary");

          // A second start on the channel: Run ends at once, and a window's own Install is
          // refused with its error, leaving the first owner's channel whole.
          Assert.True(IOSharedMemory.Exists("Local\\" + Name + "Folder"));
          TDFileShredderWindow Second = new TDFileShredderWindow();
          bool Installed = true;
          List<string> Texts = null;
          ModalHelper.Run(() => Installed = Second.Install(new TDCommandLine(new[] { Other, "Show=false", "SharedMemory=" + Name })), Dialog =>
          {
            Texts = ModalHelper.Texts(Dialog);
            ModalHelper.Press(Dialog, TDDrawControlLanguage.MessageLineWindowText[TDDrawControlLanguage.MessageButtonOK]);
          });
          Assert.False(Installed);
          Assert.Contains(Helper.Get<string[]>("MyLanguage")[TDFileShredderLanguage.FileShredderWindowMessageErrorSharedMemory], Texts);

          // A listed row gets the old name and turns Working; the folder posted is the first one.
          Assert.Equal(Helper.Folder, RunClient("Working=true a.txt \"old a.txt\" \"" + Listed + "\"").TrimEnd('\n'));
          TDFileShredderRowItem Row = Rows[Listed];
          WindowHelper.Pump(() => Row.ItemList[(int)TDFileShredderItemIndex.FileSourceName].Text == "old a.txt");
          Assert.Equal(TDFileShredderStatus.FileWorking, Row.Status);

          // A file not listed becomes a new row, Exists without the flag, with its old name.
          RunClient("b.txt \"old b.txt\" \"" + Sent + "\"");
          WindowHelper.Pump(() => Rows.ContainsKey(Sent));
          Assert.Equal(TDFileShredderStatus.FileExists, Rows[Sent].Status);
          Assert.Equal("old b.txt", Rows[Sent].ItemList[(int)TDFileShredderItemIndex.FileSourceName].Text);
          Assert.Equal(2, Helper.Get<TDColumnControl>("MyColumn").RowCount);
        }
        // The exit closes the thread, which frees the channel for the next start.
        Assert.False(IOSharedMemory.Exists("Local\\" + Name + "Folder"));
        Assert.False(IOSemaphore.Exists("Local\\" + Name + "Client"));
      }
      finally
      {
        Directory.Delete(Other, true);
        CleanUp();
      }
    }

    [Fact]
    public void BrokenChannelShowsErrorAndEndsProgram()
    {
      try
      {
        using (WindowHelper Helper = new WindowHelper())
        {
          Assert.True(Helper.Install(Helper.Folder, "Show=false", "SharedMemory=" + Name));
          TDSharedMemoryThread Thread = Helper.Get<TDSharedMemoryThread>("MyMemoryThread");

          // The end state of a failed wait: the thread has stopped and released its objects.
          Thread.SemaphoreMain.ExitSet();
          WindowHelper.Pump(() => !Thread.StateRun && Thread.SemaphoreMain == null);
          Assert.False(IOSharedMemory.Exists("Local\\" + Name + "Folder"));

          // Its result false: the error is shown, then the window is released as the exit does.
          List<string> Texts = null;
          ModalHelper.Run(() => Helper.Call("MemoryThread_ResultEvent", Thread, false), Dialog =>
          {
            Texts = ModalHelper.Texts(Dialog);
            ModalHelper.Press(Dialog, TDDrawControlLanguage.MessageLineWindowText[TDDrawControlLanguage.MessageButtonOK]);
          });
          Assert.Contains(Helper.Get<string[]>("MyLanguage")[TDFileShredderLanguage.FileShredderWindowMessageProgramError], Texts);
          Assert.Null(Helper.Get<TDSharedMemoryThread>("MyMemoryThread"));
          Assert.False(Helper.Get<System.Windows.Forms.NotifyIcon>("MyTaskIcon").Visible);
        }
      }
      finally
      {
        CleanUp();
      }
    }

    // Sends one notice on this test's channel with the client stand-in; returns what it printed.
    // The test assembly is run from a shadow copy: the exe is beside the original.
    private string RunClient(string Arguments)
    {
      string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileShredderClient.exe");
      var Info = new ProcessStartInfo("mono", "\"" + Exe + "\" SharedMemory=" + Name + " " + Arguments) { UseShellExecute = false, RedirectStandardOutput = true };
      using (Process Client = Process.Start(Info))
      {
        string Output = Client.StandardOutput.ReadToEnd();
        Assert.True(Client.WaitForExit(30000));
        Assert.Equal(0, Client.ExitCode);
        return Output;
      }
    }

    // Removes whatever this test's channel left in /tmp and /dev/shm.
    private void CleanUp()
    {
      foreach (string Stale in Directory.GetFiles(Path.GetTempPath(), Name + "*").Concat(Directory.GetFiles("/dev/shm", "sem." + Name + "*")))
        File.Delete(Stale);
    }
  }
}
