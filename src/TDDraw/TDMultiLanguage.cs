using System;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public static class TDMultiLanguage
  {
    public static void SaveBeginXml(string Languages, string Default) { throw new NotImplementedException(); }
    public static void SaveModule(Type Module) { throw new NotImplementedException(); }
    public static void SaveEndXml() { throw new NotImplementedException(); }
    public static bool LoadBeginXml() { throw new NotImplementedException(); }
    public static void LoadModule(Type Module, string ISO) { throw new NotImplementedException(); }
    public static void LoadEndXml() { throw new NotImplementedException(); }
  }
}
