using System;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public enum TDWindowFieldType
  {
    TDWindowFieldTypeNone,
    TDWindowFieldTypeQuestion,
    TDWindowFieldTypeClose
  }
}
