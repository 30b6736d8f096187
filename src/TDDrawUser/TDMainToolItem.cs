using System;
using System.Drawing;

namespace TDDrawUser
{
  /// <summary>
  /// One tool on the tool bar of a TDMainFrameControl: an image cell of the frame's ToolImage,
  /// with or without text, or an empty gap.
  /// </summary>
  public class TDMainToolItem
  {
    /// <summary>
    /// Creates a tool; the frame's AddTool methods call this.
    /// </summary>
    /// <param name="ID">The number ToolClickEvent reports.</param>
    /// <param name="ImageIndex">The cell of the frame's ToolImage; -1 for an empty gap.</param>
    /// <param name="Text">The text right of the image, or null.</param>
    /// <param name="TextColor">The text's colour as 0xAARRGGBB.</param>
    /// <param name="Tip">The tool tip, or null.</param>
    internal TDMainToolItem(int ID, int ImageIndex, string Text, uint TextColor, string Tip)
    {
      this.ID = ID;
      this.ImageIndex = ImageIndex;
      this.Text = Text;
      this.TextColor = TextColor;
      this.Tip = Tip;
      Enabled = true;
    }

    /// <summary>
    /// A disabled tool is drawn grey and does not click; call the frame's UpdateToolClip after a change.
    /// </summary>
    public bool Enabled { get; set; }

    /// <summary>
    /// The number ToolClickEvent reports.
    /// </summary>
    internal int ID { get; private set; }

    /// <summary>
    /// The cell of the frame's ToolImage; -1 for an empty gap.
    /// </summary>
    internal int ImageIndex { get; private set; }

    /// <summary>
    /// The text right of the image, or null.
    /// </summary>
    internal string Text { get; private set; }

    /// <summary>
    /// The text's colour as 0xAARRGGBB.
    /// </summary>
    internal uint TextColor { get; private set; }

    /// <summary>
    /// The tool tip, or null.
    /// </summary>
    internal string Tip { get; private set; }

    /// <summary>
    /// Where the frame draws the tool, in the frame's coordinates.
    /// </summary>
    internal Rectangle Bounds { get; set; }
  }
}
