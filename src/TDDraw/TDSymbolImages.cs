namespace TDDraw
{
  /// <summary>
  /// The shared symbol images. Their art is not part of this project, so each is a blank
  /// placeholder of its size.
  /// </summary>
  public static class TDSymbolImages
  {
    /// <summary>
    /// The small folder symbol image.
    /// </summary>
    private static TDDrawImage MyFolderSmall = new TDDrawImage(16, 16);

    /// <summary>
    /// The folder symbol in the small symbol size (16 x 16), a blank placeholder.
    /// </summary>
    public static TDDrawImage FolderSmall { get { return MyFolderSmall; } }
  }
}
