using System;
using System.Windows.Forms;

namespace TDDrawUser
{
  /// <summary>
  /// A push button sized to its text, raising ButtonClick when clicked.
  /// </summary>
  public class TDButtonControl : Button
  {
    /// <summary>
    /// Handles a click on the button.
    /// </summary>
    public delegate void ButtonClickHandle();

    /// <summary>
    /// Raised when the button is clicked.
    /// </summary>
    public event ButtonClickHandle ButtonClick;

    /// <summary>
    /// Creates the button.
    /// </summary>
    /// <param name="Visible">Whether the button is visible.</param>
    /// <param name="Text">The text shown.</param>
    /// <param name="Padding">The space in pixels around the text, on every side.</param>
    public TDButtonControl(bool Visible, string Text, int Padding)
    {
      this.Visible = Visible;
      this.Text = Text;
      this.Padding = new Padding(Padding);
      AutoSize = true;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      // Mono sizes an AutoSize button only on layout, which comes after the callers read the size.
      Size = PreferredSize;
    }

    /// <summary>
    /// Repaints the button, for example after Enabled changed.
    /// </summary>
    public void DrawControl()
    {
      Invalidate();
    }

    /// <summary>
    /// Raises ButtonClick after the click.
    /// </summary>
    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      ButtonClick?.Invoke();
    }
  }
}
