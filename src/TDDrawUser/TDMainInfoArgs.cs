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
  public class TDMainInfoArgs
  {
    public string ProductName { get; set; }
    public string Version { get; set; }
    public TDDrawImage Image { get; set; }
  }
}
