using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;

namespace IOSystem
{
  /// <summary>
  /// A named block of memory that other processes can open by the same name: a file in the temp
  /// folder, mapped into memory. Values are written and read one after another from an index;
  /// each value is a type byte followed by its data, and a 0 byte ends the data (a writer always
  /// leaves one after its last value, so a reader finds it where a value is missing). Its creator
  /// holds the file locked for its lifetime (IOSemaphore.Lock): a file nobody holds locked is left
  /// from an ended creator, counts as absent, and the next creator takes it over.
  /// </summary>
  public class IOSharedMemory
  {
    /// <summary>
    /// The type byte of a boolean value (one data byte, 0 or 1).
    /// </summary>
    private const byte TypeBoolean = 1;

    /// <summary>
    /// The type byte of a string value (a 4-byte length, then the UTF-8 bytes).
    /// </summary>
    private const byte TypeString = 2;

    /// <summary>
    /// The mapped file.
    /// </summary>
    private MemoryMappedFile MyFile;

    /// <summary>
    /// The view over the whole mapped file.
    /// </summary>
    private MemoryMappedViewAccessor MyView;

    /// <summary>
    /// The size of the memory in bytes (the file's length; the view may be longer, to a page).
    /// </summary>
    private long MySize;

    /// <summary>
    /// The path of the backing file.
    /// </summary>
    private string MyPath;

    /// <summary>
    /// True when this object created the file and so deletes it on Release.
    /// </summary>
    private bool MyCreator;

    /// <summary>
    /// The descriptor holding the creator's lock on the file.
    /// </summary>
    private int MyLock;

    /// <summary>
    /// The position of the next value to write or read.
    /// </summary>
    private long MyIndex;

    /// <summary>
    /// Maps an object name ("Local\X") to the path of its file in the temp folder.
    /// </summary>
    /// <param name="Name">The object name.</param>
    /// <returns>The file path.</returns>
    private static string FilePath(string Name)
    {
      if (Name.StartsWith("Local\\")) Name = Name.Substring(6);
      return Path.Combine(Path.GetTempPath(), Name.Replace('\\', '_').Replace('/', '_'));
    }

    /// <summary>
    /// Tells whether a memory of this name exists (in any process) and its creator lives.
    /// </summary>
    /// <param name="Name">The object name.</param>
    /// <returns>True when it exists.</returns>
    public static bool Exists(string Name)
    {
      return IOSemaphore.IsLocked(FilePath(Name));
    }

    /// <summary>
    /// Creates the named memory, or opens the one another process created.
    /// </summary>
    /// <param name="CreateNew">True to create it new (fails if it exists, unless its creator has
    /// ended), false to open it (fails when its creator has ended).</param>
    /// <param name="Name">The object name.</param>
    /// <param name="Size">The size in bytes of a new memory.</param>
    /// <returns>True on success.</returns>
    public bool Create(bool CreateNew, string Name, int Size)
    {
      MyPath = FilePath(Name);
      if (!Exists(Name))
      {
        if (!CreateNew) return false;
        File.Delete(MyPath);
      }
      FileStream Stream;
      try
      {
        Stream = new FileStream(MyPath, CreateNew ? FileMode.CreateNew : FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
      }
      catch (IOException)
      {
        return false;
      }
      MyCreator = CreateNew;
      if (CreateNew)
      {
        MyLock = IOSemaphore.Lock(MyPath);
        Stream.SetLength(Size);
      }
      MySize = Stream.Length;
      MyFile = MemoryMappedFile.CreateFromFile(Stream, null, 0, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, false);
      MyView = MyFile.CreateViewAccessor();
      MyIndex = 0;
      return true;
    }

    /// <summary>
    /// Writes a type byte at the index, checking that the data and the end byte fit.
    /// </summary>
    /// <param name="Type">The type byte.</param>
    /// <param name="Length">The length of the data after the type byte.</param>
    /// <returns>True when it fits and was written.</returns>
    private bool SetType(byte Type, int Length)
    {
      if (MyIndex + 1 + Length + 1 > MySize) return false;
      MyView.Write(MyIndex, Type);
      MyView.Write(MyIndex + 1 + Length, (byte)0);
      return true;
    }

    /// <summary>
    /// Writes a boolean at the index and moves past it.
    /// </summary>
    /// <param name="Value">The value.</param>
    /// <returns>True when it fits.</returns>
    public bool SetBoolean(bool Value)
    {
      if (!SetType(TypeBoolean, 1)) return false;
      MyView.Write(MyIndex + 1, (byte)(Value ? 1 : 0));
      MyIndex += 2;
      return true;
    }

    /// <summary>
    /// Writes a string at the index and moves past it.
    /// </summary>
    /// <param name="Value">The value.</param>
    /// <returns>True when it fits.</returns>
    public bool SetString(string Value)
    {
      byte[] Bytes = Encoding.UTF8.GetBytes(Value);
      if (!SetType(TypeString, 4 + Bytes.Length)) return false;
      MyView.Write(MyIndex + 1, Bytes.Length);
      MyView.WriteArray(MyIndex + 5, Bytes, 0, Bytes.Length);
      MyIndex += 5 + Bytes.Length;
      return true;
    }

    /// <summary>
    /// Reads a boolean at the index and moves past it.
    /// </summary>
    /// <param name="Default">The value when no boolean is there.</param>
    /// <returns>The value read, or the default.</returns>
    public bool GetBoolean(bool Default)
    {
      if (MyView.ReadByte(MyIndex) != TypeBoolean) return Default;
      bool Value = MyView.ReadByte(MyIndex + 1) != 0;
      MyIndex += 2;
      return Value;
    }

    /// <summary>
    /// Reads a string at the index and moves past it.
    /// </summary>
    /// <param name="Default">The value when no string is there.</param>
    /// <returns>The value read, or the default.</returns>
    public string GetString(string Default)
    {
      if (MyView.ReadByte(MyIndex) != TypeString) return Default;
      int Length = MyView.ReadInt32(MyIndex + 1);
      byte[] Bytes = new byte[Length];
      MyView.ReadArray(MyIndex + 5, Bytes, 0, Length);
      MyIndex += 5 + Length;
      return Encoding.UTF8.GetString(Bytes);
    }

    /// <summary>
    /// Sets the index back to the start, for the next values to write or read.
    /// </summary>
    public void ResetIndex()
    {
      MyIndex = 0;
    }

    /// <summary>
    /// Unmaps the memory; its creator also deletes the file, then drops its lock.
    /// </summary>
    public void Release()
    {
      if (MyFile == null) return;
      MyView.Dispose();
      MyFile.Dispose();
      MyView = null;
      MyFile = null;
      if (!MyCreator) return;
      File.Delete(MyPath);
      IOSemaphore.Unlock(MyLock);
    }
  }
}
