using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// Modal folder dialog.
  /// </summary>
  public static class TDFileThumbnailWindow
  {
    /// <summary>
    /// Lets the user choose a folder, starting at Path.
    /// </summary>
    /// <param name="Action">What to choose: a folder.</param>
    /// <param name="Path">The folder the dialog starts at.</param>
    /// <returns>The chosen folder's path as a one-element array, or null when cancelled.</returns>
    public static string[] ShowDialog(TDFileThumbnailAction Action, string Path)
    {
      using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
      {
        Dialog.Description = TDFileThumbnailLanguage.FileThumbnailWindowText[TDFileThumbnailLanguage.FileThumbnailTitleFolder];
        Dialog.SelectedPath = Path;
        return Dialog.ShowDialog() == DialogResult.OK ? new[] { Dialog.SelectedPath } : null;
      }
    }
  }
}
