using System;

namespace TDDrawUser
{
  /// <summary>
  /// How a column of a TDColumnControl is sized and how its texts are aligned.
  /// </summary>
  [Flags]
  public enum TDColumnStyleFlags
  {
    /// <summary>
    /// No flag: texts are centred; a text column without AutoSize takes the width left in the control.
    /// </summary>
    None = 0,

    /// <summary>
    /// The column is as wide as the widest text in it, header included.
    /// </summary>
    AutoSize = 1,

    /// <summary>
    /// Texts are aligned to the left of the cell instead of centred.
    /// </summary>
    TextLeft = 2
  }
}
