using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public static class IOTime
  {
    public static long MilliTicks { get { throw new NotImplementedException(); } }
  }
}
