using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDControlStyle
  {
    TDControlStyleNone,
    AutoSize
  }
}
