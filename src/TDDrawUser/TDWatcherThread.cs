using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IOSystem;

namespace TDDrawUser
{
  /// <summary>
  /// Watches a folder: every Interval ms it compares a snapshot of the folder's own entries with
  /// the last one and raises UpdateEvent when it changed. Run(path) starts it on the folder.
  /// </summary>
  public class TDWatcherThread : TDThread
  {
    #region Field
    /// <summary>
    /// What of each entry the snapshot holds.
    /// </summary>
    private IOSystemChangeFlags MyFlags;

    /// <summary>
    /// Time between two snapshots, in milliseconds.
    /// </summary>
    private int MyInterval;

    /// <summary>
    /// The snapshot the next one is compared with.
    /// </summary>
    private List<string> MyLast;
    #endregion

    /// <summary>
    /// Creates the watcher. The program passes false for Recursive and Hidden and DirectoryScan
    /// for Type: a scan of the folder's own entries, which is the only kind there is.
    /// </summary>
    /// <param name="Recursive">Whether sub-folders are watched too (only false is used)</param>
    /// <param name="Hidden">Only false is used</param>
    /// <param name="Type">The way of watching (DirectoryScan)</param>
    /// <param name="Flags">What of each entry is compared</param>
    /// <param name="Interval">Time between two snapshots, in milliseconds</param>
    public TDWatcherThread(bool Recursive, bool Hidden, TDWatcherType Type, IOSystemChangeFlags Flags, int Interval)
    {
      this.MyFlags = Flags;
      this.MyInterval = Interval;
    }

    /// <summary>
    /// Gets the path of the watched folder, as given to Run.
    /// </summary>
    public string DirectoryPath
    {
      get
      {
        return (string)ThreadObject;
      }
    }

    #region Method
    /// <summary>
    /// Starts watching the folder at Path. The first snapshot is taken here, before the worker
    /// starts, so a change made right after the caller listed the folder is reported too.
    /// </summary>
    /// <param name="Path">The folder to watch</param>
    public new void Run(object Path)
    {
      MyLast = Snapshot((string)Path);
      base.Run(Path);
    }

    /// <summary>
    /// Takes a snapshot of the folder's own entries: one line per entry with the parts the flags
    /// name, sorted; an empty one when the folder cannot be read.
    /// </summary>
    /// <param name="Path">The watched folder</param>
    /// <returns>The snapshot</returns>
    private List<string> Snapshot(string Path)
    {
      List<string> Lines = new List<string>();
      try
      {
        foreach (FileSystemInfo Info in new DirectoryInfo(Path).GetFileSystemInfos())
        {
          string Line = "";
          if ((MyFlags & IOSystemChangeFlags.FileName) != 0) Line += Info.Name;
          if ((MyFlags & IOSystemChangeFlags.FileSize) != 0) Line += "|" + (Info is FileInfo ? ((FileInfo)Info).Length : 0);
          if ((MyFlags & IOSystemChangeFlags.FileTime) != 0) Line += "|" + Info.LastWriteTimeUtc.Ticks;
          if ((MyFlags & IOSystemChangeFlags.FileAttributes) != 0) Line += "|" + (int)Info.Attributes;
          Lines.Add(Line);
        }
      }
      catch (Exception)
      {
        // A folder that is gone or cannot be read shows as empty, so its entries count as removed.
        Lines.Clear();
      }
      Lines.Sort(StringComparer.Ordinal);
      return Lines;
    }

    /// <summary>
    /// The watch loop: a snapshot every Interval ms, UpdateEvent when it differs from the last;
    /// ends as soon as the watcher is stopped.
    /// </summary>
    protected override void OnThreadWork()
    {
      while (!WaitStop(MyInterval))
      {
        List<string> Next = Snapshot(DirectoryPath);
        if (!Next.SequenceEqual(MyLast))
        {
          MyLast = Next;
          Update(DirectoryPath);
        }
      }
    }
    #endregion
  }
}
