/*
 * Checks that embedded resources load, with the status image 100 pixels wide, and that a Windows
 * Forms form can be created.
 */
using Xunit;

namespace FileShredder.Tests
{
  public class SmokeTests
  {
    [Fact]
    public void ResourcesLoad()
    {
      Assert.Equal(100, TDFileShredder.Properties.Resources.ImageFileShredderStatusSmall.Width);
      Assert.NotNull(TDFileShredder.Properties.Resources.IconTaskBarInfo);
      var Form = new System.Windows.Forms.Form();
      Form.Dispose();
    }
  }
}
