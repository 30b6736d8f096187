using System;
using IOSystem;

namespace TDDrawUser
{
  /// <summary>
  /// TODO
  /// </summary>
  public class TDWatcherThread : TDThread
  {
    public TDWatcherThread(bool Recursive, bool Hidden, TDWatcherType Type, IOSystemChangeFlags Flags, int Interval) { throw new NotImplementedException(); }
    public string DirectoryPath { get { throw new NotImplementedException(); } }
  }
}
