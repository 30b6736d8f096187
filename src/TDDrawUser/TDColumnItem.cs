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
  public class TDColumnItem
  {
    public TDColumnItem(int Width, object Tag) { throw new NotImplementedException(); }
    public TDColumnItem(TDColumnStyleFlags Style, string Text, object Tag) { throw new NotImplementedException(); }
  }
}
