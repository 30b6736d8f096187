/*
 * Holds one shredder list entry: a snapshot of a file or folder taken from an IOSystemEntry, plus
 * its shredding status, its own IOShredder and a progress index. The constructor copies the
 * entry's fields. IsEqual then compares a fresh entry by size and creation time, and RefreshEntry
 * overwrites just those two values, so the pair works as the change check for an item already
 * listed. The shredder thread reads IsDirectory and Path, steps ProgressIndex and sets Status to
 * FileError. When a folder is shredded, the item's Shredder is also where the first error met is
 * kept.
 */
using System;
using System.Collections.Generic;
using IOSystem;
using TDDrawUser;

namespace TDFileShredder
{
  public class TDFileShredderRowItem:TDRowItem
  {
    #region Property
    /// <summary>
    /// 取得或指定是否為資料夾
    /// </summary>
    public bool IsDirectory
    {
      get
      {
        return this.MyIsDirectory;
      }

      set
      {
        this.MyIsDirectory = value;
      }
    }

    /// <summary>
    /// 取得或指定是否成功搜尋
    /// </summary>
    public bool IsFind
    {
      get
      {
        return this.MyIsFind;
      }

      set
      {
        this.MyIsFind = value;
      }
    }

    /// <summary>
    /// 取得或指定狀態
    /// </summary>
    public TDFileShredderStatus Status
    {
      get
      {
        return this.MyStatus;
      }
      set
      {
        this.MyStatus = value;
      }
    }

    /// <summary>
    /// 取得或指定檔名
    /// </summary>
    public string Name
    {
      get
      {
        return this.MyName;
      }
      set
      {
        this.MyName = value;
      }
    }

    /// <summary>
    /// 取得或指定檔案路徑
    /// </summary>
    public string Path
    {
      get
      {
        return this.MyPath;
      }
      set
      {
        this.MyPath = value;
      }
    }

    /// <summary>
    /// 取得或指定檔案目錄
    /// </summary>
    public string Directory
    {
      get
      {
        return this.MyDirectory;
      }
      set
      {
        this.MyDirectory = value;
      }
    }

    /// <summary>
    /// 取得或指定檔案建立時間
    /// </summary>
    public DateTime CreateTime
    {
      get
      {
        return this.MyCreateTime;
      }
      set
      {
        this.MyCreateTime = value;
      }
    }

    /// <summary>
    /// 取得或指定檔案大小
    /// </summary>
    public long Size
    {
      get
      {
        return this.MySize;
      }
      set
      {
        this.MySize = value;
      }
    }

    /// <summary>
    /// 取得或指定檔案破壞器
    /// </summary>
    public IOShredder Shredder
    {
      get
      {
        return this.MyShredder;
      }
      set
      {
        this.MyShredder = value;
      }
    }

    /// <summary>
    /// 取得或指定進度條索引
    /// </summary>
    public byte ProgressIndex
    {
      // When a single file is shredded, this counts passes up to 10. When a folder is shredded, it
      // wraps from 10 back to 0. It is a display position, not a fraction done.
      get
      {
        return this.MyProgressIndex;
      }
      set
      {
        this.MyProgressIndex = value;
      }
    }

    #endregion
    #region Variable
    /// <summary>
    /// 表示是否為資料夾
    /// </summary>
    private bool MyIsDirectory;

    /// <summary>
    /// 表示是否成功搜尋
    /// </summary>
    private bool MyIsFind;

    /// <summary>
    /// 表示狀態
    /// </summary>
    private TDFileShredderStatus MyStatus;

    /// <summary>
    /// 表示檔名
    /// </summary>
    private string MyName;

    /// <summary>
    /// 表示檔案路徑
    /// </summary>
    private string MyPath;

    /// <summary>
    /// 表示檔案目錄
    /// </summary>
    private string MyDirectory;

    /// <summary>
    /// 表示檔案建立時間
    /// </summary>
    private DateTime MyCreateTime;

    /// <summary>
    /// 表示檔案大小
    /// </summary>
    private long MySize;

    /// <summary>
    /// 檔案破壞器
    /// </summary>
    private IOShredder MyShredder;

    /// <summary>
    /// 表示進度條索引
    /// </summary>
    private byte MyProgressIndex;
    #endregion
    #region Constructor
    public TDFileShredderRowItem(TDFileShredderStatus Status, IOSystemEntry Entry)
    {
      this.MyIsDirectory = Entry.IsDirectory;
      this.MyStatus = Status;
      this.MyDirectory = Entry.Directory;
      // Directory and Name are joined directly with no separator in between, so Path is correct
      // only when Directory already ends with one.
      this.MyPath = Entry.Directory+Entry.Name;
      this.MyName = Entry.Name;
      this.MyCreateTime = Entry.CreationTime;
      this.MySize = Entry.Size;
      this.ItemList = new List<TDRowSubItem>();
      // Each item owns a fresh shredder. Single-file shredding runs its passes on it, while folder
      // shredding only uses it to store the first error met.
      this.MyShredder = new IOShredder();
    }
    #endregion
    #region Public method
    /// <summary>
    /// 判斷檔案是否相等
    /// </summary>
    /// <param name="Entry">檔案</param>
    /// <returns></returns>
    public Boolean IsEqual(IOSystemEntry Entry)
    {
      // Only size and creation time take part, so a renamed or moved file with the same size (say
      // 4096) and the same creation ticks still counts as equal.
      if (this.MySize != Entry.Size) return false;
      if (this.MyCreateTime.Ticks != Entry.CreationTime.Ticks) return false;
      return true;
    }

    /// <summary>
    /// 刷新資料夾資訊
    /// </summary>
    /// <param name="Entry">新資料夾</param>
    public void RefreshEntry(IOSystemEntry Entry)
    {
      // Only the two values IsEqual checks are updated. Name, path, status and progress keep what
      // they had.
      this.MySize = Entry.Size;
      this.MyCreateTime = Entry.CreationTime;
    }
    #endregion
  }
}
