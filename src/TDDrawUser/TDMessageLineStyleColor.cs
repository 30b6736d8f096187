using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDMessageLineStyleColor
  {
    Normal,
    Warning,
    Error,
    Colorful
  }
}
