using System;
using System.IO;

namespace IOSystem
{
  /// <summary>
  /// Destroys one file: it is opened for exclusive writing, overwritten with random bytes in
  /// steps, then truncated, renamed and deleted. Also removes emptied folders. Failures are kept
  /// in Error.
  /// </summary>
  public class IOShredder
  {
    #region Property
    /// <summary>
    /// Gets or sets the error of the last work (Normal when there was none).
    /// </summary>
    public IOShredderError Error { get; set; }

    /// <summary>
    /// Gets whether an error is set.
    /// </summary>
    public bool HasError { get { return Error != IOShredderError.Normal; } }

    /// <summary>
    /// Gets the size of the opened file in bytes (0 when no file is open).
    /// </summary>
    public long Size { get { return MySize; } }

    /// <summary>
    /// Gets whether an overwrite step is left.
    /// </summary>
    public bool HasNext { get { return MyIndex < MyCount; } }
    #endregion
    #region Variable
    /// <summary>
    /// HResult of an IOException for a sharing violation (the file is open elsewhere).
    /// </summary>
    private const int MySharingViolation = unchecked((int)0x80070020);

    /// <summary>
    /// The bytes written at once.
    /// </summary>
    private const int MyBufferSize = 65536;

    /// <summary>
    /// The opened file; null when none is open.
    /// </summary>
    private FileStream MyStream;

    /// <summary>
    /// The path of the opened file.
    /// </summary>
    private string MyPath;

    /// <summary>
    /// The size of the opened file.
    /// </summary>
    private long MySize;

    /// <summary>
    /// The number of overwrite steps.
    /// </summary>
    private int MyCount;

    /// <summary>
    /// The index of the next overwrite step.
    /// </summary>
    private int MyIndex;

    /// <summary>
    /// The source of the random bytes.
    /// </summary>
    private Random MyRandom = new Random();
    #endregion
    #region Public method
    /// <summary>
    /// Opens the file for exclusive writing and resets the error; false with Error Busy (in use),
    /// NotFound (gone) or AccessDenied (any other reason).
    /// </summary>
    /// <param name="Path">File path</param>
    public bool OpenFile(string Path)
    {
      Error = IOShredderError.Normal;
      MyPath = Path;
      try
      {
        MyStream = new FileStream(Path, FileMode.Open, FileAccess.Write, FileShare.None);
        MySize = MyStream.Length;
        return true;
      }
      catch (FileNotFoundException)
      {
        Error = IOShredderError.NotFound;
      }
      catch (DirectoryNotFoundException)
      {
        Error = IOShredderError.NotFound;
      }
      catch (IOException OpenError) when (OpenError.HResult == MySharingViolation)
      {
        Error = IOShredderError.Busy;
      }
      catch (Exception)
      {
        Error = IOShredderError.AccessDenied;
      }
      return false;
    }

    /// <summary>
    /// Splits one overwrite of the whole opened file into Count steps; no steps when no file is
    /// open.
    /// </summary>
    /// <param name="Count">Number of steps</param>
    public void Install(int Count)
    {
      MyCount = MyStream == null ? 0 : Count;
      MyIndex = 0;
    }

    /// <summary>
    /// Overwrites the next part of the file with random bytes and flushes it to the disk; false
    /// with Error WriteError on failure.
    /// </summary>
    public bool RunNext()
    {
      long Position = MySize * MyIndex / MyCount;
      long End = MySize * (MyIndex + 1) / MyCount;
      MyIndex++;
      try
      {
        byte[] Buffer = new byte[(int)Math.Min(MyBufferSize, End - Position)];
        MyStream.Position = Position;
        while (Position < End)
        {
          int Length = (int)Math.Min(Buffer.Length, End - Position);
          MyRandom.NextBytes(Buffer);
          MyStream.Write(Buffer, 0, Length);
          Position += Length;
        }
        MyStream.Flush(true);
        return true;
      }
      catch (Exception)
      {
        Error = IOShredderError.WriteError;
        return false;
      }
    }

    /// <summary>
    /// Ends the work on the opened file: without an earlier error it is truncated, renamed to a
    /// random name and deleted (Error DeleteError on failure); with one it is only closed. Nothing
    /// happens (the error stays) when no file is open.
    /// </summary>
    public void Close()
    {
      if (MyStream == null) return;
      if (!HasError)
      {
        try
        {
          MyStream.SetLength(0);
          MyStream.Close();
          string TempPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(MyPath), Guid.NewGuid().ToString("N"));
          File.Move(MyPath, TempPath);
          File.Delete(TempPath);
        }
        catch (Exception)
        {
          Error = IOShredderError.DeleteError;
        }
      }
      Release();
    }

    /// <summary>
    /// Lets the opened file go, untouched further and not deleted.
    /// </summary>
    public void Release()
    {
      if (MyStream != null) MyStream.Close();
      MyStream = null;
      MySize = 0;
      MyCount = 0;
    }

    /// <summary>
    /// Removes an emptied folder; false with Error NotFound (gone) or DeleteError (not empty or
    /// not removable).
    /// </summary>
    /// <param name="Path">Folder path</param>
    public bool OpenFolder(string Path)
    {
      try
      {
        Directory.Delete(Path, false);
        return true;
      }
      catch (DirectoryNotFoundException)
      {
        Error = IOShredderError.NotFound;
      }
      catch (Exception)
      {
        Error = IOShredderError.DeleteError;
      }
      return false;
    }
    #endregion
  }
}
