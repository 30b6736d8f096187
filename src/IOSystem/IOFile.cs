using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public static class IOFile
  {
    public static bool Exists(string Path) { throw new NotImplementedException(); }
    public static bool Delete(string Path) { throw new NotImplementedException(); }
    public static bool Move(string SourcePath, string TargetPath) { throw new NotImplementedException(); }
    public static string GetExtension(string Path) { throw new NotImplementedException(); }
    public static string GetFileName(string Path) { throw new NotImplementedException(); }
    public static string GetFileNameWithoutExtension(string Path) { throw new NotImplementedException(); }
    public static IOSystemEntry GetEntry(string Name, string Path) { throw new NotImplementedException(); }
  }
}
