using System.Drawing;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// Modal about window: the program's main image, product name and version.
  /// </summary>
  public static class TDMainInfoWindow
  {
    /// <summary>
    /// Shows the about window and waits for its OK button.
    /// </summary>
    /// <param name="Args">Product name, version and main image (may be null) of the program.</param>
    /// <returns>DialogResult.OK.</returns>
    public static DialogResult ShowDialog(TDMainInfoArgs Args)
    {
      FlowLayoutPanel Content = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
      if (Args.Image != null)
        Content.Controls.Add(new PictureBox { Image = Args.Image.Bitmap, SizeMode = PictureBoxSizeMode.AutoSize });
      Content.Controls.Add(new Label { Text = Args.ProductName, AutoSize = true, Font = new Font(Control.DefaultFont.FontFamily, 12, FontStyle.Bold) });
      Content.Controls.Add(new Label { Text = TDDrawControlLanguage.MainFrameControlText[TDDrawControlLanguage.FrameTextVersion] + " " + Args.Version, AutoSize = true });

      string Title = TDDrawControlLanguage.MainFrameControlText[TDDrawControlLanguage.FrameTitleInfo];
      using (Form Window = TDMessageLineWindow.CreateWindow(Title, Content, TDMessageLineWindow.CreateButton(TDDrawControlLanguage.MessageButtonOK, DialogResult.OK)))
        return Window.ShowDialog();
    }
  }
}
