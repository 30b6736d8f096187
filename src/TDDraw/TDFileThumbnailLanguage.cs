using System.Globalization;

namespace TDDraw
{
  /// <summary>
  /// Texts of the folder dialog in the language of the user interface: German for "de", English
  /// otherwise.
  /// </summary>
  public class TDFileThumbnailLanguage
  {
    /// <summary>
    /// Two-letter code of the language of the texts.
    /// </summary>
    private static string MyTwoLetterISOLanguageName;

    /// <summary>
    /// Texts of the folder dialog; null until read.
    /// </summary>
    private static string[] MyFileThumbnailWindowText;

    /// <summary>
    /// Takes the language of the current culture until one is set.
    /// </summary>
    static TDFileThumbnailLanguage()
    {
      MyTwoLetterISOLanguageName = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
    }

    /// <summary>
    /// Two-letter code of the language of the texts, like "en" or "de". Setting it drops the
    /// built texts, so the next read builds them in the new language.
    /// </summary>
    public static string TwoLetterISOLanguageName
    {
      get { return MyTwoLetterISOLanguageName; }
      set
      {
        MyTwoLetterISOLanguageName = value;
        MyFileThumbnailWindowText = null;
      }
    }

    /// <summary>
    /// Index of the title of the folder dialog.
    /// </summary>
    public const int FileThumbnailTitleFolder = 0;
    /// <summary>
    /// Index of the text of the OK button.
    /// </summary>
    public const int FileThumbnailButtonOK = 1;
    /// <summary>
    /// Index of the text of the Cancel button.
    /// </summary>
    public const int FileThumbnailButtonCancel = 2;

    /// <summary>
    /// Texts of the folder dialog, built on the first read. The same array is returned until the
    /// language changes, so texts written into it (by the language file) are seen by all.
    /// </summary>
    public static string[] FileThumbnailWindowText
    {
      get
      {
        if (MyFileThumbnailWindowText == null)
          MyFileThumbnailWindowText = MyTwoLetterISOLanguageName == "de"
            ? new string[] { "Ordner auswählen", "OK", "Abbrechen" }
            : new string[] { "Select folder", "OK", "Cancel" };
        return MyFileThumbnailWindowText;
      }
    }
  }
}
