using System;

namespace TDDrawUser
{
  /// <summary>
  /// A style flag for the library's own controls (labels, check boxes, image strips).
  /// </summary>
  public enum TDControlStyle
  {
    /// <summary>
    /// No special style.
    /// </summary>
    TDControlStyleNone,
    /// <summary>
    /// It sizes itself to its content.
    /// </summary>
    AutoSize
  }
}
