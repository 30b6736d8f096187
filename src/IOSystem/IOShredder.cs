using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public class IOShredder
  {
    public IOShredderError Error { get; set; }
    public bool HasError { get { return Error != IOShredderError.Normal; } }
    public long Size { get { throw new NotImplementedException(); } }
    public bool HasNext { get { throw new NotImplementedException(); } }
    public bool OpenFile(string Path) { throw new NotImplementedException(); }
    public void Install(int Count) { throw new NotImplementedException(); }
    public bool RunNext() { throw new NotImplementedException(); }
    public void Close() { throw new NotImplementedException(); }
    public void Release() { throw new NotImplementedException(); }
    public bool OpenFolder(string Path) { throw new NotImplementedException(); }
  }
}
