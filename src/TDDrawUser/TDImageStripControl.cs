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
  public class TDImageStripControl : Control
  {
    public TDImageStripControl(bool Visible, TDDrawMode Mode, TDControlStyle Style, TDDrawImage Strip, Size ImageSize) { throw new NotImplementedException(); }
    public int ImageStripIndex { get; set; }
  }
}
