using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDMessageIcon
  {
    None,
    Information,
    Question,
    Warning,
    Error
  }
}
