using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum IOSystemVolumeType
  {
    Unknown,
    NoRootDirectory,
    Removable,
    Fixed,
    Network,
    CDRom,
    Ram
  }
}
