using System;

namespace TDDrawUser
{
  /// <summary>
  /// The buttons the message window offers.
  /// </summary>
  public enum TDMessageButtons
  {
    /// <summary>
    /// OK.
    /// </summary>
    OK,
    /// <summary>
    /// OK and Cancel.
    /// </summary>
    OKCancel,
    /// <summary>
    /// Yes and No.
    /// </summary>
    YesNo,
    /// <summary>
    /// Yes, No and Cancel.
    /// </summary>
    YesNoCancel
  }
}
