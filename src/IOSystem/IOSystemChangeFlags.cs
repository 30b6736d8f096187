using System;

namespace IOSystem
{
  /// <summary>
  /// The kinds of change a folder watcher looks for.
  /// </summary>
  [Flags]
  public enum IOSystemChangeFlags
  {
    /// <summary>
    /// No change is watched.
    /// </summary>
    None = 0,

    /// <summary>
    /// An entry was added, removed or renamed.
    /// </summary>
    FileName = 1,

    /// <summary>
    /// The size of a file changed.
    /// </summary>
    FileSize = 2,

    /// <summary>
    /// The time of an entry changed.
    /// </summary>
    FileTime = 4,

    /// <summary>
    /// The attributes of an entry changed.
    /// </summary>
    FileAttributes = 8
  }
}
