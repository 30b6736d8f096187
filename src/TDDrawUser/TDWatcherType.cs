using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDWatcherType
  {
    DirectoryScan
  }
}
