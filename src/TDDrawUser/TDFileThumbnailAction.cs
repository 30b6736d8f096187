using System;

namespace TDDrawUser
{
  /// <summary>
  /// What the file dialog lets the user choose.
  /// </summary>
  public enum TDFileThumbnailAction
  {
    /// <summary>
    /// Choose a folder.
    /// </summary>
    OpenFolder
  }
}
