namespace IOSystem
{
  /// <summary>
  /// The state of an IOShredder; the main window shows the name in the row text.
  /// </summary>
  public enum IOShredderError
  {
    /// <summary>
    /// No error.
    /// </summary>
    Normal,

    /// <summary>
    /// The file is in use by another holder.
    /// </summary>
    Busy,

    /// <summary>
    /// The file or folder does not exist.
    /// </summary>
    NotFound,

    /// <summary>
    /// The file could not be opened for another reason (no access).
    /// </summary>
    AccessDenied,

    /// <summary>
    /// Overwriting the file failed.
    /// </summary>
    WriteError,

    /// <summary>
    /// Truncating, renaming or deleting the file, or removing the folder, failed.
    /// </summary>
    DeleteError
  }
}
