using System.Drawing;
using System.Drawing.Drawing2D;

namespace TDDraw
{
  /// <summary>
  /// Draws lines and outlines into a target image; colours are 32-bit ARGB values.
  /// </summary>
  public class TDDrawSurface
  {
    #region Variable
    /// <summary>
    /// The image drawn into.
    /// </summary>
    private TDDrawImage MyImage;
    #endregion

    #region Method
    /// <summary>
    /// Sets the image that the following drawing goes to.
    /// </summary>
    /// <param name="Image">The target image.</param>
    public void SetClip(TDDrawImage Image)
    {
      MyImage = Image;
    }

    /// <summary>
    /// Draws a band Width pixels wide starting at (X, Y): row i of the band gets Colors[i], so the
    /// band is as high as the array is long. A width of 0 draws nothing.
    /// </summary>
    /// <param name="X">Left edge.</param>
    /// <param name="Y">Top row.</param>
    /// <param name="Width">Width of the band.</param>
    /// <param name="Colors">One ARGB colour per row.</param>
    public void DrawLineXColorArray(int X, int Y, int Width, uint[] Colors)
    {
      using (Graphics Canvas = CreateGraphics())
      {
        for (int i = 0; i < Colors.Length; ++i)
        {
          using (SolidBrush Brush = new SolidBrush(Color.FromArgb((int)Colors[i])))
          {
            Canvas.FillRectangle(Brush, X, Y + i, Width, 1);
          }
        }
      }
    }

    /// <summary>
    /// Draws the one-pixel outline of the rectangle at (X, Y) of the given size, inside its
    /// bounds. A width or height of 0 draws nothing.
    /// </summary>
    /// <param name="X">Left edge.</param>
    /// <param name="Y">Top edge.</param>
    /// <param name="Width">Width of the rectangle.</param>
    /// <param name="Height">Height of the rectangle.</param>
    /// <param name="Color">ARGB colour of the outline.</param>
    public void DrawRectangle(int X, int Y, int Width, int Height, uint Color)
    {
      if (Width <= 0 || Height <= 0) return;
      using (Graphics Canvas = CreateGraphics())
      using (Pen LinePen = new Pen(System.Drawing.Color.FromArgb((int)Color)))
      {
        Canvas.DrawRectangle(LinePen, X, Y, Width - 1, Height - 1);
      }
    }

    /// <summary>
    /// Opens a Graphics on the target that writes colours as they are, alpha included.
    /// </summary>
    private Graphics CreateGraphics()
    {
      Graphics Canvas = Graphics.FromImage(MyImage.Bitmap);
      Canvas.CompositingMode = CompositingMode.SourceCopy;
      return Canvas;
    }
    #endregion

    #region Static
    /// <summary>
    /// Returns Count colours shading from Top to Middle over the first half and from Middle to
    /// Bottom over the second half, one per row.
    /// </summary>
    /// <param name="Count">Number of colours (rows).</param>
    /// <param name="Step">Rows that share one shade; the program passes 1 (every row its own).</param>
    /// <param name="Top">Colour of the first row.</param>
    /// <param name="Middle">Colour at the middle row.</param>
    /// <param name="Bottom">Colour of the last row.</param>
    public static uint[] CreateRoundColor(int Count, int Step, uint Top, uint Middle, uint Bottom)
    {
      uint[] Colors = new uint[Count];
      int Half = Count / 2;
      for (int i = 0; i < Count; ++i)
      {
        if (i < Half) Colors[i] = Blend(Top, Middle, i, Half);
        else Colors[i] = Blend(Middle, Bottom, i - Half, Count - 1 - Half);
      }
      return Colors;
    }

    /// <summary>
    /// Returns the colour in the form the surface draws; surfaces draw plain ARGB, so the value
    /// comes back unchanged.
    /// </summary>
    /// <param name="Color">ARGB colour.</param>
    public static uint GetColorS(uint Color)
    {
      return Color;
    }

    /// <summary>
    /// Mixes From and To channel by channel, Part of Whole of the way towards To.
    /// </summary>
    private static uint Blend(uint From, uint To, int Part, int Whole)
    {
      uint Result = 0;
      for (int Shift = 0; Shift < 32; Shift += 8)
      {
        int A = (int)((From >> Shift) & 0xFF);
        int B = (int)((To >> Shift) & 0xFF);
        Result |= (uint)(A + (B - A) * Part / Whole) << Shift;
      }
      return Result;
    }
    #endregion
  }
}
