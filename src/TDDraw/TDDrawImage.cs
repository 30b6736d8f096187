using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public class TDDrawImage
  {
    public TDDrawImage(int Width, int Height) { Bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb); }
    public TDDrawImage(Bitmap Image) { Bitmap = Image; }
    public Bitmap Bitmap { get; private set; }
    public int Width { get { return Bitmap.Width; } }
    public int Height { get { return Bitmap.Height; } }
  }
}
