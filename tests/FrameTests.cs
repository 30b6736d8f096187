/*
 * These tests drive the TDDrawUser frame, panel and window classes directly, without the file
 * shredder window. The panel tests anchor plain controls, resize the panel and compare the bounds
 * that come out. ClickFrame turns a target rectangle into a left-button press and release at its
 * centre, so tool and close buttons react as they would to the mouse. CreateWindow puts such a
 * frame into a 300 by 200 KeepAlive window, which the close and modal tests then show, click and
 * show again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TDDrawUser;
using Xunit;

namespace FileShredder.Tests
{
  public class FrameTests
  {
    // A frame the tests click as the mouse would.
    class ClickFrame : TDMainFrameControl
    {
      public ClickFrame() : base(true, true, false, false, 200) { ToolImageSize = new Size(20, 20); }

      public void Click(Rectangle Target)
      {
        // Clicks the centre of the target; for example Rectangle(10, 4, 20, 20) is hit at (20,
        // 14). Down and up share the same arguments, so a handler that acts on release sees the
        // same point as the press.
        MouseEventArgs Args = new MouseEventArgs(MouseButtons.Left, 1, Target.X + Target.Width / 2, Target.Y + Target.Height / 2, 0);
        OnMouseDown(Args);
        OnMouseUp(Args);
      }
    }

    static TDWindowUser CreateWindow(ClickFrame Frame)
    {
      TDWindowUser Window = new TDWindowUser("Test");
      // KeepAlive is what the close and modal tests rely on when they check that the window is
      // hidden but not disposed, and that it can be shown again.
      Window.KeepAlive = true;
      Window.Device.MainControl = Frame;
      Window.Device.ResizeWindow(0, 0, 300, 200);
      return Window;
    }

    [Fact]
    public void ListAndLegendPlacedAsInstallPanelDoNotOverlap()
    {
      using (TDPanelControl Panel = new TDPanelControl())
      {
        Control List = new Control(), Image = new Control(), Label = new Control();
        // StartPos is (16 + 5) * 5 + 10 = 115: the room left below the list for five legend rows
        // of label height plus spacing, and 10 more.
        int Space = 5, LabelHeight = 16, StartPos = (LabelHeight + Space) * 5 + 10;
        Panel.Size = new Size(300, 400);
        // The list keeps Space on the left and right, starts at the top, and leaves StartPos at
        // the bottom; at 300 by 400 that gives (5, 0, 290, 285).
        Panel.AddControl(true, Space, 0, Space, StartPos, List);
        // Bottom alignment measures StartPos - Space = 110 up from the bottom edge, so at 400 high
        // the image's top is 290, five pixels under the list's bottom at 285.
        Panel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, Space, StartPos - Space, Image, new Size(20, LabelHeight));
        Panel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, Space + 20, StartPos - Space, Label, new Size(80, LabelHeight));
        Panel.UpdatePanel();
        // The second size is set without another UpdatePanel, so the check shows that the layout
        // follows each resize on its own.
        foreach (Size PanelSize in new[] { new Size(300, 400), new Size(500, 700) })
        {
          Panel.Size = PanelSize;
          Assert.Equal(new Rectangle(Space, 0, PanelSize.Width - 2 * Space, PanelSize.Height - StartPos), List.Bounds);
          Assert.Equal(new Rectangle(Space, PanelSize.Height - StartPos + Space, 20, LabelHeight), Image.Bounds);
          // The image spans x 5 to 25 and the label starts at 25; Rectangle.IntersectsWith counts
          // only real overlap, so rectangles that touch at an edge still pass.
          Assert.False(List.Bounds.IntersectsWith(Image.Bounds) || List.Bounds.IntersectsWith(Label.Bounds) || Image.Bounds.IntersectsWith(Label.Bounds));
        }
      }
    }

    [Fact]
    public void RightAndBottomAlignmentMeasureFromThoseEdges()
    {
      using (TDPanelControl Panel = new TDPanelControl())
      {
        Control Button = new Control();
        Panel.Size = new Size(300, 200);
        // A right offset of 90 puts the left edge at 300 - 90 = 210, leaving 10 free beside the
        // 80-wide button; a bottom offset of 30 puts the top at 170.
        Panel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentRight, TDVerticalAlignment.TDVerticalAlignmentBottom, 90, 30, Button, new Size(80, 24));
        Panel.UpdatePanel();
        Assert.Equal(new Rectangle(210, 170, 80, 24), Button.Bounds);
        Panel.Size = new Size(400, 260);
        // After the resize the same offsets give 400 - 90 = 310 and 260 - 30 = 230, with the size
        // unchanged.
        Assert.Equal(new Rectangle(310, 230, 80, 24), Button.Bounds);
      }
    }

    [Fact]
    public void OnlyEnabledToolsRaiseToolClickEvent()
    {
      using (ClickFrame Frame = new ClickFrame())
      {
        Frame.Size = new Size(400, 300);
        Frame.AddToolEmpty();
        // The third argument, 7 here and 9 for Exit, is the ID that ToolClickEvent later reports.
        TDMainToolItem Shredder = Frame.AddToolImageTextButton(true, false, 7, 0, "Shredder", 0xFFD45714, "Tip");
        TDMainToolItem Exit = Frame.AddToolImageButton(true, false, 9, 1, "Exit");
        List<string> Clicks = new List<string>();
        // Each entry records the down flag and the ID, so a single click shows up as two entries,
        // first True and then False.
        Frame.ToolClickEvent += (Down, Item, ID) => Clicks.Add(Down + " " + ID);
        Shredder.Enabled = false;
        // While disabled, Shredder's click adds nothing, so the first two entries come from Exit.
        Frame.Click(Shredder.Bounds);
        Frame.Click(Exit.Bounds);
        Shredder.Enabled = true;
        Frame.Click(Shredder.Bounds);
        Assert.Equal(new[] { "True 9", "False 9", "True 7", "False 7" }, Clicks);
      }
    }

    [Fact]
    public void CloseButtonRaisesCloseEventAndOnlyHidesKeepAliveWindow()
    {
      ClickFrame Frame = new ClickFrame();
      using (TDWindowUser Window = CreateWindow(Frame))
      {
        int Closes = 0;
        Frame.CloseEvent += () => Closes++;
        // DoEvents lets the newly shown window handle its pending messages before the close button
        // is clicked.
        Window.Show();
        Application.DoEvents();
        Frame.Click(Frame.CloseBounds);
        Assert.Equal(1, Closes);
        Assert.False(Window.Visible);
        Assert.False(Window.IsDisposed);
        // Showing the window again after the close proves that the close only hid it.
        Window.Visible = true;
        Assert.True(Window.Visible);
      }
    }

    [Fact]
    public void ModalWindowEndsWithDialogResultOrCancelAndCanBeShownAgain()
    {
      ClickFrame Frame = new ClickFrame();
      using (TDWindowUser Window = CreateWindow(Frame))
      using (Timer Timer = new Timer())
      {
        // The first tick acts; a later one ends a dialog that failed to end.
        int Ticks = 0;
        // Act is read each time the timer ticks, so reassigning it below changes what the second
        // dialog's first tick does.
        Action Act = () => Window.Device.SetDialogResult(DialogResult.OK);
        Timer.Interval = 100;
        // Only the first tick runs Act. Any later tick ends the dialog with Abort, so a dialog
        // that Act failed to end makes the assertion fail instead of hanging the test.
        Timer.Tick += (Sender, Args) => { if (Ticks++ == 0) Act(); else Window.Device.SetDialogResult(DialogResult.Abort); };
        Timer.Start();
        Assert.Equal(DialogResult.OK, Window.ShowDialog());
        // Resetting the count makes the timer, which keeps running, treat its next tick as the
        // first one for the second dialog.
        Ticks = 0;
        Act = () => Frame.Click(Frame.CloseBounds);
        // Closing a modal window with the frame's close button, rather than setting a result,
        // makes ShowDialog return Cancel.
        Assert.Equal(DialogResult.Cancel, Window.ShowDialog());
        Assert.False(Window.IsDisposed);
      }
    }

    [Fact]
    public void ReferenceSizeStaysBetweenMinimumAndScreenPercent()
    {
      Rectangle Area = Screen.PrimaryScreen.WorkingArea;
      // A request far larger than the screen is cut to 50 percent of the working area, with
      // integer halves.
      Assert.Equal(new Size(Area.Width / 2, Area.Height / 2), TDWindowUser.GetReferenceWindowSize(new Size(100000, 100000), new Size(10, 10), 50));
      // A tiny request is raised to the 300 by 200 minimum.
      Assert.Equal(new Size(300, 200), TDWindowUser.GetReferenceWindowSize(new Size(5, 5), new Size(300, 200), 50));
    }
  }
}
