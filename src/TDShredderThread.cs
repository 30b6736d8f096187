/*
 * Shreds one list item on a worker thread. It takes the item from ThreadObject and hands it to the
 * inherited Update after each progress change. A single file uses the item's own shredder for 9
 * passes. A folder is listed through FindEntry, each entry goes to ShredderFolder or
 * ShredderSubFile with a fresh shredder, and the folder itself comes last. Failures set Status to
 * FileError, and in folder mode only the first error is copied to the item's shredder. StateRun is
 * polled between passes and entries, so a stop request ends the work early.
 */
using System;
using TDDrawUser;
using IOSystem;

namespace TDFileShredder
{
  /// <summary>
  /// 破壞程序
  /// </summary>
  public class TDShredderThread:TDThread
  {
    /// <summary>
    /// 建構
    /// </summary>
    public TDShredderThread() { }

    /// <summary>
    /// 破壞檔案
    /// </summary>
    /// <param name="FileItem">檔案項目</param>
    private void ShredderFile(TDFileShredderRowItem FileItem)
    {
      //取得破壞器
      IOShredder Shredder = FileItem.Shredder;

      //安裝破壞器
      Shredder.Install(9);

      //執行循環
      while (Shredder.HasNext)
      {
        //強制結束
        if (!StateRun)
        {
          // On a stop, the shredder is released and the method returns before Close and before
          // ProgressIndex reaches 10, so the item keeps its partial progress.
          Shredder.Release();
          return;
        }

        //修改進度
        FileItem.ProgressIndex++;

        //更新
        Update(FileItem);

        //執行項目
        if (!Shredder.RunNext())
        {
          // A failed pass ends the loop but still reaches Close and the HasError check. Each pass
          // first raises ProgressIndex by one, so from 0 the nine passes show 1 to 9, and 10
          // follows.
          break;
        }
      }

      //修改進度
      FileItem.ProgressIndex = 10;

      //更新
      Update(FileItem);

      //關閉檔案
      Shredder.Close();

      //判斷是否有例外
      if (Shredder.HasError)
      {
        //設定狀態
        FileItem.Status = TDFileShredderStatus.FileError;
      }
    }

    /// <summary>
    /// 破壞資料夾
    /// </summary>
    /// <param name="FileItem">檔案項目</param>
    /// <param name="FolderPath">資料夾路徑</param>
    private void ShredderFolder(TDFileShredderRowItem FileItem,string FolderPath)
    {
      //檔案實體
      IOShredder Shredder = new IOShredder();

      //取得動態進度條
      byte Index = FileItem.ProgressIndex;
      Index++;
      // Each entry moves the bar one step and wraps, so 10 becomes 11 and then 0. It shows
      // activity, not a fraction done.
      if (Index > 10) Index = 0;

      //修改進度條
      FileItem.ProgressIndex = Index;

      //更新
      Update(FileItem);

      //開啟資料夾
      if (Shredder.OpenFolder(FolderPath))
      {
        // A true result from OpenFolder returns here with no status change. The error and
        // FileError status are set only when it returns false.
        return;
      }

      //設定錯誤
      if (FileItem.Shredder.Error == IOShredderError.Normal)
      {
        // The first error stays: a later failure does not overwrite an error already stored on the
        // item's shredder.
        FileItem.Shredder.Error = Shredder.Error;
      }

      //設定狀態
      FileItem.Status = TDFileShredderStatus.FileError;
    }

    /// <summary>
    /// 破壞檔案(SubDirectory)
    /// </summary>
    /// <param name="FileItem">檔案項目</param>
    /// <param name="FilePath">檔案路徑</param>
    private void ShredderSubFile(TDFileShredderRowItem FileItem, string FilePath)
    {
      //檔案實體
      IOShredder Shredder = new IOShredder();

      //取得動態進度條
      byte Index = FileItem.ProgressIndex;
      Index++;
      if (Index > 10) Index = 0;

      //修改進度條
      FileItem.ProgressIndex = Index;

      //更新
      Update(FileItem);

      //開啟檔案
      Shredder.OpenFile(FilePath);

      //取得破壞數量
      int ShredderCount = 1;
      // Larger files get more passes. Up to 1,000,000 bytes gets 1, under 10,000,000 gets 5, under
      // 100,000,000 gets 20, and anything larger gets 50. For example, a 50,000,000-byte file gets
      // 20.
      if (Shredder.Size > 1000000)
      {
        if (Shredder.Size < 10000000)
        {
          ShredderCount = 5;
        }
        else if (Shredder.Size < 100000000)
        {
          ShredderCount = 20;
        }
        else
        {
          ShredderCount = 50;
        }
      }

      //安裝破壞器
      Shredder.Install(ShredderCount);

      //執行循環
      while (Shredder.HasNext)
      {
        //強制終止
        if (!StateRun)
        {
          // A stop releases this per-file shredder and skips Close and the error check.
          Shredder.Release();
          return;
        }

        //取得時間
        long Time = IOTime.MilliTicks;

        //執行項目
        if (!Shredder.RunNext())
        {
          break;
        }

        //判斷時間是否足夠
        if (IOTime.MilliTicks - Time > 500)
        {
          //取得動態進度條
          Index++;
          // The bar moves only after a pass taking over 500 MilliTicks, so a small file with one
          // quick pass shows just the step made on entry.
          if (Index > 10) Index = 0;

          //修改進度條
          FileItem.ProgressIndex = Index;

          //更新
          Update(FileItem);
        }
      }

      //關閉檔案
      Shredder.Close();

      //判斷是否有例外
      if (Shredder.HasError)
      {
        //設定錯誤
        if (FileItem.Shredder.Error == IOShredderError.Normal)
        {
          // As in ShredderFolder, only the first error is copied to the item; the status is set on
          // every failure.
          FileItem.Shredder.Error = Shredder.Error;
        }

        //設定狀態
        FileItem.Status = TDFileShredderStatus.FileError;
      }
    }

    /// <summary>
    /// 執行緒工作
    /// </summary>
    protected override void OnThreadWork()
    {
      //取得對象
      TDFileShredderRowItem FileItem = (TDFileShredderRowItem)ThreadObject;

      //指定動作
      if (FileItem.IsDirectory)
      {
        //取得子檔案
        IOSystemEntry[] FileList = IODirectory.FindEntry(true,true,false,true, FileItem.Path);

        //循環檔案
        foreach (IOSystemEntry Entry in FileList)
        {
          //判斷路徑類型
          if (Entry.IsDirectory)
          {
            //破壞資料夾
            ShredderFolder(FileItem, Entry.Path);
          }
          else
          {
            //破壞檔案
            ShredderSubFile(FileItem, Entry.Path);
          }

          //強制終止
          if (!StateRun)
          {
            // The stop check comes after each entry, so a stopped run skips the remaining entries
            // and the folder itself.
            return;
          }
        }

        //破壞資料夾
        ShredderFolder(FileItem, FileItem.Path);
      }
      else
      {
        //破壞檔案
        ShredderFile(FileItem);
      }
    }
  }
}
