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
  public class TDLabelControl : Label
  {
    public TDLabelControl(bool Visible, TDControlStyle Style, string Text, string Tip) { throw new NotImplementedException(); }
  }
}
