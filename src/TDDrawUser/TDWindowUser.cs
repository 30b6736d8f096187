using System;
using System.Drawing;
using System.Windows.Forms;

namespace TDDrawUser
{
  /// <summary>
  /// A window without the system's border: under Xvfb there is no window manager, so the frame
  /// control set as Device.MainControl draws the caption and border and fills the whole form.
  /// </summary>
  public class TDWindowUser : Form
  {
    /// <summary>
    /// Creates the window with its title; it is placed where Device.ResizeWindow puts it.
    /// </summary>
    /// <param name="Title">The title the frame shows in its caption.</param>
    public TDWindowUser(string Title)
    {
      Text = Title;
      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.Manual;
      Device = new TDWindowDevice(this);
    }

    /// <summary>
    /// When true a user close hides the window instead of disposing it, so it can be shown again.
    /// </summary>
    public bool KeepAlive { get; set; }

    /// <summary>
    /// The settings of the window: frame control, minimum size, bounds, modal use and closing.
    /// </summary>
    public TDWindowDevice Device { get; private set; }

    /// <summary>
    /// The reason of the last close request, kept to see whether a modal Show ended by
    /// Application.Exit.
    /// </summary>
    private CloseReason MyCloseReason;

    /// <summary>
    /// Shows the window: modal (ShowDialog) when Device.UseModal is set, otherwise normally.
    /// A modal window ended by Application.Exit passes the exit on: Mono's modal loop takes its
    /// quit message, so the following Application.Run would never return.
    /// </summary>
    public new void Show()
    {
      if (Device.UseModal)
      {
        ShowDialog();
        if (MyCloseReason == CloseReason.ApplicationExitCall)
          Application.Exit();
      }
      else
        base.Show();
    }

    /// <summary>
    /// Shows the window modal, as Form.ShowDialog. The last result is cleared first: Mono keeps
    /// it, and a window shown again would end at once with it.
    /// </summary>
    /// <returns>The result the dialog ended with (Cancel when closed by the user).</returns>
    public new DialogResult ShowDialog()
    {
      DialogResult = DialogResult.None;
      MyCloseReason = CloseReason.None;
      return base.ShowDialog();
    }

    /// <summary>
    /// A user close of a KeepAlive window that is not modal only hides it. A modal window ends
    /// its ShowDialog and is kept as Windows Forms keeps every dialog.
    /// </summary>
    /// <param name="e">The close request.</param>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      MyCloseReason = e.CloseReason;
      if (KeepAlive && e.CloseReason == CloseReason.UserClosing && !Modal)
      {
        e.Cancel = true;
        Hide();
      }
      base.OnFormClosing(e);
    }

    /// <summary>
    /// Gives the size to open a window with: the wanted size, not larger than the given percent
    /// of the primary screen's working area and not smaller than the minimum size.
    /// </summary>
    /// <param name="WindowSize">The wanted size.</param>
    /// <param name="MinimumSize">The smallest size allowed.</param>
    /// <param name="Percent">The largest size in percent of the working area.</param>
    /// <returns>The size to use.</returns>
    public static Size GetReferenceWindowSize(Size WindowSize, Size MinimumSize, int Percent)
    {
      Rectangle Area = Screen.PrimaryScreen.WorkingArea;
      int Width = Math.Min(WindowSize.Width, Area.Width * Percent / 100);
      int Height = Math.Min(WindowSize.Height, Area.Height * Percent / 100);
      return new Size(Math.Max(Width, MinimumSize.Width), Math.Max(Height, MinimumSize.Height));
    }
  }
}
