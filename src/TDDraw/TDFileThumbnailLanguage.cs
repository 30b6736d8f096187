using System;

namespace TDDraw
{
  /// <summary>
  /// SKELETON: texts of the folder dialog; the language pattern is still to be written.
  /// </summary>
  public class TDFileThumbnailLanguage
  {
    public static string TwoLetterISOLanguageName { get; set; }

    public const int FileThumbnailTitleFolder = 0;
    public const int FileThumbnailButtonOK = 1;
    public const int FileThumbnailButtonCancel = 2;

    public static string[] FileThumbnailWindowText { get; } = { "Select folder", "OK", "Cancel" };
  }
}
