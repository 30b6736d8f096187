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
  public static class TDMainInfoWindow
  {
    public static DialogResult ShowDialog(TDMainInfoArgs Args) { throw new NotImplementedException(); }
  }
}
