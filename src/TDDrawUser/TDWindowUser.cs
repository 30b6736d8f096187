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
  public class TDWindowUser : Form
  {
    public TDWindowUser(string Title) { Text = Title; Device = new TDWindowDevice(); }
    public bool KeepAlive { get; set; }
    public TDWindowDevice Device { get; private set; }
    public new void Show() { throw new NotImplementedException(); }
    public static Size GetReferenceWindowSize(Size WindowSize, Size MinimumSize, int Percent) { throw new NotImplementedException(); }
  }
}
