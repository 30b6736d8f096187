using System;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// What the about window (TDMainInfoWindow) shows of a program: its name, version and image.
  /// </summary>
  public class TDMainInfoArgs
  {
    /// <summary>
    /// The product's name.
    /// </summary>
    public string ProductName { get; set; }

    /// <summary>
    /// The product's version.
    /// </summary>
    public string Version { get; set; }

    /// <summary>
    /// The product's image (the frame's MainImage), or null.
    /// </summary>
    public TDDrawImage Image { get; set; }
  }
}
