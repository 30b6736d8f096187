using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace TDDraw
{
  /// <summary>
  /// Writes and reads the language file beside the program. A language module is a class with a
  /// static TwoLetterISOLanguageName and static string[] properties (like TDFileShredderLanguage);
  /// the file holds, per module and language, every text of those properties, so a translator can
  /// edit or add a language without building the program.
  /// </summary>
  public static class TDMultiLanguage
  {
    /// <summary>
    /// Full path of the language file: FileShredder.language.xml beside the program.
    /// </summary>
    internal static string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileShredder.language.xml");

    /// <summary>
    /// Root element of the file being written or read; null outside Begin and End.
    /// </summary>
    private static XElement MyRoot;

    /// <summary>
    /// Languages SaveModule writes, like "de" and "en".
    /// </summary>
    private static string[] MyLanguages;

    /// <summary>
    /// Binding flags of the public static members of a module.
    /// </summary>
    private const BindingFlags ModuleFlags = BindingFlags.Public | BindingFlags.Static;

    /// <summary>
    /// Starts a new language file.
    /// </summary>
    /// <param name="Languages">Comma separated codes of the languages to write, like "de,en"</param>
    /// <param name="Default">Code of the language the key "default" loads</param>
    public static void SaveBeginXml(string Languages, string Default)
    {
      MyLanguages = Languages.Split(',');
      MyRoot = new XElement("MultiLanguage", new XAttribute("Default", Default));
    }

    /// <summary>
    /// Adds every text of every string[] property of the module in each language, then gives the
    /// module back its language.
    /// </summary>
    /// <param name="Module">Type of the language module</param>
    public static void SaveModule(Type Module)
    {
      PropertyInfo Language = Module.GetProperty("TwoLetterISOLanguageName", ModuleFlags);
      object OldLanguage = Language.GetValue(null);
      XElement ModuleElement = new XElement("Module", new XAttribute("Name", Module.Name));
      foreach (string ISO in MyLanguages)
      {
        Language.SetValue(null, ISO);
        XElement LanguageElement = new XElement("Language", new XAttribute("ISO", ISO));
        foreach (PropertyInfo Property in Module.GetProperties(ModuleFlags).Where(P => P.PropertyType == typeof(string[])))
        {
          string[] Texts = (string[])Property.GetValue(null);
          XElement TextsElement = new XElement("Texts", new XAttribute("Name", Property.Name));
          for (int i = 0; i < Texts.Length; ++i)
          {
            // Unused slots stay null and are not written.
            if (Texts[i] != null)
              TextsElement.Add(new XElement("Text", new XAttribute("Index", i), Texts[i]));
          }
          LanguageElement.Add(TextsElement);
        }
        ModuleElement.Add(LanguageElement);
      }
      Language.SetValue(null, OldLanguage);
      MyRoot.Add(ModuleElement);
    }

    /// <summary>
    /// Writes the language file.
    /// </summary>
    public static void SaveEndXml()
    {
      new XDocument(MyRoot).Save(FilePath);
      MyRoot = null;
    }

    /// <summary>
    /// Opens the language file; false when there is none.
    /// </summary>
    public static bool LoadBeginXml()
    {
      if (!File.Exists(FilePath))
        return false;
      MyRoot = XDocument.Load(FilePath).Root;
      return true;
    }

    /// <summary>
    /// Sets the module's language and overwrites the entries of its text arrays in place with the
    /// texts the file holds for that language, so every holder of an array sees the file's texts.
    /// </summary>
    /// <param name="Module">Type of the language module</param>
    /// <param name="ISO">Code of the language, or "default" for the file's default language</param>
    public static void LoadModule(Type Module, string ISO)
    {
      if (ISO == "default")
        ISO = (string)MyRoot.Attribute("Default");
      Module.GetProperty("TwoLetterISOLanguageName", ModuleFlags).SetValue(null, ISO);
      XElement LanguageElement = MyRoot.Elements("Module")
        .Where(M => (string)M.Attribute("Name") == Module.Name)
        .Elements("Language")
        .FirstOrDefault(L => (string)L.Attribute("ISO") == ISO);
      // A module or language the file lacks keeps the module's own texts.
      if (LanguageElement == null)
        return;
      foreach (XElement TextsElement in LanguageElement.Elements("Texts"))
      {
        string[] Texts = (string[])Module.GetProperty((string)TextsElement.Attribute("Name"), ModuleFlags).GetValue(null);
        foreach (XElement TextElement in TextsElement.Elements("Text"))
          Texts[(int)TextElement.Attribute("Index")] = TextElement.Value;
      }
    }

    /// <summary>
    /// Closes the language file.
    /// </summary>
    public static void LoadEndXml()
    {
      MyRoot = null;
    }
  }
}
