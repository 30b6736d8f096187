using System.IO;

namespace IOSystem
{
  /// <summary>
  /// The drives (volumes) of the machine.
  /// </summary>
  public static class IOVolume
  {
    /// <summary>
    /// Gets the root folders of all drives, each ending in a separator.
    /// </summary>
    public static string[] GetLogicalNames()
    {
      DriveInfo[] Drives = DriveInfo.GetDrives();
      string[] Names = new string[Drives.Length];
      for (int i = 0; i < Drives.Length; i++)
      {
        Names[i] = Drives[i].Name;
        if (!Names[i].EndsWith(IODirectory.DirectorySeparator)) Names[i] += IODirectory.DirectorySeparator;
      }
      return Names;
    }

    /// <summary>
    /// Gets the kind of the drive of a root folder.
    /// </summary>
    /// <param name="Path">The root folder of the drive</param>
    public static IOSystemVolumeType GetTypeFrom(string Path)
    {
      // IOSystemVolumeType has the values of DriveType in the same order.
      return (IOSystemVolumeType)new DriveInfo(Path).DriveType;
    }
  }
}
