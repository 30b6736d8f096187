using System;

namespace TDDrawUser
{
  /// <summary>
  /// Text colour of a line in the message window.
  /// </summary>
  public enum TDMessageLineStyleColor
  {
    /// <summary>
    /// The window's default text colour.
    /// </summary>
    Normal,
    /// <summary>
    /// An orange-red text colour that stands out.
    /// </summary>
    Warning,
    /// <summary>
    /// The orange-red text colour of a warning.
    /// </summary>
    Error,
    /// <summary>
    /// The default text colour; the style of a table whose lines set their own colours.
    /// </summary>
    Colorful
  }
}
