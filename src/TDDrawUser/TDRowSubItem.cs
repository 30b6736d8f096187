using System;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// One cell of a TDRowItem: an image, a cell of the control's image strip, or a coloured text.
  /// </summary>
  public class TDRowSubItem
  {
    /// <summary>
    /// Gets or sets the image drawn at the control's ImageLocation; null for a strip cell or a text.
    /// </summary>
    public TDDrawImage Image { get; set; }

    /// <summary>
    /// Gets or sets the cell of the control's ImageStrip drawn when Image and Text are null.
    /// </summary>
    public int ImageIndex { get; set; }

    /// <summary>
    /// Gets or sets the text drawn in the cell; null for an image.
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// Gets or sets the text colour as ARGB.
    /// </summary>
    public uint TextColor { get; set; }

    /// <summary>
    /// Gets or sets whether a click on the cell raises the control's ClickEvent instead of selecting the row.
    /// </summary>
    public bool Clickable { get; set; }
  }
}
