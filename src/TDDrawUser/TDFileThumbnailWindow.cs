using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public static class TDFileThumbnailWindow
  {
    public static string[] ShowDialog(TDFileThumbnailAction Action, string Path) { throw new NotImplementedException(); }
  }
}
