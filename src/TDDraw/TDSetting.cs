using System;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public class TDSetting
  {
    public static TDSetting GetModule(string Name) { throw new NotImplementedException(); }
    public static TDSetting GetModuleAlways(string Name) { throw new NotImplementedException(); }
    public static void SaveModule() { throw new NotImplementedException(); }
    public bool GetBoolean(string Key, bool Default) { throw new NotImplementedException(); }
    public string GetString(string Key, string Default) { throw new NotImplementedException(); }
    public void SetBoolean(string Key, bool Value) { throw new NotImplementedException(); }
    public void SetString(string Key, string Value) { throw new NotImplementedException(); }
  }
}
