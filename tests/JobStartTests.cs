using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using TDFileShredder;
using Xunit;
using Res = TDFileShredder.Properties.Resources;

namespace FileShredder.Tests
{
  /// <summary>
  /// The start's jobs: settings window, tray icon, Move, languages, caption help, global ShowWindow.
  /// </summary>
  public class JobStartTests : IDisposable
  {
    static string[] L = TDFileShredderLanguage.FileShredderWindowText, S = TDFileShredderLanguage.FileShredderSettingWindowText;
    static string OK = TDDrawControlLanguage.MessageLineWindowText[TDDrawControlLanguage.MessageButtonOK];
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    static FieldInfo Single = typeof(TDFileShredderSettingWindow).GetField("MySettingWindow", Any);
    static Exception Failure;

    // The settings window is one per program: each test gets a new one on its own settings.
    public JobStartTests() { Single.SetValue(null, null); TDFileShredderLanguage.HasInstall = true; }

    public void Dispose() { TDFileShredderLanguage.HasInstall = TDGlobalSetting.ShowWindow = TDGlobalSetting.UseRestart = false; }

    // Mono fires no timer inside its Tick, so a step that opens a dialog runs from the message loop.
    static void Later(Form Dialog, Action Step)
    {
      Dialog.BeginInvoke((Action)delegate { try { Step(); } catch (Exception E) { Failure = E; Dialog.Close(); } });
    }

    static void Run(Action Show, Action<Form> Answer)
    {
      Failure = null;
      ModalHelper.Run(Show, Answer);
      if (Failure != null) ExceptionDispatchInfo.Capture(Failure).Throw();
    }

    static T Field<T>(object Owner, string Name) { return (T)Owner.GetType().GetField(Name, Any).GetValue(Owner); }

    static T Part<T>(string Name) { return Field<T>(Single.GetValue(null), Name); }

    static void Click(Control Target, Rectangle Area)
    {
      MouseEventArgs Args = new MouseEventArgs(MouseButtons.Left, 1, Area.X + Area.Width / 2, Area.Y + Area.Height / 2, 0);
      foreach (string Name in new[] { "OnMouseDown", "OnMouseUp" }) typeof(Control).GetMethod(Name, Any).Invoke(Target, new object[] { Args });
    }

    static void ClickFrame(TDMainFrameControl Frame, string Rect) { Click(Frame, Field<Rectangle>(Frame, Rect)); }

    static void Apply() { Click(Part<TDMainFrameControl>("MyMainControl"), Part<TDMainToolItem>("MyToolApply").Bounds); }

    static TDRowItem Select(string Folder)
    {
      TDColumnControl Column = Part<TDColumnControl>("MyColumn");
      TDRowItem Row = Column.First(R => (string)R.Tag == Folder);
      Click(Column, new Rectangle(5, Column.ColumnHeight + Column.ToList().IndexOf(Row) * Column.RowHeight, 0, Column.RowHeight));
      return Row;
    }

    static void Answer(Form Dialog, List<string> Shown) { Shown.Add(ModalHelper.Texts(Dialog)[1]); ModalHelper.Press(Dialog, OK); }

    static string HelpText(Form Dialog) { string Text = ModalHelper.All(Dialog).OfType<TextBox>().Single().Text; Dialog.Close(); return Text; }

    static string Bytes(Icon Icon) { MemoryStream Stream = new MemoryStream(); Icon.Save(Stream); return Convert.ToBase64String(Stream.ToArray()); }

