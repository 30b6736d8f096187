using System;
using System.Drawing;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public class TDDrawIconDictionary
  {
    public TDDrawIconDictionary(TDDrawIconSize IconSize, Size ImageSize) { throw new NotImplementedException(); }
    public TDDrawImage GetImageFromFileExtension(string Extension) { throw new NotImplementedException(); }
  }
}
