namespace TDFileShredder
{
  /// <summary>
  /// Index of the sub-items of a row in the shred list, in the order MakeRowItem adds them.
  /// </summary>
  public enum TDFileShredderItemIndex
  {
    /// <summary>
    /// The name of the file or folder; a notice from the shared memory puts the old name here.
    /// </summary>
    FileSourceName = 3,
    /// <summary>
    /// The full path, or the status text of the row.
    /// </summary>
    FileStatusText = 4
  }
}
