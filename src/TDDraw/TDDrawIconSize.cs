namespace TDDraw
{
  /// <summary>
  /// Which of the host's file-type icon sizes to take.
  /// </summary>
  public enum TDDrawIconSize
  {
    /// <summary>
    /// The small icons (16 pixels at normal DPI).
    /// </summary>
    Small,

    /// <summary>
    /// The normal icons (32 pixels at normal DPI).
    /// </summary>
    Normal,

    /// <summary>
    /// The large icons (48 pixels and more).
    /// </summary>
    Large
  }
}
