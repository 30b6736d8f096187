using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  [Flags]
  public enum TDColumnStyleFlags
  {
    None = 0,
    AutoSize = 1,
    TextLeft = 2
  }
}
