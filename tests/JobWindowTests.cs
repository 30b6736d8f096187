using System.IO;
using TDFileShredder;
using Xunit;

namespace FileShredder.Tests
{
  /// <summary>
  /// The main window's jobs, through the window's own code.
  /// </summary>
  public class JobWindowTests
  {
    [Fact]
    public void MainWindowListsTheFolder()
    {
      using (WindowHelper Helper = new WindowHelper())
      {
        File.WriteAllText(Path.Combine(Helper.Folder, "a.txt"), "a");
        Directory.CreateDirectory(Path.Combine(Helper.Folder, "sub"));
        Assert.True(Helper.Install(Helper.Folder, "Show=false"));
        Assert.Equal(2, Helper.Get<TDDrawUser.TDColumnControl>("MyColumn").RowCount);
      }
    }
  }
}
