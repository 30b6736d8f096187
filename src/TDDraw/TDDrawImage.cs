using System.Drawing;
using System.Drawing.Imaging;

namespace TDDraw
{
  /// <summary>
  /// A 32-bit ARGB image that surfaces draw into and controls paint from.
  /// </summary>
  public class TDDrawImage
  {
    /// <summary>
    /// Creates a blank (fully transparent) image of the given size.
    /// </summary>
    /// <param name="Width">Width in pixels.</param>
    /// <param name="Height">Height in pixels.</param>
    public TDDrawImage(int Width, int Height) { Bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb); }

    /// <summary>
    /// Wraps an existing bitmap, such as a resource image strip.
    /// </summary>
    /// <param name="Image">The bitmap to wrap.</param>
    public TDDrawImage(Bitmap Image) { Bitmap = Image; }

    /// <summary>
    /// The bitmap that holds the pixels.
    /// </summary>
    public Bitmap Bitmap { get; private set; }

    /// <summary>
    /// Width of the image in pixels.
    /// </summary>
    public int Width { get { return Bitmap.Width; } }

    /// <summary>
    /// Height of the image in pixels.
    /// </summary>
    public int Height { get { return Bitmap.Height; } }
  }
}
