using System;

namespace TDFileShredder
{
  /// <summary>
  /// Start of FileShredder.exe.
  /// </summary>
  public static class Program
  {
    /// <summary>
    /// Runs the program.
    /// </summary>
    [STAThread]
    public static void Main()
    {
      TDFileShredderWindow.Run();
    }
  }
}
