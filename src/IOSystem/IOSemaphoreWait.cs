using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum IOSemaphoreWait
  {
    Notify,
    CodeExit,
    Failed
  }
}
