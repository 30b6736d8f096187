using System.Globalization;

namespace TDDraw
{
  /// <summary>
  /// Texts of the library's own windows (message window, caption buttons, about and help windows)
  /// in the language of the user interface: German for "de", English otherwise.
  /// </summary>
  public class TDDrawControlLanguage
  {
    #region Language

    /// <summary>
    /// Two-letter code of the language of the texts.
    /// </summary>
    private static string MyTwoLetterISOLanguageName;

    /// <summary>
    /// Texts of the message window; null until read.
    /// </summary>
    private static string[] MyMessageLineWindowText;

    /// <summary>
    /// Texts of the main frame control and its about and help windows; null until read.
    /// </summary>
    private static string[] MyMainFrameControlText;

    /// <summary>
    /// Takes the language of the current culture until one is set.
    /// </summary>
    static TDDrawControlLanguage()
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
        MyMessageLineWindowText = null;
        MyMainFrameControlText = null;
      }
    }

    /// <summary>
    /// Texts of the message window, built on the first read. The same array is returned until the
    /// language changes, so texts written into it (by the language file) are seen by all.
    /// </summary>
    public static string[] MessageLineWindowText
    {
      get
      {
        if (MyMessageLineWindowText == null)
          MyMessageLineWindowText = MyTwoLetterISOLanguageName == "de"
            ? new string[] { "OK", "Abbrechen", "Ja", "Nein", "Information", "Fehler", "Frage", "Warnung" }
            : new string[] { "OK", "Cancel", "Yes", "No", "Information", "Error", "Question", "Warning" };
        return MyMessageLineWindowText;
      }
    }

    /// <summary>
    /// Texts of the main frame control (caption button tips) and of its about and help windows,
    /// built on the first read and shared like MessageLineWindowText.
    /// </summary>
    public static string[] MainFrameControlText
    {
      get
      {
        if (MyMainFrameControlText == null)
          MyMainFrameControlText = MyTwoLetterISOLanguageName == "de"
            ? new string[] { "Schließen", "Hilfe", "Info", "Version", "Hilfe", "Die Hilfedatei wurde nicht gefunden." }
            : new string[] { "Close", "Help", "About", "Version", "Help", "The help file could not be found." };
        return MyMainFrameControlText;
      }
    }

    #endregion

    #region Indices

    /// <summary>
    /// Index of the text of the OK button in MessageLineWindowText.
    /// </summary>
    public const int MessageButtonOK = 0;
    /// <summary>
    /// Index of the text of the Cancel button in MessageLineWindowText.
    /// </summary>
    public const int MessageButtonCancel = 1;
    /// <summary>
    /// Index of the text of the Yes button in MessageLineWindowText.
    /// </summary>
    public const int MessageButtonYes = 2;
    /// <summary>
    /// Index of the text of the No button in MessageLineWindowText.
    /// </summary>
    public const int MessageButtonNo = 3;
    /// <summary>
    /// Index of the title of an information message in MessageLineWindowText.
    /// </summary>
    public const int MessageTitleInformation = 4;
    /// <summary>
    /// Index of the title of an error message in MessageLineWindowText.
    /// </summary>
    public const int MessageTitleError = 5;
    /// <summary>
    /// Index of the title of a question in MessageLineWindowText.
    /// </summary>
    public const int MessageTitleQuestion = 6;
    /// <summary>
    /// Index of the title of a warning in MessageLineWindowText.
    /// </summary>
    public const int MessageTitleWarning = 7;

    /// <summary>
    /// Index of the tip of the close button in MainFrameControlText.
    /// </summary>
    public const int FrameTipClose = 0;
    /// <summary>
    /// Index of the tip of the help button in MainFrameControlText.
    /// </summary>
    public const int FrameTipHelp = 1;
    /// <summary>
    /// Index of the title of the about window in MainFrameControlText.
    /// </summary>
    public const int FrameTitleInfo = 2;
    /// <summary>
    /// Index of the label of the version in the about window in MainFrameControlText.
    /// </summary>
    public const int FrameTextVersion = 3;
    /// <summary>
    /// Index of the title of the help window in MainFrameControlText.
    /// </summary>
    public const int FrameTitleHelp = 4;
    /// <summary>
    /// Index of the message shown when the help file is missing in MainFrameControlText.
    /// </summary>
    public const int FrameHelpNoFile = 5;

    #endregion
  }
}
