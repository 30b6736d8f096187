using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDMessageButtons
  {
    OK,
    OKCancel,
    YesNo,
    YesNoCancel
  }
}
