using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDHorizontalAlignment
  {
    TDHorizontalAlignmentLeft,
    TDHorizontalAlignmentRight
  }
}
