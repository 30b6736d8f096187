using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum IOShredderError
  {
    Normal,
    Busy,
    NotFound,
    AccessDenied,
    WriteError,
    DeleteError
  }
}
