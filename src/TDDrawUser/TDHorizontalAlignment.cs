using System;

namespace TDDrawUser
{
  /// <summary>
  /// The edge of a TDPanelControl that a control's X is measured from.
  /// </summary>
  public enum TDHorizontalAlignment
  {
    /// <summary>
    /// From the left edge.
    /// </summary>
    TDHorizontalAlignmentLeft,
    /// <summary>
    /// From the right edge.
    /// </summary>
    TDHorizontalAlignmentRight
  }
}
