namespace IOSystem
{
  /// <summary>
  /// The kind of a drive (volume); the values follow System.IO.DriveType.
  /// </summary>
  public enum IOSystemVolumeType
  {
    /// <summary>
    /// The kind is not known.
    /// </summary>
    Unknown,

    /// <summary>
    /// The drive has no root folder.
    /// </summary>
    NoRootDirectory,

    /// <summary>
    /// A removable drive.
    /// </summary>
    Removable,

    /// <summary>
    /// A fixed (hard) disk.
    /// </summary>
    Fixed,

    /// <summary>
    /// A network drive.
    /// </summary>
    Network,

    /// <summary>
    /// An optical disc drive.
    /// </summary>
    CDRom,

    /// <summary>
    /// A RAM disk.
    /// </summary>
    Ram
  }
}
