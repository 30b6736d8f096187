using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDFileThumbnailAction
  {
    OpenFolder
  }
}
