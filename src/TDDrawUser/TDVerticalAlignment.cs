using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDVerticalAlignment
  {
    TDVerticalAlignmentTop,
    TDVerticalAlignmentBottom
  }
}
