/*
 * These tests drive the main shredder window over the helper's temp folder: listing, status icon
 * clicks, Run, the timer that shreds Working rows, the folder watcher, the exit question and a
 * start with no folder. Private members are reached by name through Helper.Get and Helper.Call.
 * Each test waits with WindowHelper.Pump until a condition holds, since shredding and watching
 * finish asynchronously. L and S are aliases for the shared control texts and the row statuses.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using TDFileShredder;
using Xunit;
using L = TDDraw.TDDrawControlLanguage;
using S = TDFileShredder.TDFileShredderStatus;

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
        // The two rows are a.txt and the folder sub.
        Assert.Equal(2, Helper.Get<TDDrawUser.TDColumnControl>("MyColumn").RowCount);
        // The legend stands under the list, its first row (Exists) below the list's bottom.
        Assert.True(Helper.Get<Control>("MyExistsLabel").Top > Helper.Get<Control>("MyColumn").Bottom);
      }
    }

    /// <summary>
    /// Returns the rows in the order the list shows them.
    /// </summary>
    static TDFileShredderRowItem[] Rows(WindowHelper Helper) => Helper.Get<TDColumnControl>("MyColumn").Cast<TDFileShredderRowItem>().ToArray();

    /// <summary>
    /// Single throws if no row, or more than one, has the name.
    /// </summary>
    static TDFileShredderRowItem Row(WindowHelper Helper, string Name) => Rows(Helper).Single(Item => Item.Name == Name);

    static string In(WindowHelper Helper, string Name) => Path.Combine(Helper.Folder, Name);

    static string Say(WindowHelper Helper, int Index) => Helper.Get<string[]>("MyLanguage")[Index];

    static string Text(TDFileShredderRowItem Item) => Item.ItemList[(int)TDFileShredderItemIndex.FileStatusText].Text;

    // Holds a file open as a busy program does: nobody else may open it.
    static FileStream Hold(string FilePath) => new FileStream(FilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);

    // A click on the status icon of a row, as a person does it on the window's list.
    static void ClickStatus(WindowHelper Helper, TDFileShredderRowItem Item)
    {
      TDColumnControl Column = Helper.Get<TDColumnControl>("MyColumn");
      // The click target is x 5 on the row's full height, at the row's index below the header;
      // index 1 starts at ColumnHeight + RowHeight.
      WindowHelper.Click(Column, new System.Drawing.Rectangle(5, Column.ColumnHeight + Column.RowHeight * System.Array.IndexOf(Rows(Helper), Item), 0, Column.RowHeight));
    }

    [Fact]
    public void StatusIconClicksMarkRowsAndDropRemovedOnes()
    {
      using (var Helper = new WindowHelper())
      {
        string FilePath = In(Helper, "a.txt");
        File.WriteAllText(FilePath, "a");
        Assert.True(Helper.Install(Helper.Folder, "Show=false"));
        var Item = Rows(Helper)[0];
        ClickStatus(Helper, Item);
        Assert.Equal(S.FileWorking, Item.Status);
        // The status icon's index is the status value itself.
        Assert.Equal((int)S.FileWorking, Item.ItemList[0].ImageIndex);
        ClickStatus(Helper, Item);
        Assert.Equal(S.FileExists, Item.Status);

        // Error goes back to Exists while the file is there, to Remove once it is gone.
        Helper.Call("SetStatus", Item, S.FileError, "failed");
        ClickStatus(Helper, Item);
        Assert.Equal(S.FileExists, Item.Status);
        // Back in Exists, the status text is the file's full path.
        Assert.Equal(FilePath, Text(Item));
        Helper.Call("SetStatus", Item, S.FileError, "failed");
        File.Delete(FilePath);
        ClickStatus(Helper, Item);
        Assert.Equal(S.FileRemove, Item.Status);
        Assert.Equal(Say(Helper, TDFileShredderLanguage.FileShredderWindowColumnTextFileNoExists), Text(Item));

        // A removed row is dropped; with no row left "Run" is off.
        ClickStatus(Helper, Item);
        Assert.Empty(Rows(Helper));
        Assert.False(Helper.Get<TDMainToolItem>("MyToolShredder").Enabled);
      }
    }

    [Fact]
    public void RunShredsFilesAndTreesKeepsBusyFileShowsFailures()
    {
      using (var Helper = new WindowHelper())
      {
        File.WriteAllBytes(In(Helper, "a.bin"), new byte[100000]);
        Directory.CreateDirectory(In(Helper, "tree/sub"));
        File.WriteAllText(In(Helper, "tree/sub/.hidden"), "h");
        Directory.CreateDirectory(In(Helper, "held"));
        // Hold creates and locks c.txt, so the held folder cannot be shredded completely; busy.txt
        // is locked the same way.
        using (Hold(In(Helper, "held/c.txt")))
        using (Hold(In(Helper, "busy.txt")))
        {
          Assert.True(Helper.Install(Helper.Folder, "Show=false"));
          var Bin = Row(Helper, "a.bin");
          // busy.txt is clicked to Working before the run starts; after the run it is still listed
          // in that state.
          ClickStatus(Helper, Row(Helper, "busy.txt"));
          // The tool handler is called as the release of tool 2, Run.
          Helper.Call("MainControl_ToolClickEvent", false, null, 2);
          WindowHelper.Pump(() => Helper.Get<List<TDFileShredderRowItem>>("MyShredderList").Count == 0);

          Assert.False(File.Exists(In(Helper, "a.bin")));
          Assert.False(Directory.Exists(In(Helper, "tree")));
          // The last UpdateEvent showed the full bar.
          Assert.Same(Helper.Get<TDDrawImage[]>("MyProgressImages")[10], Bin.ItemList[1].Image);
          Assert.Equal(new[] { "busy.txt", "held" }, Rows(Helper).Select(Item => Item.Name).OrderBy(Name => Name));
          Assert.Equal(S.FileWorking, Row(Helper, "busy.txt").Status);
          var Held = Row(Helper, "held");
          Assert.Equal(S.FileError, Held.Status);
          // The error text is the shredder failure message followed by the error name in brackets.
          Assert.Equal(Say(Helper, TDFileShredderLanguage.FileShredderWindowColumnTextFileNoShredder) + " (Busy)", Text(Held));
        }
      }
    }

    [Fact]
    public void WithStatusWorkingTheTimerShredsNewFilesWithoutRun()
    {
      using (var Helper = new WindowHelper())
      {
        string New = In(Helper, "new.txt");
        // With StatusWorking=true a new file is shredded by the timer, and its row is dropped,
        // without Run being pressed.
        Assert.True(Helper.Install(Helper.Folder, "Show=false", "StatusWorking=true"));
        File.WriteAllText(New, "secret");
        WindowHelper.Pump(() => !File.Exists(New) && Rows(Helper).Length == 0);
      }
    }

    [Fact]
    public void TickBeforeTheResultDoesNotRunTheFinishedItemAgain()
    {
      using (var Helper = new WindowHelper())
      {
        string A = In(Helper, "a.txt"), B = In(Helper, "b.txt");
        File.WriteAllText(A, "a");
        var Results = new List<string>();
        using (Hold(B))
        {
          Assert.True(Helper.Install(Helper.Folder, "Show=false", "StatusWorking=true"));
          // Records each finished row's name; a row shredded twice would appear twice.
          Helper.Get<TDThread>("MyShredderThread").ResultEvent += (Sender, Item) => Results.Add(((TDFileShredderRowItem)Item).Name);
          Helper.Call("WatcherTimer_Tick", null, null);
        }
        // a.txt is done, its result not yet handled, when the next tick takes b.txt (free now).
        SpinWait.SpinUntil(() => !File.Exists(A), 5000);
        // Sleeping without pumping messages leaves a.txt's result unhandled when the next tick
        // runs.
        Thread.Sleep(200);
        Helper.Call("WatcherTimer_Tick", null, null);
        WindowHelper.Pump(() => Results.Count >= 2);
        Assert.Equal(new[] { "a.txt", "b.txt" }, Results);
        Assert.Empty(Rows(Helper));
      }
    }

    [Fact]
    public void WatcherAddsNewOnTopMarksChangedAndDeleted()
    {
      using (var Helper = new WindowHelper())
      {
        string A = In(Helper, "a.txt"), B = In(Helper, "b.txt");
        File.WriteAllText(A, "a");
        File.WriteAllText(B, "b");
        Assert.True(Helper.Install(Helper.Folder, "Show=false"));
        // All three changes happen after Install, so only the watcher can report them.
        File.WriteAllText(In(Helper, "c.txt"), "c");
        File.AppendAllText(A, " and more");
        File.Delete(B);
        WindowHelper.Pump(() => Rows(Helper).Length == 3 && Row(Helper, "a.txt").Status == S.FileError && Row(Helper, "b.txt").Status == S.FileRemove);
        // A row for a new file goes to the top of the list.
        Assert.Equal("c.txt", Rows(Helper)[0].Name);
        Assert.Equal(Say(Helper, TDFileShredderLanguage.FileShredderWindowColumnTextFileChanged), Text(Row(Helper, "a.txt")));
        Assert.Equal(Say(Helper, TDFileShredderLanguage.FileShredderWindowColumnTextFileNoExists), Text(Row(Helper, "b.txt")));
      }
    }

    // Presses the exit tool and answers its question with Button.
    static void Exit(WindowHelper Helper, int Button)
    {
      int Asked = 0;
      // Tool 1 is exit; Asked counts the dialogs, and exactly one question must appear.
      ModalHelper.Run(() => Helper.Call("MainControl_ToolClickEvent", false, null, 1), Dialog =>
      {
        Asked++;
        Assert.Contains(Say(Helper, TDFileShredderLanguage.FileShredderWindowMessageShredderFile), ModalHelper.Texts(Dialog));
        ModalHelper.Press(Dialog, L.MessageLineWindowText[Button]);
      });
      Assert.Equal(1, Asked);
    }

    [Fact]
    public void ExitWithRowsLeftAsksCancelShredOrExit()
    {
      using (var Helper = new WindowHelper())
      {
        string A = In(Helper, "a.txt"), B = In(Helper, "b.txt");
        File.WriteAllText(A, "a");
        Assert.True(Helper.Install(Helper.Folder, "Show=false"));
        // Cancel keeps the window and its row.
        Exit(Helper, L.MessageButtonCancel);
        Assert.Single(Rows(Helper));
        // Yes shreds the remaining rows, and the window keeps watching, so b.txt is listed later.
        Exit(Helper, L.MessageButtonYes);
        WindowHelper.Pump(() => !File.Exists(A) && Rows(Helper).Length == 0);

        File.WriteAllText(B, "b");
        WindowHelper.Pump(() => Rows(Helper).Length == 1);
        // No exits without shredding: the thread is released and b.txt is kept.
        Exit(Helper, L.MessageButtonNo);
        Assert.Null(Helper.Get<object>("MyShredderThread"));
        Assert.True(File.Exists(B));
      }
    }

    [Fact]
    public void WithoutAnyFolderInstallInformsAndFails()
    {
      using (var Helper = new WindowHelper())
      {
        List<string> Texts = null;
        bool Installed = true;
        // Install without a folder argument shows an error; pressing OK makes Install return
        // false.
        ModalHelper.Run(() => Installed = Helper.Install("Show=false"), Dialog =>
        {
          Texts = ModalHelper.Texts(Dialog);
          ModalHelper.Press(Dialog, L.MessageLineWindowText[L.MessageButtonOK]);
        });
        Assert.False(Installed);
        Assert.Contains(Say(Helper, TDFileShredderLanguage.FileShredderWindowMessageErrorNoFolder), Texts);
      }
    }
  }
}
