using System;
using System.IO;

namespace IOSystem
{
  /// <summary>
  /// File operations and file name parts; the bool methods report a failure with false.
  /// </summary>
  public static class IOFile
  {
    /// <summary>
    /// Runs one file-system step: true when it worked, false when it threw.
    /// </summary>
    /// <param name="Step">The step</param>
    internal static bool Try(Action Step)
    {
      try
      {
        Step();
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Tells whether the file exists.
    /// </summary>
    /// <param name="Path">File path</param>
    public static bool Exists(string Path)
    {
      return File.Exists(Path);
    }

    /// <summary>
    /// Deletes the file.
    /// </summary>
    /// <param name="Path">File path</param>
    public static bool Delete(string Path)
    {
      return Try(() => File.Delete(Path));
    }

    /// <summary>
    /// Moves (renames) the file.
    /// </summary>
    /// <param name="SourcePath">Current file path</param>
    /// <param name="TargetPath">New file path</param>
    public static bool Move(string SourcePath, string TargetPath)
    {
      return Try(() => File.Move(SourcePath, TargetPath));
    }

    /// <summary>
    /// Gets the extension of a file name, with its dot ("" when there is none).
    /// </summary>
    /// <param name="Path">File name or path</param>
    public static string GetExtension(string Path)
    {
      return System.IO.Path.GetExtension(Path);
    }

    /// <summary>
    /// Gets the file name of a path.
    /// </summary>
    /// <param name="Path">File path</param>
    public static string GetFileName(string Path)
    {
      return System.IO.Path.GetFileName(Path);
    }

    /// <summary>
    /// Gets the file name of a path without its extension.
    /// </summary>
    /// <param name="Path">File name or path</param>
    public static string GetFileNameWithoutExtension(string Path)
    {
      return System.IO.Path.GetFileNameWithoutExtension(Path);
    }

    /// <summary>
    /// Gets the entry of the file at Path, shown under Name; its Directory is Path without the
    /// file name. Null when the file does not exist.
    /// </summary>
    /// <param name="Name">The name the entry shows</param>
    /// <param name="Path">File path</param>
    public static IOSystemEntry GetEntry(string Name, string Path)
    {
      FileInfo Info = new FileInfo(Path);
      if (!Info.Exists) return null;

      IOSystemEntry Entry = new IOSystemEntry();
      Entry.Name = Name;
      Entry.Directory = Path.Substring(0, Path.Length - GetFileName(Path).Length);
      Entry.CreationTime = Info.CreationTime;
      Entry.Size = Info.Length;
      return Entry;
    }
  }
}