    [Fact]
    public void SettingsWindowRefusesMissingFolderDeletesEmptyOneAndSavesOptions()
    {
      using (WindowHelper Helper = new WindowHelper())
      {
        string[] F = new[] { "keep", "full", "empty", "locked", "desk", "missing" }.Select(N => Path.Combine(Helper.Folder, N)).ToArray();
        foreach (string Folder in F.Take(5)) Directory.CreateDirectory(Folder);
        File.WriteAllText(Path.Combine(F[1], "a"), "a");
        // The desktop is read from the fresh settings folder.
        File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "user-dirs.dirs"), "XDG_DESKTOP_DIR=\"" + F[4] + "\"");
        TDSetting.GetModuleAlways("FileShredderSetting").SetString("ShredderFolder", string.Join("|", F.Take(4)) + "|" + F[5]);
        List<string> Shown = new List<string>();
        bool Accepted = false;
        Process.Start("chattr", "+i " + F[3]).WaitForExit();
        try
        {
          Run(() => Accepted = TDFileShredderSettingWindow.ShowDialog(), Dialog =>
          {
            if (!(Dialog is TDWindowUser)) Answer(Dialog, Shown);
            else Later(Dialog, () =>
            {
              Assert.Equal(0xFFFF0000, Select(F[5]).ItemList[0].TextColor);
              Apply();
              Part<Button>("MyRemoveButton").PerformClick();
              foreach (string Folder in F.Skip(1).Take(3).Reverse()) { Select(Folder); Part<Button>("MyDeleteButton").PerformClick(); }
              foreach (string Name in new[] { "MyStatusWorkingChecked", "MyShowWindowChecked", "MyHardDiskFolderChecked", "MyDesktopLinkChecked" })
                Part<CheckBox>(Name).Checked ^= true;
              Apply();
            });
          });
        }
        finally
        {
          Process.Start("chattr", "-i " + F[3]).WaitForExit();
        }
        Assert.True(Accepted);
        Assert.Equal(new[] { S[12], S[18], S[19] }, Shown);
        Assert.False(Directory.Exists(F[2]));
        TDSetting.SaveModule();
        TDSetting.ForgetModules();
        TDSetting Setting = TDSetting.GetModule("FileShredderSetting");
        Assert.Equal(F[1] + "|" + F[0] + "|" + F[3], Setting.GetString("ShredderFolder", null));
        Assert.Equal("True False True False True True", string.Join(" ", new[] { "StatusWorking", "ShowWindow", "ShowSettingWindow", "AutoRun", "HardDiskFolders", "DesktopLink" }.Select(K => Setting.GetString(K, null))));
        Assert.Contains(BitConverter.ToString(Encoding.Unicode.GetBytes("\"Move\"")), BitConverter.ToString(File.ReadAllBytes(F[4] + "/Shredder.lnk")));
      }
    }

    [Fact]
    public void SettingsHelpShowsItsTopicAndClosingTheWindowEndsTheStart()
    {
      using (WindowHelper Helper = new WindowHelper())
      {
        string Help = null;
        object Started = null;
        Run(() => Started = Helper.Call("ShowSetting", new TDCommandLine(new string[0])), Dialog =>
        {
          TDMainFrameControl Frame = Dialog.Controls.OfType<TDMainFrameControl>().FirstOrDefault();
          if (Frame == null) Help = HelpText(Dialog);
          else Later(Dialog, () => { ClickFrame(Frame, "MyQuestionRect"); Click(Frame, Frame.CloseBounds); });
        });
        Assert.Equal(false, Started);
        Assert.Contains(S[9], Help);
      }
    }

    [Fact]
    public void TrayIconOfEachChannelAndSettingsItemWithRestartNoteAndHelpButtonOfTheStart()
    {
      foreach (string Channel in new[] { "SharedMemory=FileShredder", "SharedMemory=JobStart" + Guid.NewGuid().ToString("N") })
        using (WindowHelper Helper = new WindowHelper())
        {
          bool Default = Channel.EndsWith("=FileShredder");
          TDSetting.GetModuleAlways("FileShredderSetting").SetString("ShredderFolder", Helper.Folder);
          Assert.True(Helper.Install("Show=false", Channel));
          NotifyIcon Icon = Helper.Get<NotifyIcon>("MyTaskIcon");
          Assert.Equal(Bytes(Default ? Res.IconTaskBarInfo : Res.IconTaskBarProtected), Bytes(Icon.Icon));
          Assert.Equal(Default ? new[] { L[16], L[17], L[18] } : new[] { L[16], L[18] }, Icon.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(I => I.Text));
          if (!Default) continue;
          List<string> Shown = new List<string>();
          Run(() => Helper.Get<ToolStripMenuItem>("MyTaskMenuItemSetting").PerformClick(), Dialog =>
          {
            if (Dialog is TDWindowUser) Later(Dialog, Apply); else Answer(Dialog, Shown);
          });
          Assert.Equal(new[] { L[27] }, Shown);
          string Help = null;
          Run(() => ClickFrame(Helper.Get<TDMainFrameControl>("MyMainControl"), "MyQuestionRect"), Dialog => Help = HelpText(Dialog));
          Assert.Contains(L[3], Help);
          Assert.DoesNotContain(S[9], Help);
        }
    }

    [Fact]
    public void MoveTakesEachIntoTheRootShredderFolderNumberingClashesAndReportsFailures()
    {
      bool Made = !Directory.Exists("/Shredder");
      string Name = "JobStart" + Guid.NewGuid().ToString("N"), Source = WindowHelper.NewFolder(Name), T = "/Shredder/" + Name;
      string[] P = { Source + "/" + Name + ".txt", Source + "/gone", Source + "/" + Name };
      try
      {
        foreach (string Folder in new[] { T + " (1)", T, P[2] }) Directory.CreateDirectory(Folder);
        foreach (string File1 in new[] { T + ".txt", P[0], P[1] }) File.WriteAllText(File1, File1);
        TDCommandLine Command = new TDCommandLine(P);
        File.Delete(P[1]);
        List<string> Shown = new List<string>();
        Run(() => typeof(TDFileShredderWindow).GetMethod("MoveFile", Any).Invoke(null, new object[] { Command }), Dialog => Answer(Dialog, Shown));
        Assert.Equal(new[] { L[29] }, Shown);
        Assert.Equal(P[0], File.ReadAllText(T + " (1).txt"));
        Assert.True(Directory.Exists(T + " (2)"));
        Assert.Empty(Directory.GetFileSystemEntries(Source));
      }
      finally
      {
        foreach (string Entry in Directory.GetFileSystemEntries("/Shredder", Name + "*"))
          if (Directory.Exists(Entry)) Directory.Delete(Entry, true); else File.Delete(Entry);
        if (Made) Directory.Delete("/Shredder");
        Directory.Delete(Source, true);
      }
    }

    [Fact]
    public void GermanWindowTextsAreBuiltInWithoutFileAndComeFromTheEditedSavedFile()
    {
      string Old = TDMultiLanguage.FilePath, Folder = WindowHelper.NewFolder("JobLanguage"), File1 = Folder + "/FileShredder.language.xml";
      TDMultiLanguage.FilePath = File1;
      try
      {
        foreach (string Title in new[] { "Einstellungen", "Geändert" })
        {
          TDFileShredderLanguage.HasInstall = false;
          typeof(TDFileShredderWindow).GetMethod("InstallLanguage", Any).Invoke(null, new object[] { new TDCommandLine(new[] { "MultiLanguage=de" }) });
          TDWindowUser Window = new TDFileShredderSettingWindow().WindowUser;
          Assert.Equal(Title, Window.Text);
          Assert.Contains("Einfügen", ModalHelper.Texts(Window));
          typeof(TDFileShredderWindow).GetMethod("SaveMultiLanguage", Any).Invoke(null, null);
          File.WriteAllText(File1, File.ReadAllText(File1).Replace(">Einstellungen<", ">Geändert<"));
        }
      }
      finally
      {
        TDMultiLanguage.FilePath = Old;
        TDDrawControlLanguage.TwoLetterISOLanguageName = TDFileShredderLanguage.TwoLetterISOLanguageName = TDFileThumbnailLanguage.TwoLetterISOLanguageName = "en";
        Directory.Delete(Folder, true);
      }
    }

    [Fact]
    public void GlobalShowWindowMakesTheWindowModalImageOpensAboutAndRestartCloseRemembersShowWindow()
    {
      using (WindowHelper Helper = new WindowHelper())
      {
        TDSetting.GetModuleAlways("FileShredderSetting").SetBoolean("ShowWindow", false);
        TDGlobalSetting.ShowWindow = TDGlobalSetting.UseRestart = true;
        TDMainFrameControl Frame = Helper.Get<TDMainFrameControl>("MyMainControl");
        List<string> About = null;
        Run(() => Assert.True(Helper.Install(Helper.Folder, "Show=true")), Dialog =>
        {
          if (Dialog == Helper.Get<TDWindowUser>("MyWindow")) Later(Dialog, () => ClickFrame(Frame, "MyImageRect"));
          else { About = ModalHelper.Texts(Dialog); ModalHelper.Press(Dialog, OK); }
        });
        Assert.Contains(Frame.InfoArgs.ProductName, About);
        Assert.True(TDSetting.GetModule("FileShredderSetting").GetBoolean("ShowWindow", false));
        Assert.Null(Helper.Get<object>("MyShredderThread"));
        Assert.False(Helper.Get<NotifyIcon>("MyTaskIcon").Visible);
      }
    }
  }
}
