/*
 * Checks how the TD controls draw and size themselves. DrawProgress builds a progress image in
 * layers: over the full 50 px width a grey gradient and a grey outline, then over 5 * Index px an
 * orange gradient and an orange outline. The first test reads pixels of a half-full and an empty
 * image. The other tests check that CheckedChanged is raised only for a user click, and that
 * labels, check boxes and buttons take their size from their text when they are created.
 */
using System;
using System.Drawing;
using TDDraw;
using TDDrawUser;
using Xunit;

namespace FileShredder.Tests
{
  public class DrawTests
  {
    /// <summary>
    /// Draws progress image Index the way TDFileShredderWindow.InstallProgressBarImageStrip does.
    /// </summary>
    private static Bitmap DrawProgress(int Index, uint[] Top, uint[] Bottom)
    {
      // A width of 50 gives ten steps of 5 px, so Index 5 fills 25 px, half the bar.
      TDDrawImage Image = new TDDrawImage(50, 16);
      TDDrawSurface Surface = new TDDrawSurface();
      Surface.SetClip(Image);
      // Row Y takes colour Top[Y]; the assertions read Bottom[5] at y 5 and Bottom[10] at y 10.
      Surface.DrawLineXColorArray(0, 0, 50, Top);
      Surface.DrawRectangle(0, 0, 50, 16, 0xFFD0D0D0);
      // With Index 0 the width is 0, so none of the orange layer reaches the image.
      Surface.DrawLineXColorArray(0, 0, 5 * Index, Bottom);
      Surface.DrawRectangle(0, 0, 5 * Index, 16, 0xFFFF9900);
      return Image.Bitmap;
    }

    private static uint Argb(Bitmap Image, int X, int Y)
    {
      return (uint)Image.GetPixel(X, Y).ToArgb();
    }

    [Fact]
    public void ProgressImageFillsBarOverBackground()
    {
      // Sixteen colours, one per row, running from the first given colour through the middle one
      // to the last.
      uint[] Top = TDDrawSurface.CreateRoundColor(16, 1, TDDrawSurface.GetColorS(0xFFF0F0F0), TDDrawSurface.GetColorS(0xFFFAFAFA), TDDrawSurface.GetColorS(0xFFD0D0D0));
      uint[] Bottom = TDDrawSurface.CreateRoundColor(16, 1, TDDrawSurface.GetColorS(0xFFF0DE88), TDDrawSurface.GetColorS(0xFFFFCC99), TDDrawSurface.GetColorS(0xFFDFAC79));
      // The gradient runs top -> middle -> bottom.
      Assert.Equal(0xFFF0DE88, Bottom[0]);
      Assert.Equal(0xFFFFCC99, Bottom[8]);
      Assert.Equal(0xFFDFAC79, Bottom[15]);

      // Half full: bar shades and orange outline on the left, grey background on the right.
      Bitmap Half = DrawProgress(5, Top, Bottom);
      // (12,5) lies inside the 25 px bar, (24,8) is its last column and so its orange outline,
      // (37,5) lies past it on the background, and (49,8) and (37,15) sit on the grey outline.
      Assert.Equal(Bottom[5], Argb(Half, 12, 5));
      Assert.Equal(Bottom[10], Argb(Half, 1, 10));
      Assert.Equal(0xFFFF9900, Argb(Half, 24, 8));
      Assert.Equal(0xFFFF9900, Argb(Half, 0, 0));
      Assert.Equal(Top[5], Argb(Half, 37, 5));
      Assert.Equal(0xFFD0D0D0, Argb(Half, 49, 8));
      Assert.Equal(0xFFD0D0D0, Argb(Half, 37, 15));

      // Empty: grey only, nothing orange and nothing left transparent.
      Bitmap Empty = DrawProgress(0, Top, Bottom);
      for (int Y = 0; Y < 16; ++Y)
      {
        for (int X = 0; X < 50; ++X)
        {
          Color Pixel = Empty.GetPixel(X, Y);
          // Grey means fully opaque with R, G and B equal; the message names the pixel that fails.
          Assert.True(Pixel.A == 255 && Pixel.R == Pixel.G && Pixel.G == Pixel.B, X + "," + Y);
        }
      }
    }

    private class ClickableChecked : TDCheckedControl
    {
      public ClickableChecked(bool Checked) : base(true, Checked, TDControlStyle.TDControlStyleNone, "Check", null) { }
      /// <summary>
      /// Calls OnClick as a user's click on the box would.
      /// </summary>
      public void UserClick() { OnClick(EventArgs.Empty); }
    }

    [Fact]
    public void CheckedChangedOnlyForUserToggle()
    {
      ClickableChecked Box = new ClickableChecked(false);
      int Raised = 0;
      bool Last = false;
      Box.CheckedChanged += Checked => { ++Raised; Last = Checked; };

      Box.UserClick();
      Assert.True(Box.Checked);
      Assert.Equal(1, Raised);
      Assert.True(Last);

      // Code setting Checked (the settings window reverting after a failed link) raises nothing.
      Box.Checked = false;
      // The count stays at 1 after code has set Checked.
      Assert.Equal(1, Raised);

      // The box is false again, so this click turns it true and Last is true again.
      Box.UserClick();
      Assert.Equal(2, Raised);
      Assert.True(Last);
    }

    [Fact]
    public void ControlsAreSizedFromTextBeforeShown()
    {
      // AutoSize labels are measured from their text when they are created, before any window
      // shows them; the two texts differ only in length, so the heights match.
      TDLabelControl Short = new TDLabelControl(true, TDControlStyle.AutoSize, "Exists", "Tip");
      TDLabelControl Long = new TDLabelControl(true, TDControlStyle.AutoSize, "Exists, waiting for the shredder to start", "Tip");
      Assert.True(Short.Width > 0 && Short.Height > 0);
      Assert.True(Long.Width > Short.Width);
      Assert.Equal(Short.Height, Long.Height);

      TDCheckedControl ShortBox = new TDCheckedControl(true, false, TDControlStyle.TDControlStyleNone, "Run", null);
      TDCheckedControl LongBox = new TDCheckedControl(true, false, TDControlStyle.TDControlStyleNone, "Run when the computer starts up", null);
      Assert.True(ShortBox.Height > 0);
      // The 50 px margin makes sure the width really grows with the text rather than by rounding.
      Assert.True(LongBox.Width > ShortBox.Width + 50);

      TDButtonControl ShortButton = new TDButtonControl(true, "Insert", 10);
      TDButtonControl LongButton = new TDButtonControl(true, "Insert a folder into the list", 10);
      Assert.True(LongButton.Width > ShortButton.Width + 50);
    }
  }
}
