using System;

namespace TDDrawUser
{
  /// <summary>
  /// The edge of a TDPanelControl that a control's Y is measured from.
  /// </summary>
  public enum TDVerticalAlignment
  {
    /// <summary>
    /// From the top edge.
    /// </summary>
    TDVerticalAlignmentTop,
    /// <summary>
    /// From the bottom edge.
    /// </summary>
    TDVerticalAlignmentBottom
  }
}
