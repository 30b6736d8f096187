using System;
using System.Collections.Generic;
using System.Drawing;

namespace TDDraw
{
  /// <summary>
  /// Hands out one file-type image per file extension and keeps it for the next ask. The host's
  /// file-type icons do not exist here, so each image is a blank placeholder of the asked size.
  /// </summary>
  public class TDDrawIconDictionary
  {
    #region Variable
    /// <summary>
    /// Size of the images handed out.
    /// </summary>
    private Size MyImageSize;

    /// <summary>
    /// Images made so far, by extension.
    /// </summary>
    private Dictionary<string, TDDrawImage> MyImages;
    #endregion

    #region Method
    /// <summary>
    /// Creates the dictionary.
    /// </summary>
    /// <param name="IconSize">Which of the host's icon sizes would be taken.</param>
    /// <param name="ImageSize">Size of the images handed out.</param>
    public TDDrawIconDictionary(TDDrawIconSize IconSize, Size ImageSize)
    {
      MyImageSize = ImageSize;
      MyImages = new Dictionary<string, TDDrawImage>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns the image for the extension, made on the first ask and kept after that.
    /// </summary>
    /// <param name="Extension">The file extension.</param>
    public TDDrawImage GetImageFromFileExtension(string Extension)
    {
      TDDrawImage Image;
      if (!MyImages.TryGetValue(Extension, out Image))
      {
        Image = new TDDrawImage(MyImageSize.Width, MyImageSize.Height);
        MyImages.Add(Extension, Image);
      }
      return Image;
    }
    #endregion
  }
}
