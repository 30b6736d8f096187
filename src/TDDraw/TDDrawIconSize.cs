using System;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDDrawIconSize
  {
    Small,
    Normal,
    Large
  }
}
