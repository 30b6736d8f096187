using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public class IOSharedMemory
  {
    public static bool Exists(string Name) { throw new NotImplementedException(); }
    public bool Create(bool CreateNew, string Name, int Size) { throw new NotImplementedException(); }
    public bool SetString(string Value) { throw new NotImplementedException(); }
    public bool GetBoolean(bool Default) { throw new NotImplementedException(); }
    public string GetString(string Default) { throw new NotImplementedException(); }
    public void ResetIndex() { throw new NotImplementedException(); }
    public void Release() { throw new NotImplementedException(); }
  }
}
