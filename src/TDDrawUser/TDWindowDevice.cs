using System;
using System.Drawing;
using System.Windows.Forms;

namespace TDDrawUser
{
  /// <summary>
  /// The settings of a TDWindowUser: the control that fills it, its minimum size and region, its
  /// bounds, whether it shows modal, and the ways to close it.
  /// </summary>
  public class TDWindowDevice
  {
    /// <summary>
    /// The window these settings belong to.
    /// </summary>
    private Form MyWindow;

    /// <summary>
    /// The control that fills the window.
    /// </summary>
    private Control MyMainControl;

    /// <summary>
    /// Creates the settings of a window.
    /// </summary>
    /// <param name="Window">The window.</param>
    internal TDWindowDevice(Form Window)
    {
      MyWindow = Window;
    }

    /// <summary>
    /// The control that fills the window (its TDMainFrameControl); it is added docked to fill.
    /// </summary>
    public Control MainControl
    {
      get { return MyMainControl; }
      set
      {
        MyMainControl = value;
        value.Dock = DockStyle.Fill;
        MyWindow.Controls.Add(value);
      }
    }

    /// <summary>
    /// The window's minimum size; resizing from the frame stops there.
    /// </summary>
    public Size MinimumSize
    {
      get { return MyWindow.MinimumSize; }
      set { MyWindow.MinimumSize = value; }
    }

    /// <summary>
    /// The window's region.
    /// </summary>
    public Region Region
    {
      get { return MyWindow.Region; }
      set { MyWindow.Region = value; }
    }

    /// <summary>
    /// When true TDWindowUser.Show shows the window modal.
    /// </summary>
    public bool UseModal { get; set; }

    /// <summary>
    /// Sets the window's bounds; as on Windows the size does not go below MinimumSize.
    /// </summary>
    /// <param name="X">Left edge on the screen.</param>
    /// <param name="Y">Top edge on the screen.</param>
    /// <param name="Width">Width.</param>
    /// <param name="Height">Height.</param>
    public void ResizeWindow(int X, int Y, int Width, int Height)
    {
      MyWindow.Bounds = new Rectangle(X, Y, Math.Max(Width, MinimumSize.Width), Math.Max(Height, MinimumSize.Height));
    }

    /// <summary>
    /// Closes the window as the user's click on the close button does: the frame raises its
    /// CloseEvent, then the window closes (a KeepAlive window hides, a modal one returns Cancel).
    /// </summary>
    public void CloseWindow()
    {
      ((TDMainFrameControl)MyMainControl).CloseWindow();
    }

    /// <summary>
    /// Ends a modal ShowDialog of the window with this result.
    /// </summary>
    /// <param name="Result">The result ShowDialog returns.</param>
    public void SetDialogResult(DialogResult Result)
    {
      MyWindow.DialogResult = Result;
    }
  }
}
