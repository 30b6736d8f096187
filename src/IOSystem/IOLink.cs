using System;

namespace IOSystem
{
  /// <summary>
  /// TODO
  /// </summary>
  public class IOLink
  {
    public string Path { get; set; }
    public string Arguments { get; set; }
    public string IconLocation { get; set; }
    public bool Save(string LinkPath) { throw new NotImplementedException(); }
  }
}
