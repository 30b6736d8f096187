using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  [Flags]
  public enum IOSystemChangeFlags
  {
    None = 0,
    FileName = 1,
    FileSize = 2,
    FileTime = 4,
    FileAttributes = 8
  }
}
