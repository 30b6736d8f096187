using System;

namespace TDDrawUser
{
  /// <summary>
  /// One column of a TDColumnControl: its width, header text and style.
  /// </summary>
  public class TDColumnItem
  {
    #region Property
    /// <summary>
    /// Gets or sets the width of the column's content; the drawn width adds the control's TextPadding.
    /// </summary>
    public int Width { get; set; }

    /// <summary>
    /// Gets the header text (null for a column without a header text).
    /// </summary>
    public string Text { get; private set; }

    /// <summary>
    /// Gets how the column is sized and aligned.
    /// </summary>
    public TDColumnStyleFlags Style { get; private set; }

    /// <summary>
    /// Gets or sets the caller's object for this column.
    /// </summary>
    public object Tag { get; set; }

    /// <summary>
    /// Gets whether the column takes the width left in the control: a text column without AutoSize.
    /// </summary>
    internal bool Fill
    {
      get
      {
        return this.Text != null && (this.Style & TDColumnStyleFlags.AutoSize) == 0;
      }
    }
    #endregion
    #region Constructor
    /// <summary>
    /// Creates a column of a fixed content width with no header text.
    /// </summary>
    /// <param name="Width">Content width; the drawn width is Width + TextPadding.Horizontal</param>
    /// <param name="Tag">The caller's object</param>
    public TDColumnItem(int Width, object Tag)
    {
      this.Width = Width;
      this.Tag = Tag;
    }

    /// <summary>
    /// Creates a column with a header text; AutoSize sizes it to its widest text, TextLeft aligns left.
    /// </summary>
    /// <param name="Style">Sizing and alignment</param>
    /// <param name="Text">Header text</param>
    /// <param name="Tag">The caller's object</param>
    public TDColumnItem(TDColumnStyleFlags Style, string Text, object Tag)
    {
      this.Style = Style;
      this.Text = Text;
      this.Tag = Tag;
    }
    #endregion
  }
}
