using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public static class IOVolume
  {
    public static string[] GetLogicalNames() { throw new NotImplementedException(); }
    public static IOSystemVolumeType GetTypeFrom(string Path) { throw new NotImplementedException(); }
  }
}
