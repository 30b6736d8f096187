using System;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public class TDDrawSurface
  {
    public void SetClip(TDDrawImage Image) { throw new NotImplementedException(); }
    public void DrawLineXColorArray(int X, int Y, int Width, uint[] Colors) { throw new NotImplementedException(); }
    public void DrawRectangle(int X, int Y, int Width, int Height, uint Color) { throw new NotImplementedException(); }
    public static uint[] CreateRoundColor(int Count, int Step, uint Top, uint Middle, uint Bottom) { throw new NotImplementedException(); }
    public static uint GetColorS(uint Color) { throw new NotImplementedException(); }
  }
}
