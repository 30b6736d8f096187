using System;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public static class TDSymbolImages
  {
    public static TDDrawImage FolderSmall { get { throw new NotImplementedException(); } }
  }
}
