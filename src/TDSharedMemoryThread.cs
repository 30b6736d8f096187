using System;
using System.Text;
using TDDrawUser;
using IOSystem;

namespace TDFileShredder
{
  /// <summary>
  /// 共用記憶體更新
  /// </summary>
  public class TDSharedMemoryThreadUpdate
  {
    /// <summary>
    /// 取得或指定執行狀態
    /// </summary>
    public Boolean StatusWorking
    {
      // Payload for one request read from shared memory; it is pushed to the UI only when all
      // three strings are present.
      get
      {
        return this.MyStatusWorking;
      }
      set
      {
        this.MyStatusWorking = value;
      }
    }

    /// <summary>
    /// 取得或指定舊名稱
    /// </summary>
    public String OldName
    {
      get
      {
        return this.MyOldName;
      }
      set
      {
        this.MyOldName = value;
      }
    }

    /// <summary>
    /// 取得或指定新名稱
    /// </summary>
    public String NewName
    {
      get
      {
        return this.MyNewName;
      }
      set
      {
        this.MyNewName = value;
      }
    }

    /// <summary>
    /// 取得或指定檔名
    /// </summary>
    public String FilePath
    {
      get
      {
        return this.MyFilePath;
      }
      set
      {
        this.MyFilePath = value;
      }
    }

    /// <summary>
    /// 表示執行狀態
    /// </summary>
    private Boolean MyStatusWorking;

    /// <summary>
    /// 表示舊名稱
    /// </summary>
    private String MyOldName;

    /// <summary>
    /// 表示新名稱
    /// </summary>
    private String MyNewName;

    /// <summary>
    /// 表示檔名
    /// </summary>
    private String MyFilePath;
  }

  /// <summary>
  /// 共用記憶體
  /// </summary>
  public class TDSharedMemoryThread:TDThread
  {
    /// <summary>
    /// 主程序訊號
    /// </summary>
    private IOSemaphore MySemaphoreMain;

    /// <summary>
    /// 提交內容訊號
    /// </summary>
    private IOSemaphore MySemaphoreClient;

    /// <summary>
    /// 更新檔案清單資料夾
    /// </summary>
    private IOSharedMemory MyMemoryFolder;

    /// <summary>
    /// 更新檔案清單項目
    /// </summary>
    private IOSharedMemory MyMemoryFile;

    /// <summary>
    /// 取得等待訊號
    /// </summary>
    public IOSemaphore SemaphoreMain
    {
      // Exposed so other code can wait on or signal the same named semaphore the worker loop
      // blocks on.
      get
      {
        return this.MySemaphoreMain;
      }
    }

    /// <summary>
    /// 建構
    /// </summary>
    public TDSharedMemoryThread() { }

    /// <summary>
    /// 釋放記憶體
    /// </summary>
    private void Release()
    {
      // Each handle is checked for null and set to null, so this can run after a partial Install
      // or run twice.
      if (MyMemoryFolder != null)
      {
        MyMemoryFolder.Release();
        MyMemoryFolder = null;
      }
      if (MyMemoryFile != null)
      {
        MyMemoryFile.Release();
        MyMemoryFile = null;
      }
      if (MySemaphoreMain != null)
      {
        MySemaphoreMain.Release();
        MySemaphoreMain = null;
      }
      if (MySemaphoreClient != null)
      {
        MySemaphoreClient.Release();
        MySemaphoreClient = null;
      }
    }

