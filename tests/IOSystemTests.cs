/*
 * These tests exercise IOSystem's shredder, directory search, folder removal and shell link writer
 * on real files. They are not mocked. xUnit builds a new instance for each test, so each test gets
 * its own temp folder, made by the constructor and deleted with all its contents by Dispose. The
 * shredder tests follow the order the program's shredder thread uses: OpenFile, then Install, then
 * RunNext while HasNext, then Close or Release.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using IOSystem;
using Xunit;

namespace FileShredder.Tests
{
  public class IOSystemTests : IDisposable
  {
    /// <summary>
    /// The "N" format gives a GUID as 32 hex digits without hyphens, so the folder name is unique
    /// and free of separators.
    /// </summary>
    private readonly string MyFolder = Path.Combine(Path.GetTempPath(), "IOSystemTests-" + Guid.NewGuid().ToString("N"));

    public IOSystemTests() { Directory.CreateDirectory(MyFolder); }

    public void Dispose() { Directory.Delete(MyFolder, true); }

    [Fact]
    public void ShredderOverwritesWholeFileThenCloseDeletesIt()
    {
      string FilePath = Path.Combine(MyFolder, "a.bin");
      // The file is all zeros, so counting zero bytes afterwards shows whether the overwrite
      // reached the whole file.
      File.WriteAllBytes(FilePath, new byte[100000]);
      IOShredder Shredder = new IOShredder();

      // The steps overwrite the whole file; Release lets it go unchanged in size and not deleted.
      Assert.True(Shredder.OpenFile(FilePath));
      Assert.Equal(100000, Shredder.Size);
      // Installing 9 passes gives exactly 9 RunNext steps, each of which must succeed.
      Shredder.Install(9);
      int Steps = 0;
      while (Shredder.HasNext) { Assert.True(Shredder.RunNext()); Steps++; }
      Assert.Equal(9, Steps);
      Shredder.Release();
      byte[] Content = File.ReadAllBytes(FilePath);
      Assert.Equal(100000, Content.Length);
      // Fewer than 1000 zero bytes out of 100000 means the original zero content was replaced
      // across the file.
      Assert.True(Content.Count(Byte => Byte == 0) < 1000);

      // The way TDShredderThread.ShredderFile runs it: afterwards nothing is left in the folder.
      Assert.True(Shredder.OpenFile(FilePath));
      Shredder.Install(9);
      while (Shredder.HasNext) Assert.True(Shredder.RunNext());
      // Unlike Release, Close after all the steps removes the file, leaving the folder empty.
      Shredder.Close();
      Assert.False(Shredder.HasError);
      Assert.Empty(Directory.GetFileSystemEntries(MyFolder));
    }

    [Fact]
    public void OpenFileReportsBusyAndNotFoundAndRetrySucceeds()
    {
      string FilePath = Path.Combine(MyFolder, "busy.txt");
      File.WriteAllText(FilePath, "data");
      IOShredder Shredder = new IOShredder();
      // FileShare.None makes any other open fail while this stream is held, so OpenFile reports
      // Busy.
      using (new FileStream(FilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
      {
        Assert.False(Shredder.OpenFile(FilePath));
        Assert.Equal(IOShredderError.Busy, Shredder.Error);
      }
      // Once the stream is disposed the same shredder opens the file and the Busy error is
      // cleared.
      Assert.True(Shredder.OpenFile(FilePath));
      Assert.False(Shredder.HasError);
      Shredder.Release();
      Assert.True(File.Exists(FilePath));

      // ShredderSubFile's path after a failed open: no steps, and Close keeps the error.
      Assert.False(Shredder.OpenFile(Path.Combine(MyFolder, "gone.txt")));
      Shredder.Install(9);
      Assert.False(Shredder.HasNext);
      Shredder.Close();
      Assert.Equal(IOShredderError.NotFound, Shredder.Error);
    }

    [Fact]
    public void FindEntryListsFoldersAfterTheirContents()
    {
      string Root = Path.Combine(MyFolder, "root");
      Directory.CreateDirectory(Path.Combine(Root, "sub", "deep"));
      File.WriteAllText(Path.Combine(Root, "a.txt"), "a");
      File.WriteAllText(Path.Combine(Root, ".hidden"), "h");
      File.WriteAllText(Path.Combine(Root, "sub", ".h2"), "h");
      File.WriteAllText(Path.Combine(Root, "sub", "deep", "c.txt"), "c");

      // With the last flag false, only the folder's own entries are listed; hidden files are
      // included.
      IOSystemEntry[] Own = IODirectory.FindEntry(true, true, false, false, Root);
      // Ordinal ordering puts ".hidden" first, because '.' sorts before letters.
      Assert.Equal(new[] { ".hidden", "a.txt", "sub" }, Own.Select(Entry => Entry.Name).OrderBy(Name => Name, StringComparer.Ordinal));
      // Each entry's Directory is the searched folder with a trailing "/".
      Assert.All(Own, Entry => Assert.Equal(Root + "/", Entry.Directory));
      // A folder entry reports a size of 0.
      Assert.Equal(0, Own.Single(Entry => Entry.IsDirectory).Size);

      // The recursive search, given a path with a trailing slash, finds 6 entries: .hidden, a.txt,
      // sub, sub/.h2, sub/deep and sub/deep/c.txt.
      IOSystemEntry[] Tree = IODirectory.FindEntry(true, true, false, true, Root + "/");
      Assert.Equal(6, Tree.Length);
      Assert.Contains(Tree, Entry => Entry.Path == Root + "/sub/deep/c.txt");
      // Remove fails on a folder that still has contents.
      Assert.False(IODirectory.Remove(Root));

      // Removing in list order, as TDShredderThread does, empties the tree.
      foreach (IOSystemEntry Entry in Tree)
      {
        // Each folder comes after its contents in the list, so it is already empty when its turn
        // comes to be removed.
        Assert.True(Entry.IsDirectory ? IODirectory.Remove(Entry.Path) : IOFile.Delete(Entry.Path));
      }
      Assert.True(IODirectory.Remove(Root));
    }

    [Fact]
    public void LinkSaveWritesTargetAndArguments()
    {
      string LinkPath = Path.Combine(MyFolder, "Shredder.lnk");
      IOLink Link = new IOLink();
      Link.Path = "/opt/app/FileShredder.exe";
      Link.Arguments = "\"Move\" \"Show=false\"";
      Link.IconLocation = "/opt/app/DesktopIcon.ico";
      Assert.True(Link.Save(LinkPath));

      byte[] Bytes = File.ReadAllBytes(LinkPath);
      // The header checks are its first Int32, the 16-byte GUID after it, and the Int32 at offset
      // 20.
      Assert.Equal(0x4C, BitConverter.ToInt32(Bytes, 0));
      Assert.Equal(new Guid("00021401-0000-0000-C000-000000000046"), new Guid(Bytes.Skip(4).Take(16).ToArray()));
      Assert.Equal(0xE2, BitConverter.ToInt32(Bytes, 20));
      // The block after the 76-byte header holds an offset, at 16 bytes in, to the target path,
      // which is stored as null-terminated ASCII.
      int BasePath = 76 + BitConverter.ToInt32(Bytes, 76 + 16);
      Assert.Equal(Link.Path, Encoding.ASCII.GetString(Bytes, BasePath, Array.IndexOf(Bytes, (byte)0, BasePath) - BasePath));
      // The first Int32 of that block is its length, so the counted strings start right after it.
      int Strings = 76 + BitConverter.ToInt32(Bytes, 76);
      // Each string is a 16-bit character count followed by that many UTF-16 characters; the
      // arguments come first and the icon location follows them.
      int Count = BitConverter.ToUInt16(Bytes, Strings);
      Assert.Equal(Link.Arguments, Encoding.Unicode.GetString(Bytes, Strings + 2, Count * 2));
      Assert.Equal(Link.IconLocation, Encoding.Unicode.GetString(Bytes, Strings + 4 + Count * 2, BitConverter.ToUInt16(Bytes, Strings + 2 + Count * 2) * 2));

      // Saving into a folder that does not exist returns false.
      Assert.False(Link.Save(Path.Combine(MyFolder, "missing", "x.lnk")));
    }
  }
}
