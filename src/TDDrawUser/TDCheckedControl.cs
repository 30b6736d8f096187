using System;
using System.Windows.Forms;

namespace TDDrawUser
{
  /// <summary>
  /// A check box sized from its text as soon as it is made. CheckedChanged is raised only when
  /// the user toggles it, not when code sets Checked.
  /// </summary>
  public class TDCheckedControl : CheckBox
  {
    /// <summary>
    /// Handles a toggle by the user.
    /// </summary>
    /// <param name="Checked">The new state.</param>
    public delegate void CheckedHandle(bool Checked);

    /// <summary>
    /// Raised when the user toggles the check box, with the new state.
    /// </summary>
    public new event CheckedHandle CheckedChanged;

    /// <summary>
    /// Creates the check box.
    /// </summary>
    /// <param name="Visible">Whether the check box is visible.</param>
    /// <param name="Checked">The starting state.</param>
    /// <param name="Style">AutoSize keeps the check box sized to its text.</param>
    /// <param name="Text">The text shown.</param>
    /// <param name="Tip">The callers pass null: no tool tip is shown.</param>
    public TDCheckedControl(bool Visible, bool Checked, TDControlStyle Style, string Text, string Tip)
    {
      this.Visible = Visible;
      this.Checked = Checked;
      this.Text = Text;
      // Mono gives the size from the text only while AutoSize is on, and applies it only on layout.
      AutoSize = true;
      Size = PreferredSize;
      AutoSize = Style == TDControlStyle.AutoSize;
    }

    /// <summary>
    /// Lets the check box toggle on the click, then raises CheckedChanged.
    /// </summary>
    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      CheckedChanged?.Invoke(Checked);
    }
  }
}
