using System;

namespace IOSystem
{
  /// <summary>
  /// One file or folder found in the file system, as IODirectory.FindEntry and IOFile.GetEntry
  /// report it.
  /// </summary>
  public class IOSystemEntry
  {
    /// <summary>
    /// Gets or sets whether the entry is a folder.
    /// </summary>
    public bool IsDirectory { get; set; }

    /// <summary>
    /// Gets or sets the name of the entry (without its folder).
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the folder of the entry, always ending in one separator.
    /// </summary>
    public string Directory { get; set; }

    /// <summary>
    /// Gets the full path of the entry: Directory followed by Name.
    /// </summary>
    public string Path { get { return Directory + Name; } }

    /// <summary>
    /// Gets or sets the creation time of the entry.
    /// </summary>
    public DateTime CreationTime { get; set; }

    /// <summary>
    /// Gets or sets the size of a file in bytes; 0 for folders.
    /// </summary>
    public long Size { get; set; }
  }
}
