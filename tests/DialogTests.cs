/*
 * Drives the program's modal dialogs through ModalHelper: Run starts the code that shows a dialog
 * and hands the open dialog to a callback, which reads its texts and closes it, either by pressing
 * the button with a given label or by calling Close. The test then asserts on the values it
 * captured inside the callback. Buttons are found by the text they show, taken from the shared
 * message-window texts in Labels. The tests cover the command-line help table, ShowMessage results
 * and visibility, and the help reader with the shipped file and with a missing one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using TDFileShredder;
using Xunit;

namespace FileShredder.Tests
{
  public class DialogTests
  {
    /// <summary>
    /// Button lookups use these shown texts, so they match whatever language is in use.
    /// </summary>
    static string[] Labels = TDDrawControlLanguage.MessageLineWindowText;

    [Fact]
    public void HelpArgumentsShowEachArgumentWithItsMeaningInOneRow()
    {
      string[] L = TDFileShredderLanguage.FileShredderWindowText;
      // One string per table row, its cells joined by " | ": the argument, any example values,
      // then its meaning; the first row is a single heading cell.
      string[] Expected =
      {
        L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineA],
        "\"C:\\Windows\\Temp\" | " + L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineC] + " | " + L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineB],
        "\"Move\" | " + L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineI],
        "\"Show=true\" | false, true | " + L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineD],
        "\"ShowSetting=true\" | false, true | " + L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineH],
        "\"StatusWorking=false\" | false, true | " + L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineJ],
        "\"SharedMemory=NAME\" | SharedMemory=FileShredder | " + L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineE],
        "\"MultiLanguage=Save\" | " + L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineF],
        "\"MultiLanguage=en\" | en, de, default, ... | " + L[TDFileShredderLanguage.FileShredderWindowHelpCommandLineG]
      };
      string[] Rows = null;
      Color[] Colors = null;
      // InstallLanguage would need the language file; marked installed it returns at once.
      bool Installed = TDFileShredderLanguage.HasInstall;
      TDFileShredderLanguage.HasInstall = true;
      try
      {
        // ShowHelp is private and static, so reflection reaches it; it is invoked with one null
        // argument.
        MethodInfo ShowHelp = typeof(TDFileShredderWindow).GetMethod("ShowHelp", BindingFlags.NonPublic | BindingFlags.Static);
        ModalHelper.Run(() => ShowHelp.Invoke(null, new object[] { null }), Dialog =>
        {
          // The help table is taken as the last TableLayoutPanel that ModalHelper.All yields.
          TableLayoutPanel Table = ModalHelper.All(Dialog).OfType<TableLayoutPanel>().Last();
          var Cells = Table.Controls.Cast<Control>().Select(C => new { C, P = Table.GetCellPosition(C) });
          // Cells are grouped by row and ordered by column, and all texts of a row are joined with
          // " | ", so a cell with several texts adds each of them.
          Rows = Cells.GroupBy(Cell => Cell.P.Row).OrderBy(Row => Row.Key)
            .Select(Row => string.Join(" | ", Row.OrderBy(Cell => Cell.P.Column).SelectMany(Cell => ModalHelper.Texts(Cell.C)))).ToArray();
          // Row 2 is the "Move" row, which has two cells: Colors[0] is the argument and Colors[1]
          // is its meaning.
          Colors = Cells.Where(Cell => Cell.P.Row == 2).OrderBy(Cell => Cell.P.Column).Select(Cell => Cell.C.ForeColor).ToArray();
          ModalHelper.Press(Dialog, Labels[TDDrawControlLanguage.MessageButtonOK]);
        });
      }
      finally
      {
        // The earlier flag is restored even when the dialog fails, so the tests that follow see
        // the same state as before.
        TDFileShredderLanguage.HasInstall = Installed;
      }
      Assert.Equal(Expected, Rows);
      // The argument is in the warning colour, its meaning in the normal one.
      Assert.NotEqual(Colors[0], Colors[1]);
    }

    [Fact]
    public void MessageReturnsThePressedButtonAndIsVisibleOnlyWhileOpen()
    {
      // Each of the three buttons is paired with the result that ShowMessage must return for it.
      foreach (var Button in new[] { Tuple.Create(TDDrawControlLanguage.MessageButtonYes, DialogResult.Yes),
        Tuple.Create(TDDrawControlLanguage.MessageButtonNo, DialogResult.No), Tuple.Create(TDDrawControlLanguage.MessageButtonCancel, DialogResult.Cancel) })
      {
        bool Visible = false;
        DialogResult Result = DialogResult.None;
        ModalHelper.Run(() => Result = TDMessageLineWindow.ShowMessage(TDMessageLineStyleColor.Warning, "Shred them?", "A tip", TDMessageButtons.YesNoCancel, TDMessageIcon.Question), Dialog =>
        {
          // Read while the dialog is open; the same flag is checked again after it returns.
          Visible = TDMessageLineWindow.IsVisible;
          // The order is the title for the question icon, the message, the tip, then the Yes, No
          // and Cancel buttons.
          Assert.Equal(new[] { Labels[TDDrawControlLanguage.MessageTitleQuestion], "Shred them?", "A tip", Labels[TDDrawControlLanguage.MessageButtonYes],
            Labels[TDDrawControlLanguage.MessageButtonNo], Labels[TDDrawControlLanguage.MessageButtonCancel] },
            ModalHelper.Texts(Dialog));
          ModalHelper.Press(Dialog, Labels[Button.Item1]);
        });
        Assert.True(Visible);
        Assert.False(TDMessageLineWindow.IsVisible);
        Assert.Equal(Button.Item2, Result);
      }
    }

    [Fact]
    public void HelpReaderShowsTheTopicOfTheShippedFile()
    {
      // The shipped file is looked up under the application's base folder, as the missing-file
      // test shows.
      string File = "FileShredder.tdhr";
      string[] S = TDFileShredderLanguage.FileShredderSettingWindowText;
      string Start = ShowHelpText(File, null);
      string Setting = ShowHelpText(File, "SettingWindow");
      // The settings topic names every button and option of the settings window, the start does not.
      for (int Index = TDFileShredderLanguage.FileShredderSettingWindowButtonInsert; Index <= TDFileShredderLanguage.FileShredderSettingWindowButtonApply; Index++)
        Assert.Contains(S[Index], Setting);
      Assert.DoesNotContain(S[TDFileShredderLanguage.FileShredderSettingWindowCheckedHardDisk], Start);
      Assert.Contains(TDFileShredderLanguage.FileShredderWindowText[TDFileShredderLanguage.FileShredderWindowButtonRun], Start);
      Assert.DoesNotContain("[", Setting);
    }

    [Fact]
    public void HelpReaderReportsAMissingFileWithItsPath()
    {
      // A new Guid in the name makes sure no such file exists.
      string File = "Missing" + Guid.NewGuid() + ".tdhr";
      string[] Shown = null;
      ModalHelper.Run(() => TDHelpReaderWindow.ShowDialog("FileShredder", File, null), Dialog =>
      {
        Shown = ModalHelper.Texts(Dialog).ToArray();
        ModalHelper.Press(Dialog, Labels[TDDrawControlLanguage.MessageButtonOK]);
      });
      Assert.Contains(TDDrawControlLanguage.MainFrameControlText[TDDrawControlLanguage.FrameHelpNoFile], Shown);
      // The message gives the full path, the file name combined with the application's base
      // folder.
      Assert.Contains(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, File), Shown);
    }

    /// <summary>
    /// Opens the help reader on a topic (null for the start topic), returns the text it shows, and
    /// closes it with Close rather than a button.
    /// </summary>
    static string ShowHelpText(string File, string Topic)
    {
      string Text = null;
      ModalHelper.Run(() => TDHelpReaderWindow.ShowDialog("FileShredder", File, Topic), Dialog =>
      {
        // Single also fails the test when the reader holds anything other than exactly one
        // TextBox.
        Text = ModalHelper.All(Dialog).OfType<TextBox>().Single().Text;
        Dialog.Close();
      });
      return Text;
    }
  }
}
