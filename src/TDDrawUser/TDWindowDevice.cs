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
  public class TDWindowDevice
  {
    public Control MainControl { get; set; }
    public Size MinimumSize { get; set; }
    public Region Region { get; set; }
    public bool UseModal { get; set; }
    public void ResizeWindow(int X, int Y, int Width, int Height) { throw new NotImplementedException(); }
    public void CloseWindow() { throw new NotImplementedException(); }
    public void SetDialogResult(DialogResult Result) { throw new NotImplementedException(); }
  }
}
