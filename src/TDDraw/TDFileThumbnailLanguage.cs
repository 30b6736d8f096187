using System;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public class TDFileThumbnailLanguage
  {
    public static string TwoLetterISOLanguageName { get; set; }
  }
}
