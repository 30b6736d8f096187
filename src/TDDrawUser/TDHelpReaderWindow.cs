using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// Modal reader of a help file beside the program. The file is plain text in sections, each
  /// starting with a line "[Name]"; the first section is the start.
  /// </summary>
  public static class TDHelpReaderWindow
  {
    /// <summary>
    /// Shows one topic of a help file, or an error message when the file is missing.
    /// </summary>
    /// <param name="Name">Name of the program, shown in the title.</param>
    /// <param name="File">Name of the help file in the program's folder.</param>
    /// <param name="Topic">Name of the section to show; null for the start.</param>
    /// <returns>The result of the window's button.</returns>
    public static DialogResult ShowDialog(string Name, string File, string Topic)
    {
      string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, File);
      if (!System.IO.File.Exists(FilePath))
        return TDMessageLineWindow.ShowError(TDDrawControlLanguage.MainFrameControlText[TDDrawControlLanguage.FrameHelpNoFile], FilePath);

      // Parts holds the text before the first section, then each section's name and text.
      string[] Parts = Regex.Split(System.IO.File.ReadAllText(FilePath), @"^\[(.+)\]\r?\n", RegexOptions.Multiline);
      int Index = Topic == null ? 1 : Array.IndexOf(Parts, Topic);

      TextBox Text = new TextBox
      {
        Multiline = true,
        ReadOnly = true,
        BackColor = SystemColors.Window,
        WordWrap = true,
        ScrollBars = ScrollBars.Vertical,
        Size = new Size(520, 360),
        Lines = Parts[Index + 1].Trim().Replace("\r", "").Split('\n')
      };
      string Title = Name + " - " + TDDrawControlLanguage.MainFrameControlText[TDDrawControlLanguage.FrameTitleHelp];
      using (Form Window = TDMessageLineWindow.CreateWindow(Title, Text, TDMessageLineWindow.CreateButton(TDDrawControlLanguage.MessageButtonOK, DialogResult.OK)))
        return Window.ShowDialog();
    }
  }
}
