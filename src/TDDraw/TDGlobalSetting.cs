using System;
using System.Drawing;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public static class TDGlobalSetting
  {
    public static string DisplayISOLanguage { get; set; }
    public static bool UseRestart { get; set; }
    public static bool ShowWindow { get; set; }
    public static void LoadValues() { throw new NotImplementedException(); }
    public static void SaveValues() { throw new NotImplementedException(); }
    public static int ZoomInt32(int Value) { return Value; }
    public static Size ZoomSize(int Width, int Height) { return new Size(Width, Height); }
    public static TDDrawImage ZoomImage(Bitmap Small, Bitmap Middle, Bitmap Large, int Width, int Height) { return new TDDrawImage(Small); }
  }
}
