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
  public class TDButtonControl : Button
  {
    public delegate void ButtonClickHandle();
    public event ButtonClickHandle ButtonClick;
    public TDButtonControl(bool Visible, string Text, int Padding) { throw new NotImplementedException(); }
    public void DrawControl() { throw new NotImplementedException(); }
  }
}
