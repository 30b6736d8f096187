namespace TDDraw
{
  /// <summary>
  /// How a control draws its image.
  /// </summary>
  public enum TDDrawMode
  {
    /// <summary>
    /// Draw the image as it is.
    /// </summary>
    Image,

    /// <summary>
    /// The Aero look; here the image is drawn as it is, the same as Image.
    /// </summary>
    ImageAero
  }
}
