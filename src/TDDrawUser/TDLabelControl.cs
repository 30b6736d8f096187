using System.Windows.Forms;

namespace TDDrawUser
{
  /// <summary>
  /// A text label with a tool tip, sized from its text as soon as it is made so that windows can
  /// lay it out before it is shown.
  /// </summary>
  public class TDLabelControl : Label
  {
    /// <summary>
    /// Creates the label.
    /// </summary>
    /// <param name="Visible">Whether the label is visible.</param>
    /// <param name="Style">AutoSize keeps the label sized to its text.</param>
    /// <param name="Text">The text shown.</param>
    /// <param name="Tip">The tool tip text.</param>
    public TDLabelControl(bool Visible, TDControlStyle Style, string Text, string Tip)
    {
      this.Visible = Visible;
      this.Text = Text;
      AutoSize = Style == TDControlStyle.AutoSize;
      // Mono sizes an AutoSize label only on layout, which comes after the callers read the size.
      Size = PreferredSize;
      // The tool tip stays alive through the label's mouse events it handles.
      new ToolTip().SetToolTip(this, Tip);
    }
  }
}
