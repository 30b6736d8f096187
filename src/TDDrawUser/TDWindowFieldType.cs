using System;

namespace TDDrawUser
{
  /// <summary>
  /// A button of the frame's caption, as TDMainFrameControl.ClickEvent reports it.
  /// </summary>
  public enum TDWindowFieldType
  {
    /// <summary>
    /// No button.
    /// </summary>
    TDWindowFieldTypeNone,
    /// <summary>
    /// The help button ("?").
    /// </summary>
    TDWindowFieldTypeQuestion,
    /// <summary>
    /// The close button.
    /// </summary>
    TDWindowFieldTypeClose
  }
}
