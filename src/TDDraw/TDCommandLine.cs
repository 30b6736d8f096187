using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TDDraw
{
  /// <summary>
  /// The arguments of the program, sorted into existing folders, existing files and keys written
  /// as "Key" or "Key=Value" (keys case-insensitive).
  /// </summary>
  public class TDCommandLine
  {
    /// <summary>
    /// Keys of the arguments with their values; a bare key has the value null.
    /// </summary>
    private Dictionary<string, string> MyValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Parses the arguments of this process, without the program itself.
    /// </summary>
    public TDCommandLine() : this(Environment.GetCommandLineArgs().Skip(1).ToArray()) { }

    /// <summary>
    /// Parses the given arguments.
    /// </summary>
    /// <param name="Arguments">Arguments, without the program itself</param>
    public TDCommandLine(string[] Arguments)
    {
      DirectoryList = new List<string>();
      FileList = new List<string>();
      foreach (string Argument in Arguments)
      {
        if (Directory.Exists(Argument))
          DirectoryList.Add(Argument);
        else if (File.Exists(Argument))
          FileList.Add(Argument);
        else
        {
          int Split = Argument.IndexOf('=');
          if (Split < 0)
            MyValues[Argument] = null;
          else
            MyValues[Argument.Substring(0, Split)] = Argument.Substring(Split + 1);
        }
      }
    }

    /// <summary>
    /// Arguments that name an existing folder.
    /// </summary>
    public List<string> DirectoryList { get; private set; }

    /// <summary>
    /// Arguments that name an existing file.
    /// </summary>
    public List<string> FileList { get; private set; }

    /// <summary>
    /// Whether the key was given, bare or with a value.
    /// </summary>
    /// <param name="Key">Key, case-insensitive</param>
    public bool ContainsValue(string Key)
    {
      return MyValues.ContainsKey(Key);
    }

    /// <summary>
    /// Returns the value given as "Key=Value", or Default when the key is missing or bare.
    /// </summary>
    /// <param name="Key">Key, case-insensitive</param>
    /// <param name="Default">Value when there is none</param>
    public string GetValueString(string Key, string Default)
    {
      string Value;
      return MyValues.TryGetValue(Key, out Value) && Value != null ? Value : Default;
    }

    /// <summary>
    /// Returns the value "true" or "false" (case-insensitive) as a boolean, or Default otherwise.
    /// </summary>
    /// <param name="Key">Key, case-insensitive</param>
    /// <param name="Default">Value when there is no boolean value</param>
    public bool GetValueBoolean(string Key, bool Default)
    {
      bool Value;
      return bool.TryParse(GetValueString(Key, null), out Value) ? Value : Default;
    }
  }
}
