using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace TDDraw
{
  /// <summary>
  /// A named group of settings (key and text value). All modules live in one XML file under the
  /// user's application-data folder; it is read on the first use and written by SaveModule.
  /// </summary>
  public class TDSetting
  {
    #region Modules

    /// <summary>
    /// All modules by name, read from the settings file on first use; null until then.
    /// </summary>
    private static Dictionary<string, TDSetting> MyModules;

    /// <summary>
    /// Full path of the settings file. The application-data folder is asked on every call, so a
    /// run or a test can point it elsewhere (Mono follows XDG_CONFIG_HOME).
    /// </summary>
    private static string FilePath
    {
      get
      {
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
          "FileShredder", "Setting.xml");
      }
    }

    /// <summary>
    /// The modules, read from the settings file when they are used for the first time.
    /// </summary>
    private static Dictionary<string, TDSetting> Modules
    {
      get
      {
        if (MyModules == null)
        {
          MyModules = new Dictionary<string, TDSetting>();
          if (File.Exists(FilePath))
          {
            foreach (XElement ModuleElement in XDocument.Load(FilePath).Root.Elements("Module"))
            {
              TDSetting Module = new TDSetting();
              foreach (XElement ValueElement in ModuleElement.Elements("Value"))
                Module.MyValues[(string)ValueElement.Attribute("Key")] = ValueElement.Value;
              MyModules[(string)ModuleElement.Attribute("Name")] = Module;
            }
          }
        }
        return MyModules;
      }
    }

    /// <summary>
    /// Returns the module of this name, or null when neither the file nor this run has made it.
    /// </summary>
    /// <param name="Name">Name of the module</param>
    public static TDSetting GetModule(string Name)
    {
      TDSetting Module;
      Modules.TryGetValue(Name, out Module);
      return Module;
    }

    /// <summary>
    /// Returns the module of this name, created empty when it does not exist yet.
    /// </summary>
    /// <param name="Name">Name of the module</param>
    public static TDSetting GetModuleAlways(string Name)
    {
      TDSetting Module = GetModule(Name);
      if (Module == null)
      {
        Module = new TDSetting();
        Modules[Name] = Module;
      }
      return Module;
    }

    /// <summary>
    /// Writes all modules to the settings file, creating its folder when needed.
    /// </summary>
    public static void SaveModule()
    {
      XElement Root = new XElement("Setting");
      foreach (KeyValuePair<string, TDSetting> Module in Modules)
      {
        XElement ModuleElement = new XElement("Module", new XAttribute("Name", Module.Key));
        foreach (KeyValuePair<string, string> Value in Module.Value.MyValues)
          ModuleElement.Add(new XElement("Value", new XAttribute("Key", Value.Key), Value.Value));
        Root.Add(ModuleElement);
      }
      Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
      new XDocument(Root).Save(FilePath);
    }

    /// <summary>
    /// Forgets the modules read so far, so the next use reads the settings file again.
    /// </summary>
    internal static void ForgetModules()
    {
      MyModules = null;
    }

    #endregion

    #region Values

    /// <summary>
    /// The values of this module by key.
    /// </summary>
    private Dictionary<string, string> MyValues = new Dictionary<string, string>();

    /// <summary>
    /// Returns the value of the key as a boolean, or Default when it is missing or no boolean.
    /// </summary>
    /// <param name="Key">Key of the value</param>
    /// <param name="Default">Value when the key is missing</param>
    public bool GetBoolean(string Key, bool Default)
    {
      bool Value;
      return bool.TryParse(GetString(Key, null), out Value) ? Value : Default;
    }

    /// <summary>
    /// Returns the value of the key, or Default when it is missing.
    /// </summary>
    /// <param name="Key">Key of the value</param>
    /// <param name="Default">Value when the key is missing</param>
    public string GetString(string Key, string Default)
    {
      string Value;
      return MyValues.TryGetValue(Key, out Value) ? Value : Default;
    }

    /// <summary>
    /// Sets the key to a boolean value.
    /// </summary>
    /// <param name="Key">Key of the value</param>
    /// <param name="Value">New value</param>
    public void SetBoolean(string Key, bool Value)
    {
      SetString(Key, Value.ToString());
    }

    /// <summary>
    /// Sets the key to a text value.
    /// </summary>
    /// <param name="Key">Key of the value</param>
    /// <param name="Value">New value</param>
    public void SetString(string Key, string Value)
    {
      MyValues[Key] = Value;
    }

    #endregion
  }
}
