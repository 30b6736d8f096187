using System.Drawing;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// Shows one cell of an image strip; the cells are ImageSize wide and lie side by side.
  /// </summary>
  public class TDImageStripControl : Control
  {
    #region Variable
    /// <summary>
    /// The image strip.
    /// </summary>
    private TDDrawImage MyStrip;

    /// <summary>
    /// The size of one cell.
    /// </summary>
    private Size MyImageSize;

    /// <summary>
    /// The index of the cell shown.
    /// </summary>
    private int MyImageStripIndex;
    #endregion

    /// <summary>
    /// Creates the control, as large as one cell.
    /// </summary>
    /// <param name="Visible">Whether the control is visible.</param>
    /// <param name="Mode">How the image is drawn; both modes draw it as it is.</param>
    /// <param name="Style">The control style; the size is the cell size either way.</param>
    /// <param name="Strip">The image strip.</param>
    /// <param name="ImageSize">The size of one cell.</param>
    public TDImageStripControl(bool Visible, TDDrawMode Mode, TDControlStyle Style, TDDrawImage Strip, Size ImageSize)
    {
      this.Visible = Visible;
      MyStrip = Strip;
      MyImageSize = ImageSize;
      Size = ImageSize;
    }

    /// <summary>
    /// Gets or sets the index of the cell shown.
    /// </summary>
    public int ImageStripIndex
    {
      get
      {
        return MyImageStripIndex;
      }
      set
      {
        MyImageStripIndex = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Draws the cell centred in the control.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Rectangle Target = new Rectangle((Width - MyImageSize.Width) / 2, (Height - MyImageSize.Height) / 2, MyImageSize.Width, MyImageSize.Height);
      Rectangle Source = new Rectangle(MyImageStripIndex * MyImageSize.Width, 0, MyImageSize.Width, MyImageSize.Height);
      e.Graphics.DrawImage(MyStrip.Bitmap, Target, Source, GraphicsUnit.Pixel);
    }
  }
}
