using System;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public class TDDrawControlLanguage
  {
    public static string TwoLetterISOLanguageName { get; set; }
  }
}
