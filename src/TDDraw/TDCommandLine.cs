using System;
using System.Collections.Generic;

namespace TDDraw
{
  /// <summary>
  /// TODO
  /// </summary>
  public class TDCommandLine
  {
    public TDCommandLine() : this(Environment.GetCommandLineArgs()) { }
    public TDCommandLine(string[] Arguments) { throw new NotImplementedException(); }
    public List<string> DirectoryList { get; private set; }
    public List<string> FileList { get; private set; }
    public bool ContainsValue(string Key) { throw new NotImplementedException(); }
    public string GetValueString(string Key, string Default) { throw new NotImplementedException(); }
    public bool GetValueBoolean(string Key, bool Default) { throw new NotImplementedException(); }
  }
}