    /// <summary>
    /// 執行緒工作
    /// </summary>
    protected override void OnThreadWork()
    {
      //修改狀態
      ThreadObject = true;

      //取得更新內容
      while (true)
      {
        //等待訊號
        IOSemaphoreWait Wait = MySemaphoreMain.WaitMultiple();

        //判斷類型
        if (Wait == IOSemaphoreWait.CodeExit)
        {
          //判斷退出
          Release();
          // An exit signal returns without setting ThreadObject back to false; only the break path
          // below resets it.
          return;
        }
        else if (Wait != IOSemaphoreWait.Notify)
        {
          //設定狀態
          break;
        }

        //建立更新物件
        TDSharedMemoryThreadUpdate Update = new TDSharedMemoryThreadUpdate();

        //取得狀態
        Update.StatusWorking = MyMemoryFile.GetBoolean(false);

        //取得資料
        Update.NewName = MyMemoryFile.GetString(null);
        // Fields are read in a fixed order: boolean, new name, old name, path; a writer has to use
        // the same order.
        Update.OldName = MyMemoryFile.GetString(null);
        // A missing string comes back as null and the request is dropped below, but the client
        // semaphore is still reset.
        Update.FilePath = MyMemoryFile.GetString(null);

        //重置索引
        MyMemoryFile.ResetIndex();

        //判斷是否有內容
        if (Update.NewName != null && Update.OldName != null && Update.FilePath != null)
        {
          //壓入訊息
          base.Update(Update);
        }

        //重置系統
        MySemaphoreClient.Reset(1);
      }

      //設定狀態
      ThreadObject = false;

      //釋放記憶體
      Release();
    }

    /// <summary>
    /// 結束後重設執行緒
    /// </summary>
    public new void ExitStopWait()
    {
      // The exit flag is set only while waiting for the thread to stop, then cleared, so a
      // semaphore the thread still holds (installed, not run) can be waited on again later. A
      // thread that ran has released it on its way out: Install creates a new one.
      MySemaphoreMain?.ExitSet();
      StopWait();
      MySemaphoreMain?.ExitReset();
    }

    /// <summary>
    /// 結束執行緒
    /// </summary>
    public new void ExitClose()
    {
      // Here the exit flag stays set, because the thread is closed for good. A thread that ended
      // on a broken channel has already released its semaphore.
      MySemaphoreMain?.ExitSet();
      Close();
    }

    /// <summary>
    /// 安裝執行緒
    /// </summary>
    /// <param name="Path">欲提交的路徑</param>
    /// <param name="Name">服務名稱</param>
    /// <returns>成功回傳True</returns>
    public Boolean Install(string Path, string Name)
    {
      //確認沒有其他程序在執行
      if (IOSharedMemory.Exists("Local\\" + Name + "Folder"))
        return false;
      // If either named object already exists, another instance owns the channel and this one
      // stays out.
      if (IOSemaphore.Exists("Local\\" + Name + "Client"))
        return false;

      //建立資料夾清單記憶體
      MyMemoryFolder = new IOSharedMemory();
      // Each 65535-byte region and each semaphore is created in order; a failure releases
      // everything created so far.
      if (!MyMemoryFolder.Create(true, "Local\\" + Name + "Folder", 65535))
      {
        //釋放記憶體
        Release();
        return false;
      }

      //建立檔案清單記憶體
      MyMemoryFile = new IOSharedMemory();
      if (!MyMemoryFile.Create(true, "Local\\" + Name + "File", 65535))
      {
        //釋放記憶體
        Release();
        return false;
      }

      //建立主程序訊號
      MySemaphoreMain = new IOSemaphore();
      // Main starts at 0 with a maximum of 1, so the worker blocks until a client signals.
      if (!MySemaphoreMain.Create("Local\\" + Name + "Main", 0, 1))
      {
        //釋放記憶體
        Release();
        return false;
      }

      //建立提交內容訊號
      MySemaphoreClient = new IOSemaphore();
      // Client starts at 1 with a maximum of 1: one submission slot, given back by Reset(1) after
      // each read.
      if (!MySemaphoreClient.Create("Local\\" + Name + "Client", 1, 1))
      {
        //釋放記憶體
        Release();
        return false;
      }

      //紀錄更新路徑
      if (!MyMemoryFolder.SetString(Path))
      {
        //釋放記憶體
        Release();
        return false;
      }

      // Success means all four objects exist and the folder region holds the path for clients to
      // read.
      return true;
    }
  }
}
