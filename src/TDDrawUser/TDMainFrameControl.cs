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
  public class TDMainFrameControl : Control
  {
    public delegate void CloseHandle();
    public delegate void ClickHandle(bool Down, TDWindowFieldType FieldType);
    public delegate void ToolClickHandle(bool Down, TDMainToolItem Item, int ID);
    public delegate void OpenHandle();
    public event CloseHandle CloseEvent;
    public event ClickHandle ClickEvent;
    public event ToolClickHandle ToolClickEvent;
    public event OpenHandle OpenEvent;
    public TDMainFrameControl(bool UseCaption, bool UseTool, bool UseStatus, bool UseSizeBox, int ToolWidth) { throw new NotImplementedException(); }
    public bool UseButtonApply { get; set; }
    public bool UseButtonMaximum { get; set; }
    public bool UseButtonMinimum { get; set; }
    public TDDrawImage ToolImage { get; set; }
    public Size ToolImageSize { get; set; }
    public TDDrawImage MainImage { get; set; }
    public TDDrawMode MainImageMode { get; set; }
    public Control MainControl { get; set; }
    public new Size MinimumSize { get; set; }
    public Size BorderSize { get; set; }
    public TDMainInfoArgs InfoArgs { get; set; }
    public TDMainToolItem AddToolEmpty() { throw new NotImplementedException(); }
    public TDMainToolItem AddToolImageTextButton(bool Visible, bool Checked, int ID, int ImageIndex, string Text, uint TextColor, string Tip) { throw new NotImplementedException(); }
    public TDMainToolItem AddToolImageButton(bool Visible, bool Checked, int ID, int ImageIndex, string Tip) { throw new NotImplementedException(); }
    public void UpdateToolClip() { throw new NotImplementedException(); }
    public void DrawControl() { throw new NotImplementedException(); }
  }
}
