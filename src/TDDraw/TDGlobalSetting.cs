using System;
using System.Drawing;
using System.Globalization;

namespace TDDraw
{
  /// <summary>
  /// Values every window shares: the zoom factor of the screen, the language of the user
  /// interface and the global switches kept in the settings module "GlobalSetting".
  /// </summary>
  public static class TDGlobalSetting
  {
    /// <summary>
    /// Zoom factor of the screen (its DPI divided by 96); 1 until LoadValues reads it.
    /// </summary>
    private static float MyZoom = 1f;

    /// <summary>
    /// Two-letter code of the system's user interface language, like "en" or "de".
    /// </summary>
    public static string DisplayISOLanguage { get; private set; }

    /// <summary>
    /// Whether the program restarts itself when its main window closes (global setting, default
    /// false).
    /// </summary>
    public static bool UseRestart { get; set; }

    /// <summary>
    /// Whether the main window is shown as a modal window (global setting, default false).
    /// </summary>
    public static bool ShowWindow { get; set; }

    /// <summary>
    /// Reads the zoom factor of the screen, the user interface language and the global switches.
    /// </summary>
    public static void LoadValues()
    {
      using (Graphics Screen = Graphics.FromHwnd(IntPtr.Zero))
        MyZoom = Screen.DpiX > 0 ? Screen.DpiX / 96f : 1f;
      DisplayISOLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
      TDSetting Setting = TDSetting.GetModuleAlways("GlobalSetting");
      UseRestart = Setting.GetBoolean("UseRestart", false);
      ShowWindow = Setting.GetBoolean("ShowWindow", false);
    }

    /// <summary>
    /// Stores the global switches and writes all settings modules to the settings file.
    /// </summary>
    public static void SaveValues()
    {
      TDSetting Setting = TDSetting.GetModuleAlways("GlobalSetting");
      Setting.SetBoolean("UseRestart", UseRestart);
      Setting.SetBoolean("ShowWindow", ShowWindow);
      TDSetting.SaveModule();
    }

    /// <summary>
    /// Scales a length by the zoom factor.
    /// </summary>
    /// <param name="Value">Length at 96 DPI</param>
    public static int ZoomInt32(int Value)
    {
      return (int)Math.Round(Value * MyZoom);
    }

    /// <summary>
    /// Scales a size by the zoom factor.
    /// </summary>
    /// <param name="Width">Width at 96 DPI</param>
    /// <param name="Height">Height at 96 DPI</param>
    public static Size ZoomSize(int Width, int Height)
    {
      return new Size(ZoomInt32(Width), ZoomInt32(Height));
    }

    /// <summary>
    /// Picks the bitmap drawn for the zoom factor: small below 1.25, middle below 1.75, else large.
    /// </summary>
    /// <param name="Small">Bitmap for 96 DPI</param>
    /// <param name="Middle">Bitmap for 144 DPI</param>
    /// <param name="Large">Bitmap for 192 DPI</param>
    /// <param name="Width">Width of one picture of the bitmap at 96 DPI</param>
    /// <param name="Height">Height of one picture of the bitmap at 96 DPI</param>
    public static TDDrawImage ZoomImage(Bitmap Small, Bitmap Middle, Bitmap Large, int Width, int Height)
    {
      if (MyZoom < 1.25f)
        return new TDDrawImage(Small);
      if (MyZoom < 1.75f)
        return new TDDrawImage(Middle);
      return new TDDrawImage(Large);
    }
  }
}
