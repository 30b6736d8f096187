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
  public class TDPanelControl : Control
  {
    public void AddControl(bool Visible, int Left, int Top, int Right, int Bottom, Control Item) { throw new NotImplementedException(); }
    public void AddControl(bool Visible, TDHorizontalAlignment Horizontal, TDVerticalAlignment Vertical, int X, int Y, Control Item, Size ItemSize) { throw new NotImplementedException(); }
    public void UpdatePanel() { throw new NotImplementedException(); }
  }
}
