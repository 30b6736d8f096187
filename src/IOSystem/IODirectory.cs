using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IOSystem
{
  /// <summary>
  /// Folder operations; the bool methods report a failure with false.
  /// </summary>
  public static class IODirectory
  {
    #region Property
    /// <summary>
    /// Gets the separator between the parts of a path.
    /// </summary>
    public static string DirectorySeparator { get { return System.IO.Path.DirectorySeparatorChar.ToString(); } }
    #endregion
    #region Public method
    /// <summary>
    /// Tells whether the folder exists.
    /// </summary>
    /// <param name="Path">Folder path</param>
    public static bool Exists(string Path)
    {
      return Directory.Exists(Path);
    }

    /// <summary>
    /// Creates the folder (and its missing parents).
    /// </summary>
    /// <param name="Path">Folder path</param>
    public static bool Create(string Path)
    {
      return IOFile.Try(() => Directory.CreateDirectory(Path));
    }

    /// <summary>
    /// Removes the folder when it is empty; false when it is not empty or cannot be removed.
    /// </summary>
    /// <param name="Path">Folder path</param>
    public static bool Remove(string Path)
    {
      return IOFile.Try(() => Directory.Delete(Path, false));
    }

    /// <summary>
    /// Tells whether the folder exists and holds no entry.
    /// </summary>
    /// <param name="Path">Folder path</param>
    public static bool IsEmpty(string Path)
    {
      try
      {
        return !Directory.EnumerateFileSystemEntries(Path).Any();
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Moves (renames) the folder.
    /// </summary>
    /// <param name="SourcePath">Current folder path</param>
    /// <param name="TargetPath">New folder path</param>
    public static bool Move(string SourcePath, string TargetPath)
    {
      return IOFile.Try(() => Directory.Move(SourcePath, TargetPath));
    }

    /// <summary>
    /// Gets the last part of a folder path (a trailing separator is ignored).
    /// </summary>
    /// <param name="Path">Folder path</param>
    public static string GetName(string Path)
    {
      return new DirectoryInfo(Path).Name;
    }

    /// <summary>
    /// Gets the root of a path, ending in a separator.
    /// </summary>
    /// <param name="Path">File or folder path</param>
    public static string GetPathRootWithSeparator(string Path)
    {
      string Root = System.IO.Path.GetPathRoot(Path);
      if (!Root.EndsWith(DirectorySeparator)) Root += DirectorySeparator;
      return Root;
    }

    /// <summary>
    /// Lists the entries of a folder, hidden ones included. Entries of the folder itself get the
    /// path as given plus one separator as Directory. With Recursive the whole tree below is
    /// listed and every folder comes after everything inside it, so the list can be removed in
    /// order. A folder that cannot be read gives no entries.
    /// </summary>
    /// <param name="Files">List files</param>
    /// <param name="Directories">List folders</param>
    /// <param name="Unused">Not used (every caller passes false)</param>
    /// <param name="Recursive">List the whole tree below the folder</param>
    /// <param name="Path">Folder path</param>
    public static IOSystemEntry[] FindEntry(bool Files, bool Directories, bool Unused, bool Recursive, string Path)
    {
      if (!Path.EndsWith(DirectorySeparator)) Path += DirectorySeparator;
      List<IOSystemEntry> EntryList = new List<IOSystemEntry>();
      FindEntry(Files, Directories, Recursive, Path, EntryList);
      return EntryList.ToArray();
    }
    #endregion
    #region Private method
    /// <summary>
    /// Adds the entries of one folder to the list (see the public FindEntry).
    /// </summary>
    /// <param name="Files">List files</param>
    /// <param name="Directories">List folders</param>
    /// <param name="Recursive">List the whole tree below the folder</param>
    /// <param name="Path">Folder path, ending in a separator</param>
    /// <param name="EntryList">The list to fill</param>
    private static void FindEntry(bool Files, bool Directories, bool Recursive, string Path, List<IOSystemEntry> EntryList)
    {
      FileSystemInfo[] InfoArray;
      try
      {
        InfoArray = new DirectoryInfo(Path).GetFileSystemInfos();
      }
      catch (Exception)
      {
        return;
      }

      foreach (FileSystemInfo Info in InfoArray)
      {
        bool IsDirectory = (Info.Attributes & FileAttributes.Directory) != 0;
        if (IsDirectory && Recursive && (Info.Attributes & FileAttributes.ReparsePoint) == 0)
        {
          // The contents come first; a linked folder is not entered, so nothing outside the
          // tree is listed (removing the link leaves its target alone).
          FindEntry(Files, Directories, true, Path + Info.Name + DirectorySeparator, EntryList);
        }
        if (IsDirectory ? !Directories : !Files) continue;

        IOSystemEntry Entry = new IOSystemEntry();
        Entry.IsDirectory = IsDirectory;
        Entry.Name = Info.Name;
        Entry.Directory = Path;
        Entry.CreationTime = Info.CreationTime;
        Entry.Size = IsDirectory ? 0 : ((FileInfo)Info).Length;
        EntryList.Add(Entry);
      }
    }
    #endregion
  }
}
