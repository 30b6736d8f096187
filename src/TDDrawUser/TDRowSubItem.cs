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
  public class TDRowSubItem
  {
    public TDDrawImage Image { get; set; }
    public int ImageIndex { get; set; }
    public string Text { get; set; }
    public uint TextColor { get; set; }
  }
}
