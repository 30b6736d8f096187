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
  public class TDCheckedControl : CheckBox
  {
    public delegate void CheckedHandle(bool Checked);
    public new event CheckedHandle CheckedChanged;
    public TDCheckedControl(bool Visible, bool Checked, TDControlStyle Style, string Text, string Tip) { throw new NotImplementedException(); }
  }
}
