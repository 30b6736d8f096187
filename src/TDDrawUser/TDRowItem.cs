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
  public class TDRowItem
  {
    public TDRowItem() { throw new NotImplementedException(); }
    public TDRowItem(object Tag) { throw new NotImplementedException(); }
    public object Tag { get; set; }
    public List<TDRowSubItem> ItemList { get; set; }
    public void AddImageClickable(TDDrawImage Image, int StripIndex) { throw new NotImplementedException(); }
    public void AddImage(TDDrawImage Image) { throw new NotImplementedException(); }
    public void AddImage(TDDrawImage Image, int Index) { throw new NotImplementedException(); }
    public void AddText(string Text) { throw new NotImplementedException(); }
    public void AddRowSelectableText(string Text, uint Color) { throw new NotImplementedException(); }
  }
}
