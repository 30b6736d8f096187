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
  public class TDMessageLineArgs
  {
    public TDMessageLineArgs(TDMessageLineStyleColor Style, int Columns) { throw new NotImplementedException(); }
    public void AddTextStyle(bool NewLine, string Text, string Tip, TDMessageLineStyleColor Style, int Top, int Bottom) { throw new NotImplementedException(); }
    public void AddTextStyleColumn(bool NewLine, bool Visible, int Column, string Text, string Tip) { throw new NotImplementedException(); }
    public void AddTextStyleColumn(bool NewLine, bool Visible, int Column, string Text, string Tip, TDMessageLineStyleColor Style) { throw new NotImplementedException(); }
  }
}
