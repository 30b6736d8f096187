/*
 * Checks that settings survive a save and reload, that command-line arguments are sorted into
 * folders, files and keys, and that language texts are written to and read back from the language
 * file. The constructor redirects XDG_CONFIG_HOME and the language file path to a fresh temp
 * folder and forgets every cached settings module, so each test starts with nothing loaded.
 * Dispose restores both values, puts the static language names back to "en", clears the ShowWindow
 * and HasInstall flags and deletes the folder. All of this is static state, so the tests depend on
 * running one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using TDDraw;
using TDFileShredder;
using Xunit;

namespace FileShredder.Tests
{
  public class SettingsTests : IDisposable
  {
    /// <summary>
    /// The "N" format gives the GUID as 32 hex digits with no dashes, so every test instance gets
    /// its own folder name.
    /// </summary>
    private readonly string MyFolder = Path.Combine(Path.GetTempPath(), "SettingsTests" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Kept so Dispose can restore it; if the variable was unset this is null, and setting it back
    /// to null removes it again.
    /// </summary>
    private readonly string MyOldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    private readonly string MyOldLanguageFile = TDMultiLanguage.FilePath;

    public SettingsTests()
    {
      Directory.CreateDirectory(MyFolder);
      Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", MyFolder);
      TDMultiLanguage.FilePath = Path.Combine(MyFolder, "FileShredder.language.xml");
      // Without this, a module cached by an earlier test would survive, and the null check at the
      // start of the first test would fail.
      TDSetting.ForgetModules();
    }

    public void Dispose()
    {
      Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", MyOldConfig);
      TDMultiLanguage.FilePath = MyOldLanguageFile;
      TDSetting.ForgetModules();
      // Reset because the tests below change these statics, and a later test would otherwise see
      // German texts or a set flag.
      TDGlobalSetting.ShowWindow = false;
      TDDrawControlLanguage.TwoLetterISOLanguageName = "en";
      TDFileShredderLanguage.TwoLetterISOLanguageName = "en";
      TDFileThumbnailLanguage.TwoLetterISOLanguageName = "en";
      TDFileShredderLanguage.HasInstall = false;
      Directory.Delete(MyFolder, true);
    }

    [Fact]
    public void SettingsWrittenByOneRunAreReadByTheNext()
    {
      // GetModule only finds an existing module, while GetModuleAlways below creates it when it is
      // missing.
      Assert.Null(TDSetting.GetModule("FileShredderSetting"));
      TDSetting Setting = TDSetting.GetModuleAlways("FileShredderSetting");
      Setting.SetString("ShredderFolder", "/a|/b");
      Setting.SetBoolean("ShowWindow", false);
      // A value that is not a boolean, read back later with GetBoolean and a default of true.
      Setting.SetString("AutoRun", "maybe");
      TDGlobalSetting.ShowWindow = true;
      // SaveValues at the end of Run must write the settings window's module too.
      TDGlobalSetting.SaveValues();
      Assert.True(File.Exists(Path.Combine(MyFolder, "FileShredder", "Setting.xml")));

      // Forgetting the modules and clearing the flag means the values checked next can only have
      // come from the file written above.
      TDSetting.ForgetModules();
      TDGlobalSetting.ShowWindow = false;
      TDGlobalSetting.LoadValues();
      Assert.True(TDGlobalSetting.ShowWindow);
      Assert.False(TDGlobalSetting.UseRestart);
      Setting = TDSetting.GetModule("FileShredderSetting");
      Assert.Equal("/a|/b", Setting.GetString("ShredderFolder", ""));
      Assert.False(Setting.GetBoolean("ShowWindow", true));
      // The test expects the unreadable "maybe" to give the default true.
      Assert.True(Setting.GetBoolean("AutoRun", true));
      // DesktopLink was never written, so the default comes back.
      Assert.True(Setting.GetBoolean("DesktopLink", true));
    }

    [Fact]
    public void CommandLineSortsFoldersFilesAndKeys()
    {
      string File1 = Path.Combine(MyFolder, "a.txt");
      File.WriteAllText(File1, "x");
      // Mixes an existing folder, an existing file, a bare word, key=value pairs in different
      // cases and a bare key with no value.
      TDCommandLine Command = new TDCommandLine(new[] { MyFolder, File1, "move", "SharedMemory=NAME", "SHOW=False", "StatusWorking=maybe", "ShowSetting" });

      Assert.Equal(new[] { MyFolder }, Command.DirectoryList);
      Assert.Equal(new[] { File1 }, Command.FileList);
      // The stored key is "move" in lower case, so the lookup is expected to ignore case;
      // "sharedmemory" below relies on the same rule.
      Assert.True(Command.ContainsValue("Move"));
      Assert.False(Command.ContainsValue("Help"));
      Assert.Equal("NAME", Command.GetValueString("sharedmemory", "FileShredder"));
      // A bare word has no value, so the null default is returned.
      Assert.Null(Command.GetValueString("Move", null));
      Assert.False(Command.GetValueBoolean("Show", true));
      // "maybe" does not parse as a boolean, so the default true is expected.
      Assert.True(Command.GetValueBoolean("StatusWorking", true));
      Assert.True(Command.GetValueBoolean("ShowSetting", true));
    }

    [Fact]
    public void EditedLanguageFileTextIsLoadedIntoTheSharedArray()
    {
      // No language file exists yet in the fresh folder, so loading is expected to fail.
      Assert.False(TDMultiLanguage.LoadBeginXml());
      TDFileShredderLanguage.TwoLetterISOLanguageName = "en";
      TDMultiLanguage.SaveBeginXml("de,en", "en");
      TDMultiLanguage.SaveModule(typeof(TDDrawControlLanguage));
      TDMultiLanguage.SaveModule(typeof(TDFileShredderLanguage));
      TDMultiLanguage.SaveEndXml();
      // Saving must not change the module's current language.
      Assert.Equal("en", TDFileShredderLanguage.TwoLetterISOLanguageName);

      XDocument Document = XDocument.Load(TDMultiLanguage.FilePath);
      // Walks Module, Language "de", Texts and Text by Index; Single throws if any step matches no
      // element or more than one, which fails the test.
      XElement Title = Document.Descendants("Module").Single(M => (string)M.Attribute("Name") == "TDFileShredderLanguage")
        .Elements("Language").Single(L => (string)L.Attribute("ISO") == "de")
        .Elements("Texts").Single(T => (string)T.Attribute("Name") == "FileShredderWindowText")
        .Elements("Text").Single(T => (int)T.Attribute("Index") == TDFileShredderLanguage.FileShredderWindowTitel);
      Title.Value = "Geänderter Titel";
      Document.Save(TDMultiLanguage.FilePath);

      Assert.True(TDMultiLanguage.LoadBeginXml());
      TDMultiLanguage.LoadModule(typeof(TDFileShredderLanguage), "de");
      // DrawControl is loaded with "default" and is expected to keep English, as the two asserts
      // on it show.
      TDMultiLanguage.LoadModule(typeof(TDDrawControlLanguage), "default");
      TDMultiLanguage.LoadModule(typeof(TDFileThumbnailLanguage), "de");
      TDMultiLanguage.LoadEndXml();

      string[] Texts = TDFileShredderLanguage.FileShredderWindowText;
      Assert.Equal("Geänderter Titel", Texts[TDFileShredderLanguage.FileShredderWindowTitel]);
      // A German text left unchanged in the file is expected to load as it was saved.
      Assert.Equal("Programm beenden", Texts[TDFileShredderLanguage.FileShredderWindowButtonExit]);
      Assert.Equal("en", TDDrawControlLanguage.TwoLetterISOLanguageName);
      Assert.Equal("Cancel", TDDrawControlLanguage.MessageLineWindowText[TDDrawControlLanguage.MessageButtonCancel]);
      // A module the file lacks keeps its own texts of the language.
      Assert.Equal("Abbrechen", TDFileThumbnailLanguage.FileThumbnailWindowText[TDFileThumbnailLanguage.FileThumbnailButtonCancel]);
    }

    [Fact]
    public void GermanIsChosenWithoutLanguageFile()
    {
      // InstallLanguage is private and static, so it is reached by reflection; if the name does
      // not match, GetMethod returns null and Invoke throws.
      MethodInfo InstallLanguage = typeof(TDFileShredderWindow).GetMethod("InstallLanguage", BindingFlags.NonPublic | BindingFlags.Static);
      InstallLanguage.Invoke(null, new object[] { new TDCommandLine(new[] { "multilanguage=de" }) });

      // No language file was written in this test, so these German texts come from the modules
      // themselves.
      Assert.Equal("Beenden", TDFileShredderLanguage.FileShredderWindowText[TDFileShredderLanguage.FileShredderWindowTaskExit]);
      Assert.Equal("Nein", TDDrawControlLanguage.MessageLineWindowText[TDDrawControlLanguage.MessageButtonNo]);
      Assert.Equal("Schließen", TDDrawControlLanguage.MainFrameControlText[TDDrawControlLanguage.FrameTipClose]);
      Assert.Equal("Ordner auswählen", TDFileThumbnailLanguage.FileThumbnailWindowText[TDFileThumbnailLanguage.FileThumbnailTitleFolder]);
    }
  }
}
