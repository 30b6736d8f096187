using System;

namespace TDDrawUser
{
  /// <summary>
  /// The icon of the message window; it also picks the window's title.
  /// </summary>
  public enum TDMessageIcon
  {
    /// <summary>
    /// No icon.
    /// </summary>
    None,
    /// <summary>
    /// The information icon.
    /// </summary>
    Information,
    /// <summary>
    /// The question icon.
    /// </summary>
    Question,
    /// <summary>
    /// The warning icon.
    /// </summary>
    Warning,
    /// <summary>
    /// The error icon.
    /// </summary>
    Error
  }
}
