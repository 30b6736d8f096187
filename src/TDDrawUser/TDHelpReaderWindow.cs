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
  public static class TDHelpReaderWindow
  {
    public static DialogResult ShowDialog(string Name, string File, string Topic) { throw new NotImplementedException(); }
  }
}
