// This program stands in for the other program that tells the shredder a file in its shred folder
// was renamed. It is not part of the product: it exists to try the shared-memory channel by hand
// and from the tests.
using System;
using System.Collections.Generic;
using IOSystem;

namespace FileShredderClient
{
  /// <summary>
  /// Sends one rename notice to a running FileShredder.
  /// </summary>
  public static class Program
  {
    /// <summary>
    /// FileShredderClient.exe [SharedMemory=NAME] [Working=true|false] NewName OldName FilePath:
    /// prints the channel's folder, then writes the notice and signals the shredder.
    /// </summary>
    /// <param name="Args">The command line.</param>
    /// <returns>0 when the notice was sent.</returns>
    public static int Main(string[] Args)
    {
      string Name = "FileShredder";
      bool Working = false;
      List<string> Values = new List<string>();
      foreach (string Arg in Args)
      {
        if (Arg.StartsWith("SharedMemory=")) Name = Arg.Substring(13);
        else if (Arg.StartsWith("Working=")) Working = bool.Parse(Arg.Substring(8));
        else Values.Add(Arg);
      }
      if (Values.Count != 3)
      {
        Console.Error.WriteLine("FileShredderClient.exe [SharedMemory=NAME] [Working=true|false] NewName OldName FilePath");
        return 2;
      }

      // The folder memory exists only while a shredder serves the channel.
      IOSharedMemory MemoryFolder = new IOSharedMemory();
      if (!MemoryFolder.Create(false, "Local\\" + Name + "Folder", 0))
      {
        Console.Error.WriteLine("No FileShredder serves the channel " + Name + ".");
        return 1;
      }
      Console.WriteLine(MemoryFolder.GetString(""));
      MemoryFolder.Release();

      // Take the one submission slot, write the notice in the order the shredder reads it, then
      // wake the shredder, which gives the slot back after reading.
      IOSemaphore SemaphoreClient = new IOSemaphore();
      IOSemaphore SemaphoreMain = new IOSemaphore();
      IOSharedMemory MemoryFile = new IOSharedMemory();
      bool Sent = SemaphoreClient.Create("Local\\" + Name + "Client", 1, 1) && SemaphoreMain.Create("Local\\" + Name + "Main", 0, 1)
        && MemoryFile.Create(false, "Local\\" + Name + "File", 0) && SemaphoreClient.WaitMultiple() == IOSemaphoreWait.Notify
        && MemoryFile.SetBoolean(Working) && MemoryFile.SetString(Values[0]) && MemoryFile.SetString(Values[1]) && MemoryFile.SetString(Values[2])
        && SemaphoreMain.Signal();
      MemoryFile.Release();
      SemaphoreMain.Release();
      SemaphoreClient.Release();
      if (!Sent) Console.Error.WriteLine("The notice was not sent.");
      return Sent ? 0 : 1;
    }
  }
}
