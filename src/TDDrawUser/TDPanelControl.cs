using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TDDrawUser
{
  /// <summary>
  /// A panel that keeps its controls where they were placed: filling it less margins, or at a
  /// distance from a chosen edge. It lays them out again whenever it is resized.
  /// </summary>
  public class TDPanelControl : Control
  {
    /// <summary>
    /// One step per control that puts it in place for the panel's current size.
    /// </summary>
    private List<Action> MyLayoutList = new List<Action>();

    /// <summary>
    /// Adds a control that fills the panel less the margins.
    /// </summary>
    /// <param name="Visible">Whether the control is shown.</param>
    /// <param name="Left">Margin from the left edge.</param>
    /// <param name="Top">Margin from the top edge.</param>
    /// <param name="Right">Margin from the right edge.</param>
    /// <param name="Bottom">Margin from the bottom edge.</param>
    /// <param name="Item">The control.</param>
    public void AddControl(bool Visible, int Left, int Top, int Right, int Bottom, Control Item)
    {
      Item.Visible = Visible;
      Controls.Add(Item);
      MyLayoutList.Add(() => Item.Bounds = new Rectangle(Left, Top, Width - Left - Right, Height - Top - Bottom));
    }

    /// <summary>
    /// Adds a control of a fixed size whose top-left corner stays X from the left or right edge
    /// and Y from the top or bottom edge.
    /// </summary>
    /// <param name="Visible">Whether the control is shown.</param>
    /// <param name="Horizontal">The edge X is measured from.</param>
    /// <param name="Vertical">The edge Y is measured from.</param>
    /// <param name="X">Distance of the control's left side from that edge.</param>
    /// <param name="Y">Distance of the control's top side from that edge.</param>
    /// <param name="Item">The control.</param>
    /// <param name="ItemSize">The control's size.</param>
    public void AddControl(bool Visible, TDHorizontalAlignment Horizontal, TDVerticalAlignment Vertical, int X, int Y, Control Item, Size ItemSize)
    {
      Item.Visible = Visible;
      Controls.Add(Item);
      MyLayoutList.Add(() => Item.Bounds = new Rectangle(
        Horizontal == TDHorizontalAlignment.TDHorizontalAlignmentLeft ? X : Width - X,
        Vertical == TDVerticalAlignment.TDVerticalAlignmentTop ? Y : Height - Y,
        ItemSize.Width, ItemSize.Height));
    }

    /// <summary>
    /// Puts every control in place for the panel's current size.
    /// </summary>
    public void UpdatePanel()
    {
      foreach (Action Layout in MyLayoutList)
        Layout();
    }

    /// <summary>
    /// Lays the controls out again for the new size.
    /// </summary>
    /// <param name="e">Passed on to the base class.</param>
    protected override void OnResize(EventArgs e)
    {
      UpdatePanel();
      base.OnResize(e);
    }
  }
}
