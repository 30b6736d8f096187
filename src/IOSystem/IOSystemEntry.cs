using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public class IOSystemEntry
  {
    public bool IsDirectory { get; set; }
    public string Name { get; set; }
    public string Directory { get; set; }
    public string Path { get { return Directory + Name; } }
    public DateTime CreationTime { get; set; }
    public long Size { get; set; }
  }
}
