using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public static class IODirectory
  {
    public static string DirectorySeparator { get { throw new NotImplementedException(); } }
    public static bool Exists(string Path) { throw new NotImplementedException(); }
    public static bool Create(string Path) { throw new NotImplementedException(); }
    public static bool Remove(string Path) { throw new NotImplementedException(); }
    public static bool IsEmpty(string Path) { throw new NotImplementedException(); }
    public static bool Move(string SourcePath, string TargetPath) { throw new NotImplementedException(); }
    public static string GetName(string Path) { throw new NotImplementedException(); }
    public static string GetPathRootWithSeparator(string Path) { throw new NotImplementedException(); }
    public static IOSystemEntry[] FindEntry(bool Files, bool Directories, bool Unused, bool Recursive, string Path) { throw new NotImplementedException(); }
  }
}
