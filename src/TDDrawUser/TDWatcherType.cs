using System;

namespace TDDrawUser
{
  /// <summary>
  /// The way a TDWatcherThread watches its folder.
  /// </summary>
  public enum TDWatcherType
  {
    /// <summary>
    /// Compare a snapshot of the folder's entries every Interval ms.
    /// </summary>
    DirectoryScan
  }
}
