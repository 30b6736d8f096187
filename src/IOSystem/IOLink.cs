using System;
using System.IO;
using System.Text;

namespace IOSystem
{
  /// <summary>
  /// A shortcut to a program, saved as a Shell Link (.lnk) file in the published binary format
  /// (there is no Windows shell to write it).
  /// </summary>
  public class IOLink
  {
    #region Property
    /// <summary>
    /// Gets or sets the path of the program the link starts.
    /// </summary>
    public string Path { get; set; }

    /// <summary>
    /// Gets or sets the arguments handed to the program (null for none).
    /// </summary>
    public string Arguments { get; set; }

    /// <summary>
    /// Gets or sets the path of the link's icon (null for the program's own).
    /// </summary>
    public string IconLocation { get; set; }
    #endregion
    #region Variable
    /// <summary>
    /// LinkCLSID of the ShellLinkHeader: 00021401-0000-0000-C000-000000000046.
    /// </summary>
    private static readonly byte[] MyLinkClsid = new Guid("00021401-0000-0000-C000-000000000046").ToByteArray();

    /// <summary>
    /// LinkFlags: a LinkInfo structure is present.
    /// </summary>
    private const uint MyHasLinkInfo = 0x02;

    /// <summary>
    /// LinkFlags: the COMMAND_LINE_ARGUMENTS string is present.
    /// </summary>
    private const uint MyHasArguments = 0x20;

    /// <summary>
    /// LinkFlags: the ICON_LOCATION string is present.
    /// </summary>
    private const uint MyHasIconLocation = 0x40;

    /// <summary>
    /// LinkFlags: the StringData strings are UTF-16.
    /// </summary>
    private const uint MyIsUnicode = 0x80;
    #endregion
    #region Public method
    /// <summary>
    /// Writes the link file: ShellLinkHeader, LinkInfo with the local base path (Path), StringData
    /// with Arguments and IconLocation when set, and the terminal block. False on failure.
    /// </summary>
    /// <param name="LinkPath">Path of the .lnk file</param>
    public bool Save(string LinkPath)
    {
      try
      {
        uint Flags = MyHasLinkInfo | MyIsUnicode;
        if (Arguments != null) Flags |= MyHasArguments;
        if (IconLocation != null) Flags |= MyHasIconLocation;

        using (BinaryWriter Writer = new BinaryWriter(File.Create(LinkPath)))
        {
          // ShellLinkHeader (76 bytes): size, CLSID, flags, file attributes, creation, access
          // and write time, file size, icon index, show command (SW_SHOWNORMAL), hot key and
          // three reserved fields.
          Writer.Write(0x4C);
          Writer.Write(MyLinkClsid);
          Writer.Write(Flags);
          Writer.Write(0);
          Writer.Write(0L);
          Writer.Write(0L);
          Writer.Write(0L);
          Writer.Write(0);
          Writer.Write(0);
          Writer.Write(1);
          Writer.Write((ushort)0);
          Writer.Write((ushort)0);
          Writer.Write(0);
          Writer.Write(0);

          // LinkInfo: a 28-byte header, a VolumeID (fixed drive, empty label), the local base
          // path and an empty common path suffix, both null-terminated in the system code page.
          byte[] BasePath = Encoding.Default.GetBytes(Path + "\0");
          const int VolumeIdSize = 17;
          int BasePathOffset = 28 + VolumeIdSize;
          int SuffixOffset = BasePathOffset + BasePath.Length;
          Writer.Write(SuffixOffset + 1);
          Writer.Write(28);
          Writer.Write(1);
          Writer.Write(28);
          Writer.Write(BasePathOffset);
          Writer.Write(0);
          Writer.Write(SuffixOffset);
          Writer.Write(VolumeIdSize);
          Writer.Write(3);
          Writer.Write(0);
          Writer.Write(16);
          Writer.Write((byte)0);
          Writer.Write(BasePath);
          Writer.Write((byte)0);

          // StringData: a character count and the UTF-16 characters, no terminator.
          if (Arguments != null) WriteString(Writer, Arguments);
          if (IconLocation != null) WriteString(Writer, IconLocation);

          // ExtraData: only the terminal block.
          Writer.Write(0);
        }
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
    #endregion
    #region Private method
    /// <summary>
    /// Writes one StringData string.
    /// </summary>
    /// <param name="Writer">The link file</param>
    /// <param name="Text">The string</param>
    private static void WriteString(BinaryWriter Writer, string Text)
    {
      Writer.Write((ushort)Text.Length);
      Writer.Write(Encoding.Unicode.GetBytes(Text));
    }
    #endregion
  }
}
