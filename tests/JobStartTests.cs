/*
 * These tests run the program's start jobs through TDFileShredderWindow's private static methods
 * and the settings window's private fields, all reached by reflection. Run shows a modal window
 * and answers it: inside the program's own window it runs a Step from that window's message loop,
 * and it reads and closes every message or help dialog, returning their texts in the order they
 * appeared. Part reads fields of the one settings window held in a static field. The constructor
 * clears that field so each test makes its own window. Dispose resets the global flags and the
 * languages back to "en" so that no test leaks state into the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using TDFileShredder;
using Xunit;
using TDFileShredder.Properties;

namespace FileShredder.Tests
{
  /// <summary>
  /// The start's jobs, through the program's own code.
  /// </summary>
  public class JobStartTests : IDisposable
  {
    /// <summary>
    /// L and S are the main window's and the settings window's text tables; the assertions compare
    /// shown texts with their entries.
    /// </summary>
    static string[] L = TDFileShredderLanguage.FileShredderWindowText, S = TDFileShredderLanguage.FileShredderSettingWindowText;
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// Part reads through this static field, so it works only while a settings window is open.
    /// </summary>
    static FieldInfo Single = typeof(TDFileShredderSettingWindow).GetField("MySettingWindow", Any);

    // One settings window per program: each test makes its own.
    public JobStartTests() { Single.SetValue(null, null); TDFileShredderLanguage.HasInstall = true; }

    public void Dispose()
    {
      // The chained assignment sets all three flags to false.
      TDFileShredderLanguage.HasInstall = TDGlobalSetting.ShowWindow = TDGlobalSetting.UseRestart = false;
      TDDrawControlLanguage.TwoLetterISOLanguageName = TDFileShredderLanguage.TwoLetterISOLanguageName = TDFileThumbnailLanguage.TwoLetterISOLanguageName = "en";
    }

    // Step answers the program's window from the message loop (Mono fires no timer inside its Tick);
    // a message (its text) or help (its topic) is read and closed.
    static List<string> Run(Action Show, Action Step = null)
    {
      List<string> Shown = new List<string>();
      Exception Failure = null;
      ModalHelper.Run(Show, Dialog =>
      {
        // BeginInvoke queues Step until the program's window runs its own loop. A failure closes
        // that window so Show can return, and the failure is kept to rethrow afterwards.
        if (Dialog is TDWindowUser) Dialog.BeginInvoke((Action)delegate { try { Step(); } catch (Exception E) { Failure = E; Dialog.Close(); } });
        else { Shown.Add(ModalHelper.All(Dialog).OfType<TextBox>().Select(T => T.Text).FirstOrDefault() ?? ModalHelper.Texts(Dialog)[1]); Dialog.Close(); }
      });
      // Rethrowing through ExceptionDispatchInfo keeps the stack trace of the Step that failed.
      if (Failure != null) ExceptionDispatchInfo.Capture(Failure).Throw();
      return Shown;
    }

    static T Field<T>(object Owner, string Name) { return (T)Owner.GetType().GetField(Name, Any).GetValue(Owner); }

    /// <summary>
    /// Invoking with a null target works only for static methods of the window.
    /// </summary>
    static object Call(string Name, params object[] Arguments) { return typeof(TDFileShredderWindow).GetMethod(Name, Any).Invoke(null, Arguments); }

    static T Part<T>(string Name) { return Field<T>(Single.GetValue(null), Name); }

    /// <summary>
    /// Clicks each named private rectangle in turn; for example "MyQuestionRect" then "MyCloseRect"
    /// opens help and then closes the window.
    /// </summary>
    static void ClickFrame(TDMainFrameControl Frame, params string[] Rects) { foreach (string Rect in Rects) WindowHelper.Click(Frame, Field<Rectangle>(Frame, Rect)); }

    static void Apply() { WindowHelper.Click(Part<Control>("MyMainControl"), Part<TDMainToolItem>("MyToolApply").Bounds); }

    static TDRowItem Select(string Folder)
    {
      TDColumnControl Column = Part<TDColumnControl>("MyColumn");
      // Hits the top 4 pixels of the row tagged with the folder, at x 5; with a header of 20 and
      // rows of 18, the third row (index 2) is hit at y 56.
      WindowHelper.Click(Column, new Rectangle(5, Column.ColumnHeight + Column.ToList().FindIndex(R => (string)R.Tag == Folder) * Column.RowHeight, 0, 4));
      return Column.RowSelectItem;
    }

    /// <summary>
    /// Icons are compared by their saved bytes.
    /// </summary>
    static byte[] Bytes(Icon Icon) { MemoryStream Stream = new MemoryStream(); Icon.Save(Stream); return Stream.ToArray(); }

    [Fact]
    public void SettingsWindowHelpCloseMissingDeleteAccept()
    {
      using (WindowHelper Helper = new WindowHelper())
      {
        // There are six folders, and only the first five are created, so "missing" is listed
        // without existing on disk.
        string[] F = new[] { "keep", "full", "empty", "locked", "desk", "missing" }.Select(N => Helper.Folder + "/" + N).ToArray();
        foreach (string Folder in F.Take(5)) Directory.CreateDirectory(Folder);
        File.WriteAllText(F[1] + "/a", "a");
        // The desktop entry in user-dirs.dirs points at "desk", so that is where the desktop link
        // is written.
        File.WriteAllText(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") + "/user-dirs.dirs", "XDG_DESKTOP_DIR=\"" + F[4] + "\"");
        TDSetting.GetModuleAlways("FileShredderSetting").SetString("ShredderFolder", string.Join("|", F.Take(4)) + "|" + F[5]);
        object Started = null;
        // With an empty command line the settings open; the Step opens help and then closes, so
        // help is the only dialog and ShowSetting returns false.
        Assert.Contains(S[TDFileShredderLanguage.FileShredderSettingWindowCheckedHardDisk], Run(() => Started = Call("ShowSetting", new TDCommandLine(new string[0])), () => ClickFrame(Part<TDMainFrameControl>("MyMainControl"), "MyQuestionRect", "MyCloseRect")).Single());
        Assert.Equal(false, Started);
        bool Accepted = false;
        // An immutable folder cannot be deleted; the finally block clears the flag even if the
        // test fails, so the temp folders can still be removed.
        Process.Start("chattr", "+i " + F[3]).WaitForExit();
        try
        {
          // The messages come in this order: the first Apply reports the missing folder, then the
          // deletes of locked and full refuse, while empty is deleted without a message.
          Assert.Equal(new[] { S[TDFileShredderLanguage.FileShredderSettingWindowMessageFolderNoExists], S[TDFileShredderLanguage.FileShredderSettingWindowMessageFolderNoRemove], S[TDFileShredderLanguage.FileShredderSettingWindowMessageFolderNoEmpty] }, Run(() => Accepted = TDFileShredderSettingWindow.ShowDialog(), () =>
          {
            Assert.Equal(0xFFFF0000, Select(F[5]).ItemList[0].TextColor);
            Apply();
            Part<Button>("MyRemoveButton").PerformClick();
            // After Remove no row is selected, so Delete stays off until Select picks a row.
            Assert.False(Part<Button>("MyDeleteButton").Enabled);
            foreach (string Folder in F.Skip(1).Take(3).Reverse()) { Select(Folder); Part<Button>("MyDeleteButton").PerformClick(); }
            foreach (string Name in new[] { "MyStatusWorkingChecked", "MyShowWindowChecked", "MyHardDiskFolderChecked", "MyDesktopLinkChecked" })
              Part<CheckBox>(Name).Checked ^= true;
            Apply();
          }));
        }
        finally
        {
          Process.Start("chattr", "-i " + F[3]).WaitForExit();
        }
        Assert.True(Accepted);
        Assert.False(Directory.Exists(F[2]));
        // Saving, then forgetting the cached modules, makes GetModule read the values back from
        // storage.
        TDSetting.SaveModule();
        TDSetting.ForgetModules();
        TDSetting Setting = TDSetting.GetModule("FileShredderSetting");
        // The expected string is the stored folder list followed by six setting values, each after
        // a space.
        Assert.Equal(F[1] + "|" + F[0] + "|" + F[3] + " True False True False True True", Setting.GetString("ShredderFolder", null) + string.Concat(new[]
          { "StatusWorking", "ShowWindow", "ShowSettingWindow", "AutoRun", "HardDiskFolders", "DesktopLink" }.Select(K => " " + Setting.GetString(K, null))));
        // ASCII-decoding UTF-16 text leaves a NUL after each character, so this finds the quoted
        // word Move in the link's arguments.
        Assert.Contains("\"\0M\0o\0v\0e\0\"", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(F[4] + "/Shredder.lnk")));
      }
    }

    [Fact]
    public void InsertAddsTheFolderChosenInTheFolderDialog()
    {
      using (WindowHelper Helper = new WindowHelper())
      {
        TDFileShredderSettingWindow Window = new TDFileShredderSettingWindow();
        // The private start folder makes the folder dialog open on the helper's folder, so
        // pressing OK chooses it.
        typeof(TDFileShredderSettingWindow).GetField("MyFolderPath", Any).SetValue(Window, Helper.Folder);
        ModalHelper.Run(() => Window.GetType().GetMethod("InsertButton_ButtonClick", Any).Invoke(Window, null), Dialog => ModalHelper.Press(Dialog, "OK"));
        Assert.Equal(Helper.Folder, Field<TDColumnControl>(Window, "MyColumn").Single().Tag);
        Assert.True(Field<TDMainToolItem>(Window, "MyToolApply").Enabled);
      }
    }

    [Fact]
    public void TrayIconPerChannelSettingsItemAndHelpButton()
    {
      // Runs once on the default channel name and once on a unique one.
      foreach (string Channel in new[] { "FileShredder", "JobStart" + Guid.NewGuid().ToString("N") })
        using (WindowHelper Helper = new WindowHelper())
        {
          bool Default = Channel == "FileShredder";
          TDSetting.GetModuleAlways("FileShredderSetting").SetString("ShredderFolder", Helper.Folder);
          Assert.True(Helper.Install("Show=false", "SharedMemory=" + Channel));
          NotifyIcon Icon = Helper.Get<NotifyIcon>("MyTaskIcon");
          // The default channel shows the info icon and any other channel the protected icon.
          Assert.Equal(Bytes(Default ? Resources.IconTaskBarInfo : Resources.IconTaskBarProtected), Bytes(Icon.Icon));
          // Only the default channel's menu has the Setting item.
          Assert.Equal(Default ? new[] { L[TDFileShredderLanguage.FileShredderWindowTaskShowWindow], L[TDFileShredderLanguage.FileShredderWindowTaskSetting], L[TDFileShredderLanguage.FileShredderWindowTaskExit] } : new[] { L[TDFileShredderLanguage.FileShredderWindowTaskShowWindow], L[TDFileShredderLanguage.FileShredderWindowTaskExit] }, Icon.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(I => I.Text));
          if (!Default) continue;
          // Applying in the settings opened from the tray gives only the message that changes take
          // effect at the next start.
          Assert.Equal(new[] { L[TDFileShredderLanguage.FileShredderWindowMessageChangesNewStart] }, Run(() => Helper.Get<ToolStripMenuItem>("MyTaskMenuItemSetting").PerformClick(), Apply));
          string Help = Run(() => ClickFrame(Helper.Get<TDMainFrameControl>("MyMainControl"), "MyQuestionRect")).Single();
          // The help shown is the main window's: it names the Run button but not the settings
          // window's hard disk check box.
          Assert.True(Help.Contains(L[TDFileShredderLanguage.FileShredderWindowButtonRun]) && !Help.Contains(S[TDFileShredderLanguage.FileShredderSettingWindowCheckedHardDisk]));
        }
    }

    [Fact]
    public void MoveNumbersClashesAndReportsFailures()
    {
      // Made records whether the test created /Shredder, so that it removes the folder only in
      // that case.
      bool Made = !Directory.Exists("/Shredder");
      string Name = "JobStart" + Guid.NewGuid().ToString("N"), Source = WindowHelper.NewFolder(Name), T = "/Shredder/" + Name;
      string[] P = { Source + "/" + Name + ".txt", Source + "/gone", Source + "/" + Name };
      try
      {
        // T and "T (1)" already exist as folders, so the moved folder becomes "T (2)".
        foreach (string Folder in new[] { T + " (1)", T, P[2] }) Directory.CreateDirectory(Folder);
        // "T.txt" exists, so the moved file becomes "T (1).txt"; each file holds its own path,
        // which shows which file landed where.
        foreach (string File1 in new[] { T + ".txt", P[0], P[1] }) File.WriteAllText(File1, File1);
        object Command = new TDCommandLine(P);
        // The command line is built before the file is deleted, so one argument fails and gives
        // the single error message.
        File.Delete(P[1]);
        Assert.Equal(new[] { L[TDFileShredderLanguage.FileShredderWindowMessageErrorMoveFileOrFolder] }, Run(() => Call("MoveFile", Command)));
        Assert.Equal(P[0], File.ReadAllText(T + " (1).txt"));
        Assert.True(Directory.Exists(T + " (2)"));
        // Both paths that existed were moved, so the source folder is empty.
        Assert.Empty(Directory.GetFileSystemEntries(Source));
      }
      finally
      {
        foreach (FileSystemInfo Entry in new DirectoryInfo("/Shredder").GetFileSystemInfos(Name + "*")) Entry.Delete();
        if (Made) Directory.Delete("/Shredder");
        Directory.Delete(Source);
      }
    }

    [Fact]
    public void GermanWithoutLanguageFileGivesBuiltInWindowTexts()
    {
      string Old = TDMultiLanguage.FilePath;
      // Pointing FilePath at a path that does not exist leaves no language file to load.
      TDMultiLanguage.FilePath = Old + Guid.NewGuid();
      // Clearing HasInstall makes InstallLanguage run again.
      TDFileShredderLanguage.HasInstall = false;
      Call("InstallLanguage", new TDCommandLine(new[] { "MultiLanguage=de" }));
      TDMultiLanguage.FilePath = Old;
      // "Einstellungen" is the settings window's built-in German title.
      Assert.Equal("Einstellungen", new TDFileShredderSettingWindow().WindowUser.Text);
    }

    [Fact]
    public void GlobalShowWindowImageOpensAboutRestartRemembersShowWindow()
    {
      using (WindowHelper Helper = new WindowHelper())
      {
        // ShowWindow is stored as false, so the last assertion shows that the restart wrote true.
        TDSetting.GetModuleAlways("FileShredderSetting").SetBoolean("ShowWindow", false);
        TDGlobalSetting.ShowWindow = TDGlobalSetting.UseRestart = true;
        TDMainFrameControl Frame = Helper.Get<TDMainFrameControl>("MyMainControl");
        // With Show=true, Install opens the window modally; its Step clicks the image, whose about
        // dialog shows the product name.
        Assert.Equal(new[] { Frame.InfoArgs.ProductName }, Run(() => Assert.True(Helper.Install(Helper.Folder, "Show=true")), () => ClickFrame(Frame, "MyImageRect")));
        // Run's Application.Run after Install returns at once: the exit inside the modal window is not lost.
        bool Lost = false;
        using (Timer Guard = new Timer { Interval = 5000 })
        {
          // If the loop does not end within 5 seconds, Lost is set and the loop is left, so the
          // test fails instead of hanging.
          Guard.Tick += delegate { Lost = true; Application.Exit(); };
          Guard.Start();
          Application.Run();
        }
        Assert.False(Lost);
        Assert.True(TDSetting.GetModule("FileShredderSetting").GetBoolean("ShowWindow", false));
        // Leaving through the restart also released the shredder thread.
        Assert.Null(Helper.Get<object>("MyShredderThread"));
      }
    }
  }
}
