using System;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDDrawMode
  {
    Image,
    ImageAero
  }
}
