using System;

namespace TDDraw
{
  /// <summary>
  /// SKELETON: texts of the library's own windows (message window, caption buttons, about and help
  /// windows); the language pattern of TDFileShredderLanguage is still to be written.
  /// </summary>
  public class TDDrawControlLanguage
  {
    public static string TwoLetterISOLanguageName { get; set; }

    public const int MessageButtonOK = 0;
    public const int MessageButtonCancel = 1;
    public const int MessageButtonYes = 2;
    public const int MessageButtonNo = 3;
    public const int MessageTitleInformation = 4;
    public const int MessageTitleError = 5;
    public const int MessageTitleQuestion = 6;
    public const int MessageTitleWarning = 7;

    public const int FrameTipClose = 0;
    public const int FrameTipHelp = 1;
    public const int FrameTitleInfo = 2;
    public const int FrameTextVersion = 3;
    public const int FrameTitleHelp = 4;
    public const int FrameHelpNoFile = 5;

    public static string[] MessageLineWindowText { get; } =
      { "OK", "Cancel", "Yes", "No", "Information", "Error", "Question", "Warning" };

    public static string[] MainFrameControlText { get; } =
      { "Close", "Help", "About", "Version", "Help", "The help file could not be found." };
  }
}
