using System.Collections.Generic;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// One row of a TDColumnControl: one sub-item per column, in column order.
  /// </summary>
  public class TDRowItem
  {
    #region Property
    /// <summary>
    /// Gets or sets the caller's object for this row.
    /// </summary>
    public object Tag { get; set; }

    /// <summary>
    /// Gets or sets the sub-items, one per column.
    /// </summary>
    public List<TDRowSubItem> ItemList { get; set; }
    #endregion
    #region Constructor
    /// <summary>
    /// Creates an empty row.
    /// </summary>
    public TDRowItem()
    {
      this.ItemList = new List<TDRowSubItem>();
    }

    /// <summary>
    /// Creates an empty row that carries the caller's object.
    /// </summary>
    /// <param name="Tag">The caller's object</param>
    public TDRowItem(object Tag) : this()
    {
      this.Tag = Tag;
    }
    #endregion
    #region Public method
    /// <summary>
    /// Adds a clickable image cell; a null image shows cell StripIndex of the control's ImageStrip.
    /// </summary>
    /// <param name="Image">Image, or null for the strip cell</param>
    /// <param name="StripIndex">Cell of the image strip</param>
    public void AddImageClickable(TDDrawImage Image, int StripIndex)
    {
      this.ItemList.Add(new TDRowSubItem { Image = Image, ImageIndex = StripIndex, Clickable = true });
    }

    /// <summary>
    /// Adds an image cell.
    /// </summary>
    /// <param name="Image">Image drawn at the control's ImageLocation</param>
    public void AddImage(TDDrawImage Image)
    {
      this.AddImage(Image, -1);
    }

    /// <summary>
    /// Adds an image cell with an image index.
    /// </summary>
    /// <param name="Image">Image drawn at the control's ImageLocation</param>
    /// <param name="Index">Kept in the sub-item's ImageIndex</param>
    public void AddImage(TDDrawImage Image, int Index)
    {
      this.ItemList.Add(new TDRowSubItem { Image = Image, ImageIndex = Index });
    }

    /// <summary>
    /// Adds a black text cell.
    /// </summary>
    /// <param name="Text">Text</param>
    public void AddText(string Text)
    {
      this.AddRowSelectableText(Text, 0xFF000000);
    }

    /// <summary>
    /// Adds a text cell drawn in the given colour.
    /// </summary>
    /// <param name="Text">Text</param>
    /// <param name="Color">Text colour as ARGB</param>
    public void AddRowSelectableText(string Text, uint Color)
    {
      this.ItemList.Add(new TDRowSubItem { Text = Text, TextColor = Color, ImageIndex = -1 });
    }
    #endregion
  }
}
