/*
 * Supplies the interface strings of the main window and the settings window, in German or English,
 * as two static string arrays that callers read by index. The language code starts as the
 * two-letter code of the current culture, which the static constructor reads once, and it can be
 * replaced through TwoLetterISOLanguageName. Each array is built lazily: its getter calls the
 * matching private fill method when the backing field is null. The language setter nulls both
 * fields, so the next read rebuilds them in the new language. Callers look up a single text with
 * the public integer constants, for example FileShredderWindowText[FileShredderWindowButtonRun].
 * Only the code "de" selects German; any other code yields English.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TDFileShredder
{
    /// <summary>
    /// TDFileShredderLanguage multilingualizes a program.
    /// </summary>
    public class TDFileShredderLanguage
    {
        /// <summary>
        /// Static auto-property that starts as false. None of the text lookup in this class reads
        /// it, so its value does not change which language or which strings are returned.
        /// </summary>
        public static bool HasInstall { get; set; }
        /// <summary>
        /// Language code of the user interface
        /// （iso-639-1）.
        /// characters short like "en" or "de" for
        /// English or German
        /// </summary>
        private static string MyTwoLetterISOLanguageName;
        /// <summary>
        /// List of all language elements of the main window.
        /// </summary>
        private static string[] MyFileShredderWindowText;
        /// <summary>
        /// List of all language elements of the settings window.
        /// </summary>
        private static string[] MyFileShredderSettingWindowText;

        /// <summary>
        /// Language code of the user interface
        /// （iso-639-1）.
        /// characters short like "en" or "de" for
        /// English or German.
        /// </summary>
        public static string TwoLetterISOLanguageName {
            // Returns the stored code exactly as it was set, with no case folding or trimming.
            // Until a set happens, it holds the value the static constructor read from
            // CultureInfo.CurrentCulture on the first use of the class, so a culture change made
            // after that is not picked up here.
            get {
                return MyTwoLetterISOLanguageName;
            }
            // Any string is accepted, including null or an unsupported code; the value is only
            // interpreted later by the switch in the fill methods. Both cached arrays are dropped
            // so the next read of either one is rebuilt in the new language. Arrays that callers
            // already obtained are separate objects and keep their old texts, because the fill
            // methods allocate a new array whenever the field is null.
            set {
                // new save language
                MyTwoLetterISOLanguageName = value;
                // set not a charge
                MyFileShredderWindowText = null;
                // Clearing both fields together keeps the two windows in the same language;
                // clearing only one would let the other keep returning strings of the previous
                // language.
                MyFileShredderSettingWindowText = null;
            }
        }
        /// <summary>
        /// List of all language elements of the language
        /// for the main window is loaded.
        /// </summary>
        public static string[] FileShredderWindowText {
            // The first read, and the first read after a language change, calls
            // SetFileShredderWindowText. Later reads return the same array instance, so writing
            // into an element of the returned array changes the text every other caller sees,
            // until the language is set again.
            get {
                // text exists not
                if (MyFileShredderWindowText == null)
                    // loaded the standard language of the program
                    SetFileShredderWindowText();
                // language back
                return MyFileShredderWindowText;
            }
        }

        /// <summary>
        /// List of all language elements of the language
        /// for the settings window is loaded.
        /// </summary>
        public static string[] FileShredderSettingWindowText {
            // Uses the same lazy pattern as FileShredderWindowText, but for the settings window,
            // filled by SetFileShredderSettingWindowText. Reading one array never builds or clears
            // the other.
            get {
                // text exists not
                if (MyFileShredderSettingWindowText == null)
                    // loaded the language of the program
                    SetFileShredderSettingWindowText();
                // language back
                return MyFileShredderSettingWindowText;
            }
        }

        /// <summary>
        /// Indices of the language elements of the main window.
        /// </summary>
        public const int FileShredderWindowTitel = 0;
        /// <summary>
        /// These constants are positions in FileShredderWindowText and run from 0 to 39 without
        /// gaps. To add an element, take the next free number and assign a string for it in both
        /// the German and the English branch of SetFileShredderWindowText. The number must stay
        /// below the array length of 45 set there. If one branch lacks the assignment, that slot
        /// stays null for that language.
        /// </summary>
        public const int FileShredderWindowColumnName = 1;
        public const int FileShredderWindowColumnPath = 2;
        public const int FileShredderWindowButtonRun = 3;
        public const int FileShredderWindowButtonTextRun = 4;
        public const int FileShredderWindowButtonExit = 5;
        public const int FileShredderWindowLabelExists = 6;
        public const int FileShredderWindowLabelTipExists = 7;
        public const int FileShredderWindowLabelWorking = 8;
        public const int FileShredderWindowLabelTipWorking = 9;
        public const int FileShredderWindowLabelShredder = 10;
        public const int FileShredderWindowLabelTipShredder = 11;
        public const int FileShredderWindowLabelError = 12;
        public const int FileShredderWindowLabelTipError = 13;
        public const int FileShredderWindowLabelRemove = 14;
        public const int FileShredderWindowLabelTipRemove = 15;
        public const int FileShredderWindowTaskShowWindow = 16;
        public const int FileShredderWindowTaskSetting = 17;
        public const int FileShredderWindowTaskExit = 18;
        public const int FileShredderWindowColumnTextFileChanged = 19;
        public const int FileShredderWindowColumnTextFileNoExists = 20;
        public const int FileShredderWindowColumnTextFileNoShredder = 21;
        public const int FileShredderWindowColumnTextFileNoOpen = 22;
        public const int FileShredderWindowMessageShredderFile = 23;
        public const int FileShredderWindowMessageProgramError = 24;
        public const int FileShredderWindowMessageErrorNoFolder = 25;
        public const int FileShredderWindowMessageTipErrorNoFolder = 26;
        public const int FileShredderWindowMessageChangesNewStart = 27;
        public const int FileShredderWindowMessageErrorSharedMemory = 28;
        public const int FileShredderWindowMessageErrorMoveFileOrFolder = 29;
        /// <summary>
        /// The ten command-line help entries A to J take indices 30 to 39, the highest indices in
        /// use. Array slots 40 to 44 are therefore allocated but never filled, and they read back
        /// as null.
        /// </summary>
        public const int FileShredderWindowHelpCommandLineA = 30;
        public const int FileShredderWindowHelpCommandLineB = 31;
        public const int FileShredderWindowHelpCommandLineC = 32;
        public const int FileShredderWindowHelpCommandLineD = 33;
        public const int FileShredderWindowHelpCommandLineE = 34;
        public const int FileShredderWindowHelpCommandLineF = 35;
        public const int FileShredderWindowHelpCommandLineG = 36;
        public const int FileShredderWindowHelpCommandLineH = 37;
        public const int FileShredderWindowHelpCommandLineI = 38;
        public const int FileShredderWindowHelpCommandLineJ = 39;

        /// <summary>
        /// Indices of the language elements of the settings window.
        /// </summary>
        public const int FileShredderSettingWindowTitel = 0;
        /// <summary>
        /// These are positions in FileShredderSettingWindowText, running from 0 to 19 without gaps.
        /// Like the main-window indices, each one needs a string in both branches of
        /// SetFileShredderSettingWindowText and must stay below that array's length of 25.
        /// </summary>
        public const int FileShredderSettingWindowColumnFolder = 1;
        public const int FileShredderSettingWindowButtonInsert = 2;
        public const int FileShredderSettingWindowButtonRemove = 3;
        public const int FileShredderSettingWindowButtonDelete = 4;
        public const int FileShredderSettingWindowCheckedStatusWorking = 5;
        public const int FileShredderSettingWindowCheckedShowWindow = 6;
        public const int FileShredderSettingWindowCheckedShowSetting = 7;
        public const int FileShredderSettingWindowCheckedAutoRun = 8;
        public const int FileShredderSettingWindowCheckedHardDisk = 9;
        public const int FileShredderSettingWindowCheckedDesktopLink = 10;
        public const int FileShredderSettingWindowButtonApply = 11;
        public const int FileShredderSettingWindowMessageFolderNoExists = 12;
        public const int FileShredderSettingWindowMessageAutoRunEnabled = 13;
        public const int FileShredderSettingWindowMessageAutoRunDisabled = 14;
        public const int FileShredderSettingWindowMessageDesktopLinkEnabled = 15;
        public const int FileShredderSettingWindowMessageDesktopLinkDisabled = 16;
        public const int FileShredderSettingWindowMessageFolderExists = 17;
        public const int FileShredderSettingWindowMessageFolderNoRemove = 18;
        public const int FileShredderSettingWindowMessageFolderNoEmpty = 19;

        /// <summary>
        /// Object of the TDFileShredderLanguage class is initialised.
        /// </summary>
        static TDFileShredderLanguage()
        {
            // set language preselection
            MyTwoLetterISOLanguageName =
                System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// Fills the language elements of the main window
        /// in the language of the user interface.
        /// </summary>
        private static void SetFileShredderWindowText()
        {
            // The getter calls this method only when the field is null, so on that path a new
            // 45-element array is created and arrays already held by callers are never
            // overwritten. If the method were called while an array is present, the null check
            // would keep that array and the strings would be written into it in place.
            if (MyFileShredderWindowText == null)
                MyFileShredderWindowText = new string[45];
            // The switch compares the stored code with "de" using ordinary case-sensitive string
            // equality. For example, a culture of de-AT gives "de" and takes the German branch.
            // The values "fr", "DE", an empty string or null all fall through to default; a null
            // switch value matches no case label and goes to default without throwing.
            switch (MyTwoLetterISOLanguageName)
            {
                // Language German
                case "de":
                    // The German branch assigns every index from FileShredderWindowTitel (0)
                    // through FileShredderWindowHelpCommandLineJ (39), the same set the English
                    // branch assigns. Every constant therefore resolves to a non-null text in
                    // either language.
                    MyFileShredderWindowText[FileShredderWindowTitel] = "Dateien und Ordner zerstören";
                    MyFileShredderWindowText[FileShredderWindowColumnName] = "Name";
                    MyFileShredderWindowText[FileShredderWindowColumnPath] = "Pfad";
                    MyFileShredderWindowText[FileShredderWindowButtonRun] = "Alle Dateien zerstören";
                    MyFileShredderWindowText[FileShredderWindowButtonTextRun] = "Start";
                    MyFileShredderWindowText[FileShredderWindowButtonExit] = "Programm beenden";
                    MyFileShredderWindowText[FileShredderWindowLabelExists] = "Die Datei oder der Ordner wird nicht automatisch zerstört.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipExists] = "Durch drücken auf das Symbol wird die automatische Zerstörung aktiviert.";
                    MyFileShredderWindowText[FileShredderWindowLabelWorking] = "Die Datei oder der Ordner wird zerstört, wenn sie nicht mehr geöffnet ist.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipWorking] = "Durch drücken auf das Symbol wird die automatische Zerstörung deaktiviert.";
                    MyFileShredderWindowText[FileShredderWindowLabelShredder] = "Die Datei oder der Ordner wird gerade zerstört.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipShredder] = "Der Status kann nicht geändert werden.";
                    MyFileShredderWindowText[FileShredderWindowLabelError] = "Die Datei oder der Ordner wurde geändert oder konnte nicht zerstört werden.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipError] = "Wenn die Datei oder der Ordner vorhanden ist, kann der Status in die nicht automatische Zerstörung wechseln.";
                    MyFileShredderWindowText[FileShredderWindowLabelRemove] = "Die Datei oder der Ordner ist nicht mehr vorhanden.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipRemove] = "Durch drücken auf das Symbol wird der Eintrag in der Liste gelöscht.";
                    MyFileShredderWindowText[FileShredderWindowTaskShowWindow] = "Fenster anzeigen";
                    MyFileShredderWindowText[FileShredderWindowTaskSetting] = "Einstellungen";
                    MyFileShredderWindowText[FileShredderWindowTaskExit] = "Beenden";
                    MyFileShredderWindowText[FileShredderWindowColumnTextFileChanged] = "Die Datei oder der Ordner ist geändert worden.";
                    MyFileShredderWindowText[FileShredderWindowColumnTextFileNoExists] = "Die Datei oder der Ordner ist nicht mehr vorhanden.";
                    MyFileShredderWindowText[FileShredderWindowColumnTextFileNoShredder] = "Beim Zerstören der Datei oder dem Ordner ist ein Fehler aufgetreten.";
                    MyFileShredderWindowText[FileShredderWindowColumnTextFileNoOpen] = "Die Datei kann zum Zerstören nicht geöffnet werden. Schließe alle Programme, die auf die Datei zugreifen.";
                    MyFileShredderWindowText[FileShredderWindowMessageShredderFile] = "Es sind noch Dateien im Ordner vorhanden. Sollen sie zerstört werden?";
                    MyFileShredderWindowText[FileShredderWindowMessageProgramError] = "Das Programm (FileShredder.exe) wurde wegen eines Fehlers beenden.";
                    MyFileShredderWindowText[FileShredderWindowMessageErrorNoFolder] = "Das Programm könnte nicht geöffnet werden, weil keine Arbeitsverzeichnis übergeben wurde.";
                    MyFileShredderWindowText[FileShredderWindowMessageTipErrorNoFolder] = "Übergeben Sie dem Programm durch die Kommandozeile ein Verzeichnispfad oder das Schlüsselwort.";
                    MyFileShredderWindowText[FileShredderWindowMessageChangesNewStart] = "Die Änderungen werden erst beim Neustart wirksam.";
                    MyFileShredderWindowText[FileShredderWindowMessageErrorSharedMemory] = "Ein Systemfehler ist aufgetreten. Der gemeinsam benutzbare Speicher wurde nicht installiert.";
                    MyFileShredderWindowText[FileShredderWindowMessageErrorMoveFileOrFolder] = "Nicht alle Dateien oder Ordner konnten in die Shredder-Ordner verschoben werden.";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineA] = "Hilfe bei der Kommandozeile";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineB] = "Arbeitsverzeichnis";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineC] = "Verzeichnispfad";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineD] = "Hauptfenster anzeigen";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineE] = "Prozess abhängiger Arbeitsspeicher";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineF] = "Sprachdatei speichern";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineG] = "Explizite Sprache";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineH] = "Einstellungsfenster anzeigen";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineI] = "Dateien und Ordner verschieben";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineJ] = "Dateien und Ordner sofort löschen";
                    break;

                // Language English
                default:
                    // The default branch serves every code other than "de", which makes English
                    // the fallback for all other languages. It writes the same 40 indices, 0 to
                    // 39, as the German branch.
                    MyFileShredderWindowText[FileShredderWindowTitel] = "Destroy Files and Folder";
                    MyFileShredderWindowText[FileShredderWindowColumnName] = "Name";
                    MyFileShredderWindowText[FileShredderWindowColumnPath] = "Path";
                    MyFileShredderWindowText[FileShredderWindowButtonRun] = "All Files destroy";
                    MyFileShredderWindowText[FileShredderWindowButtonTextRun] = "Run";
                    MyFileShredderWindowText[FileShredderWindowButtonExit] = "Exit program";
                    MyFileShredderWindowText[FileShredderWindowLabelExists] = "The file or folder is not automatically destroyed.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipExists] = "By pressing the icon is automatically activated destruction.";
                    MyFileShredderWindowText[FileShredderWindowLabelWorking] = "The file or folder is destroyed when it is no longer open.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipWorking] = "By pressing the icon, the automatic destruction is disabled.";
                    MyFileShredderWindowText[FileShredderWindowLabelShredder] = "The file or folder is currently being destroyed.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipShredder] = "The status can not be changed.";
                    MyFileShredderWindowText[FileShredderWindowLabelError] = "The file or folder has been changed or could not be destroyed.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipError] = "If the file or folder exists, the status can change in non-automatic destruction.";
                    MyFileShredderWindowText[FileShredderWindowLabelRemove] = "The file or folder could not be found.";
                    MyFileShredderWindowText[FileShredderWindowLabelTipRemove] = "By pressing the icon, the entry in the list is deleted.";
                    MyFileShredderWindowText[FileShredderWindowTaskShowWindow] = "Show window";
                    MyFileShredderWindowText[FileShredderWindowTaskSetting] = "Settings";
                    MyFileShredderWindowText[FileShredderWindowTaskExit] = "Exit";
                    MyFileShredderWindowText[FileShredderWindowColumnTextFileChanged] = "The file or folder has been changed.";
                    MyFileShredderWindowText[FileShredderWindowColumnTextFileNoExists] = "The file or folder could not be found.";
                    MyFileShredderWindowText[FileShredderWindowColumnTextFileNoShredder] = "When destroying the file or folder, an error occurred.";
                    MyFileShredderWindowText[FileShredderWindowColumnTextFileNoOpen] = "The file can not be opened for destroying. Close all programs that are accessing the file.";
                    MyFileShredderWindowText[FileShredderWindowMessageShredderFile] = "There are still files in the folder exists. If they are destroyed?";
                    MyFileShredderWindowText[FileShredderWindowMessageProgramError] = "The program (FileShredder.exe) was abandoned due to an error.";
                    MyFileShredderWindowText[FileShredderWindowMessageErrorNoFolder] = "The program could not be opened because there is no working directory was passed.";
                    MyFileShredderWindowText[FileShredderWindowMessageTipErrorNoFolder] = "Give the program through the command line a directory path or the keyword.";
                    MyFileShredderWindowText[FileShredderWindowMessageChangesNewStart] = "The changes will take effect when you restart.";
                    MyFileShredderWindowText[FileShredderWindowMessageErrorSharedMemory] = "A system error has occurred. The shared memory has not been installed.";
                    MyFileShredderWindowText[FileShredderWindowMessageErrorMoveFileOrFolder] = "Not all files or folders could be moved into the shredder folder.";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineA] = "Help with the command line";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineB] = "Working directory";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineC] = "Directory path";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineD] = "Show main window";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineE] = "Process-dependent memory";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineF] = "Save language file";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineG] = "Explicit Language";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineH] = "View settings window";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineI] = "Move files and folders";
                    MyFileShredderWindowText[FileShredderWindowHelpCommandLineJ] = "Delete files and folders at once";
                    break;
            }
        }

        /// <summary>
        /// Fills the language elements of the settings window
        /// in the language of the user interface.
        /// </summary>
        private static void SetFileShredderSettingWindowText()
        {
            // Follows the same pattern as the main-window fill: it is reached from the getter only
            // when the field is null, so each rebuild creates a fresh 25-element array.
            if (MyFileShredderSettingWindowText == null)
                MyFileShredderSettingWindowText = new string[25];
            // Uses the same case-sensitive comparison as the main-window fill: only "de" selects
            // German, and any other value, including null, selects English. Both fill methods read
            // the same stored code at the moment they run, and the setter clears both arrays, so
            // the two windows rebuild in one language.
            switch (MyTwoLetterISOLanguageName)
            {
                // Language German
                case "de":
                    // The German branch assigns indices 0 through 19, from
                    // FileShredderSettingWindowTitel to
                    // FileShredderSettingWindowMessageFolderNoEmpty, matching the English branch.
                    MyFileShredderSettingWindowText[FileShredderSettingWindowTitel] = "Einstellungen";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowColumnFolder] = "Ordner";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowButtonInsert] = "Einfügen";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowButtonRemove] = "Entfernen";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowButtonDelete] = "Löschen";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedStatusWorking] = "Inhalte der Ordner sofort zerstört";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedShowWindow] = "Hauptfenster nach dem Start anzeigen";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedShowSetting] = "Einstellungsfenster nach dem Start anzeigen";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedAutoRun] = "Programm automatisch starten";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedHardDisk] = "Festplatten-Ordner erstellen";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedDesktopLink] = "Desktop-Verknüpfung erstellen";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowButtonApply] = "Übernehmen";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageFolderNoExists] = "Einige Ordner sind nicht mehr vorhanden. Diese Ordner müssen vorher entfernt werden.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageAutoRunEnabled] = "Der automatische Programmstart konnte nicht aktiviert werden.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageAutoRunDisabled] = "Der automatische Programmstart konnte nicht entfernt werden.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageDesktopLinkEnabled] = "Die Desktop-Verknüpfung konnte nicht erstellt werden.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageDesktopLinkDisabled] = "Die Desktop-Verknüpfung konnte nicht entfernt werden.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageFolderExists] = "Der Ordner ist schon vorhanden und kann nicht nochmal hinzugefügt werden.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageFolderNoRemove] = "Der Ordner konnte nicht gelöscht werden.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageFolderNoEmpty] = "Der Ordner ist nicht leer und kann nicht gelöscht werden.";
                    break;

                // Language English
                default:
                    // This is the English fallback for every code other than "de"; it fills the
                    // same 20 slots as the German branch.
                    MyFileShredderSettingWindowText[FileShredderSettingWindowTitel] = "Settings";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowColumnFolder] = "Folder";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowButtonInsert] = "Insert";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowButtonRemove] = "Remove";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowButtonDelete] = "Delete";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedStatusWorking] = "Destroyed contents of the folders at once";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedShowWindow] = "Show main window after start";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedShowSetting] = "View Settings dialog box after the start";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedAutoRun] = "Start program automatically";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedHardDisk] = "Create hard drive folders";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowCheckedDesktopLink] = "Create desktop link";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowButtonApply] = "Accept";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageFolderNoExists] = "Some folders are no longer present. This folder must be removed beforehand.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageAutoRunEnabled] = "The automatic startup could not be activated.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageAutoRunDisabled] = "The automatic startup could not be removed.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageDesktopLinkEnabled] = "The desktop link could not be created.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageDesktopLinkDisabled] = "The desktop link could not be removed.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageFolderExists] = "The folder already exists and can not be added again.";
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageFolderNoRemove] = "The folder could not be deleted.";
                    // Index 19 is the last one filled, so slots 20 to 24 of the 25-element array
                    // stay null. Reading one of those slots returns null rather than throwing,
                    // while an index of 25 or more throws IndexOutOfRangeException.
                    MyFileShredderSettingWindowText[FileShredderSettingWindowMessageFolderNoEmpty] = "The folder is not empty and can not be deleted.";
                    break;
            }
        }
    }
}
