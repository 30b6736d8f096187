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
  public static class TDMessageLineWindow
  {
    public static bool IsVisible { get { throw new NotImplementedException(); } }
    public static DialogResult ShowMessage(TDMessageLineStyleColor Style, string Text, string Tip, TDMessageButtons Buttons, TDMessageIcon Icon) { throw new NotImplementedException(); }
    public static DialogResult ShowInformation(string Text) { throw new NotImplementedException(); }
    public static DialogResult ShowInformation(string Text, string Tip) { throw new NotImplementedException(); }
    public static DialogResult ShowError(string Text) { throw new NotImplementedException(); }
    public static DialogResult ShowError(string Text, string Tip) { throw new NotImplementedException(); }
    public static DialogResult ShowArguments(TDMessageLineArgs Args, TDMessageButtons Buttons, TDMessageIcon Icon) { throw new NotImplementedException(); }
  }
}
