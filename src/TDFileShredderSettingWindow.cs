/*
 * Builds and runs a modal settings dialog that lists folders to shred and six on/off options, all
 * loaded from and saved to the FileShredderSetting module. A single instance is kept in a static
 * field and reused. The constructor lays out the panel before the frame, because the frame takes
 * the panel and its computed sizes, and ShowDialog calls Install each time to refill the list from
 * the stored '|'-joined folder string. MyFolderDictionary mirrors the list rows by trimmed path to
 * block duplicates, so it must change together with the column. Apply checks every folder, updates
 * the startup and desktop shortcuts, writes all settings, clears the list and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using IOSystem;

namespace TDFileShredder
{
  /// <summary>
  /// 設定視窗
  /// </summary>
  public class TDFileShredderSettingWindow
  {
    /// <summary>
    /// 工具列-套用
    /// </summary>
    private const int Symbol_Apply = 0;

    /// <summary>
    /// 表示視窗物件
    /// </summary>
    private static TDFileShredderSettingWindow MySettingWindow = null;

    /// <summary>
    /// 取得視窗
    /// </summary>
    public TDWindowUser WindowUser { get { return MyWindow; } }

    /// <summary>
    /// 表示視窗
    /// </summary>
    private TDWindowUser MyWindow;

    /// <summary>
    /// 主控制項
    /// </summary>
    private TDMainFrameControl MyMainControl;

    /// <summary>
    /// 工具-套用
    /// </summary>
    private TDMainToolItem MyToolApply;

    /// <summary>
    /// 視窗尺寸
    /// </summary>
    private Size MyWindowSize;

    /// <summary>
    /// 視窗最小尺寸
    /// </summary>
    private Size MyWindowMinimumSize;

    /// <summary>
    /// 面板控制項
    /// </summary>
    private TDPanelControl MyPanel;

    /// <summary>
    /// 列項目
    /// </summary>
    private TDColumnControl MyColumn;

    /// <summary>
    /// 插入按鈕
    /// </summary>
    private TDButtonControl MyInsertButton;

    /// <summary>
    /// 刪除按鈕
    /// </summary>
    private TDButtonControl MyDeleteButton;

    /// <summary>
    /// 移除按鈕
    /// </summary>
    private TDButtonControl MyRemoveButton;

    /// <summary>
    /// 狀態為工作中
    /// </summary>
    private TDCheckedControl MyStatusWorkingChecked;

    /// <summary>
    /// 視窗是否顯示
    /// </summary>
    private TDCheckedControl MyShowWindowChecked;

    /// <summary>
    /// 設定視窗是否顯示
    /// </summary>
    private TDCheckedControl MyShowSettingChecked;

    /// <summary>
    /// 自動啟動
    /// </summary>
    private TDCheckedControl MyAutoRunChecked;

    /// <summary>
    /// 新增硬碟資料夾
    /// </summary>
    private TDCheckedControl MyHardDiskFolderChecked;

    /// <summary>
    /// 桌面連結
    /// </summary>
    private TDCheckedControl MyDesktopLinkChecked;

    /// <summary>
    /// 表示資料夾路徑
    /// </summary>
    private string MyFolderPath;

    /// <summary>
    /// 表示語言
    /// </summary>
    private string[] MyLanguage;

    /// <summary>
    /// 表示設定
    /// </summary>
    private TDSetting MySetting;

    /// <summary>
    /// 欲破壞的資料夾
    /// </summary>
    private Dictionary<string, TDRowItem> MyFolderDictionary;

    /// <summary>
    /// 建構
    /// </summary>
    public TDFileShredderSettingWindow()
    {
      MyLanguage = TDFileShredderLanguage.FileShredderSettingWindowText;
      MyFolderDictionary = new Dictionary<string,TDRowItem>();
      // InstallPanelControl reads its checkbox defaults from this module, and ToolApply writes the
      // same keys back to it.
      MySetting = TDSetting.GetModuleAlways("FileShredderSetting");
      // The panel must come first. It sets MyWindowSize and MyWindowMinimumSize, which
      // InstallMainControl then enlarges by the frame border, and the frame takes MyPanel as its
      // work area.
      InstallPanelControl();
      InstallMainControl();

      MyWindow = new TDWindowUser(MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowTitel]);
      MyWindow.Icon = Properties.Resources.IconFileShredderWindow;
      MyWindow.ShowIcon = true;
      MyWindow.ShowInTaskbar = true;
      // The window draws through the frame control, and its minimum size and region come from the
      // values the two install steps produced.
      MyWindow.Device.MainControl = MyMainControl;
      MyWindow.Device.MinimumSize = MyWindowMinimumSize;
      MyWindow.Device.Region = MyMainControl.Region;
      // The initial size is the reference size computed at the end of InstallMainControl.
      MyWindow.Device.ResizeWindow(0, 0, MyWindowSize.Width, MyWindowSize.Height);
    }

    /// <summary>
    /// 安裝主控制項
    /// </summary>
    private void InstallMainControl()
    {
      //建立控制項
      MyMainControl = new TDMainFrameControl
        (true, true, false, false,
        200);

      //建立事件
      MyMainControl.CloseEvent += MainControl_CloseEvent;
      // Click events from the frame are used only to open help when the question field is
      // released.
      MyMainControl.ClickEvent += MainControl_ClickEvent;
      // The toolbar has one button, so this handler only has the Apply ID to dispatch.
      MyMainControl.ToolClickEvent += MainControl_ToolClickEvent;

      //設定工具列
      MyMainControl.UseButtonMaximum = false;
      MyMainControl.UseButtonMinimum = false;
      MyMainControl.UseButtonApply = false;
      MyMainControl.ToolImage = TDGlobalSetting.ZoomImage
         (Properties.Resources.ImageFileShredderToolSmall,
          Properties.Resources.ImageFileShredderToolMiddle,
          Properties.Resources.ImageFileShredderToolLarge,
          20, 20);
      MyMainControl.ToolImageSize = TDGlobalSetting.ZoomSize(20, 20);

      //加入工具選項
      MyToolApply = MyMainControl.AddToolImageTextButton(true, false, Symbol_Apply, 0, MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowButtonApply], 0xFFD45714, null);

      //微調控制項大小
      MyWindowSize.Width += MyMainControl.BorderSize.Width;
      // The sizes from InstallPanelControl cover the panel alone. Adding the frame border on both
      // axes turns them into whole-window sizes; for example, a 300-wide minimum with a 16-pixel
      // border becomes 316.
      MyWindowSize.Height += MyMainControl.BorderSize.Height;
      MyWindowMinimumSize.Width += MyMainControl.BorderSize.Width;
      MyWindowMinimumSize.Height += MyMainControl.BorderSize.Height;
      // The starting size is reworked from both the wanted size and the minimum size, so it is
      // recomputed only after both include the border.
      MyWindowSize = TDWindowUser.GetReferenceWindowSize(MyWindowSize, MyWindowMinimumSize, 50);

      //指定工作區控制項
      MyMainControl.MainControl = MyPanel;
    }

    /// <summary>
    /// 安裝面板控制項
    /// </summary>
    private void InstallPanelControl()
    {
      //建立實體
      MyPanel = new TDPanelControl();

      //建立列項目
      MyColumn = new TDColumnControl();
      // The single-row select event turns Remove and Delete on, and the multi-select event turns
      // them off when the selection count drops to zero.
      MyColumn.SelectEvent += Column_SelectEvent;
      MyColumn.MultiSelectEvent += Column_MultiSelectEvent;
      // A single left-aligned text column shows each folder path.
      MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.TextLeft, MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowColumnFolder], null));
      MyColumn.ColumnAutoSize();
      MyColumn.UpdateList();

      //建立插入按鈕
      MyInsertButton = new TDButtonControl(true, MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowButtonInsert], 10);
      MyInsertButton.ButtonClick += InsertButton_ButtonClick;

      //建立移除按鈕
      MyRemoveButton = new TDButtonControl(true, MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowButtonRemove], 10);
      MyRemoveButton.ButtonClick += RemoveButton_ButtonClick;

      //建立刪除按鈕
      MyDeleteButton = new TDButtonControl(true, MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowButtonDelete], 10);
      MyDeleteButton.ButtonClick += DeleteButton_ButtonClick;

      //建立狀態為工作中
      MyStatusWorkingChecked = new TDCheckedControl(
        true,
        MySetting.GetBoolean("StatusWorking", false),
        TDControlStyle.TDControlStyleNone,
        MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowCheckedStatusWorking],
        null);

      //建立視窗是否顯示
      MyShowWindowChecked = new TDCheckedControl(
        true,
        MySetting.GetBoolean("ShowWindow", true),
        TDControlStyle.TDControlStyleNone,
        MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowCheckedShowWindow],
        null);

      //建立設定視窗是否顯示
      MyShowSettingChecked = new TDCheckedControl(
        true,
        MySetting.GetBoolean("ShowSettingWindow", true),
        TDControlStyle.TDControlStyleNone,
        MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowCheckedShowSetting],
        null);

      //建立自動啟動
      MyAutoRunChecked = new TDCheckedControl(
        true,
        MySetting.GetBoolean("AutoRun", false),
        TDControlStyle.TDControlStyleNone,
        MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowCheckedAutoRun],
        null);

      //建立新增硬碟資料夾
      MyHardDiskFolderChecked = new TDCheckedControl(
        true,
        MySetting.GetBoolean("HardDiskFolders", false),
        TDControlStyle.TDControlStyleNone,
        MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowCheckedHardDisk],
        null);
      // Only this checkbox acts at once, adding or removing per-drive folders in the list before
      // Apply. The others take effect only when Apply saves them.
      MyHardDiskFolderChecked.CheckedChanged += HardDiskFolderChecked_CheckedChanged;

      //建立桌面連結
      MyDesktopLinkChecked = new TDCheckedControl(
        true,
        MySetting.GetBoolean("DesktopLink", false),
        TDControlStyle.TDControlStyleNone,
        MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowCheckedDesktopLink],
        null);

      //取得控制項間隔
      int ControlInterval = TDGlobalSetting.ZoomInt32(5);
      // All spacing goes through ZoomInt32, so gaps scale with the same display zoom as the images
      // and window size.
      int WindowInterval = TDGlobalSetting.ZoomInt32(20);
      int ControlMargin = TDGlobalSetting.ZoomInt32(10);

      //設定列表尺寸
      int ColumnTop = ControlInterval;
      // The space below the column is sized for six checkboxes, five small gaps, two large gaps,
      // and the button row with one more gap.
      int BottomPos = MyStatusWorkingChecked.Height * 6
        + ControlInterval * 5 + WindowInterval * 2 + MyInsertButton.Height + ControlInterval;

      //設定最小尺寸
      int MinimumHeight = BottomPos + MyColumn.ColumnHeight + ControlInterval;

      //指定列表
      MyPanel.AddControl(true, ControlMargin, ColumnTop,
                         ControlMargin, BottomPos, MyColumn);

      //修改控制尺寸
      BottomPos -= ControlInterval;

      //插入按鈕
      MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft,
                         TDVerticalAlignment.TDVerticalAlignmentBottom,
                         ControlMargin, BottomPos, MyInsertButton, MyInsertButton.Size);

      //移除按鈕
      MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft,
                         TDVerticalAlignment.TDVerticalAlignmentBottom,
                         ControlMargin + MyInsertButton.Width, BottomPos,
                         MyRemoveButton, MyRemoveButton.Size);

      //刪除按鈕
      MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentRight,
                         TDVerticalAlignment.TDVerticalAlignmentBottom,
                         ControlMargin + MyDeleteButton.Width, BottomPos,
                         MyDeleteButton, MyDeleteButton.Size);

      //修改控制項尺寸
      BottomPos -= MyInsertButton.Height + WindowInterval;

      //狀態為工作中
      MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft,
                         TDVerticalAlignment.TDVerticalAlignmentBottom,
                         ControlMargin, BottomPos,
                         MyStatusWorkingChecked, MyStatusWorkingChecked.Size);

      //修改控制項尺寸
      BottomPos -= MyStatusWorkingChecked.Height + ControlInterval;

      //視窗是否顯示
      MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft,
                         TDVerticalAlignment.TDVerticalAlignmentBottom,
                         ControlMargin, BottomPos,
                         MyShowWindowChecked, MyShowWindowChecked.Size);

      //修改控制項尺寸
      BottomPos -= MyShowWindowChecked.Height + ControlInterval;

      //設定視窗是否顯示
      MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft,
                         TDVerticalAlignment.TDVerticalAlignmentBottom,
                         ControlMargin, BottomPos,
                         MyShowSettingChecked, MyShowSettingChecked.Size);

      //修改控制項尺寸
      BottomPos -= MyShowSettingChecked.Height + WindowInterval;

      //自動啟動
      MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft,
                         TDVerticalAlignment.TDVerticalAlignmentBottom,
                         ControlMargin, BottomPos,
                         MyAutoRunChecked, MyAutoRunChecked.Size);

      //修改控制項尺寸
      BottomPos -= MyAutoRunChecked.Height + ControlInterval;

      //新增硬碟資料夾
      MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft,
                         TDVerticalAlignment.TDVerticalAlignmentBottom,
                         ControlMargin, BottomPos,
                         MyHardDiskFolderChecked, MyHardDiskFolderChecked.Size);

      //修改控制項尺寸
      BottomPos -= MyHardDiskFolderChecked.Height + ControlInterval;

      //桌面連結
      MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft,
                         TDVerticalAlignment.TDVerticalAlignmentBottom,
                         ControlMargin, BottomPos,
                         MyDesktopLinkChecked, MyDesktopLinkChecked.Size);

      //修改控制項尺寸
      BottomPos -= MyDesktopLinkChecked.Height + WindowInterval;

      //找出最寬的控制項入
      int MiniWidth = MyStatusWorkingChecked.Width;

      // In the placements above, BottomPos drops by the last control's height plus a gap each
      // time, starting just under the column. This stacks the button row, then status, show window
      // and show setting a small gap apart, a large gap, then auto run, hard disk folders and
      // desktop link. MiniWidth ends as the widest of the six checkboxes; the buttons are not
      // measured.
      if (MyShowWindowChecked.Width > MiniWidth)
        MiniWidth = MyShowWindowChecked.Width;

      if (MyShowSettingChecked.Width > MiniWidth)
        MiniWidth = MyShowSettingChecked.Width;

      if (MyAutoRunChecked.Width > MiniWidth)
        MiniWidth = MyAutoRunChecked.Width;

      if (MyHardDiskFolderChecked.Width > MiniWidth)
        MiniWidth = MyHardDiskFolderChecked.Width;

      if (MyDesktopLinkChecked.Width > MiniWidth)
        MiniWidth = MyDesktopLinkChecked.Width;

      //設定控制項尺寸
      MyWindowSize = TDGlobalSetting.ZoomSize(500, 500);
      // The minimum height is the space kept below the column plus the column header plus the top
      // gap, so at minimum size the list keeps exactly its header height.
      MyWindowMinimumSize = new Size(MiniWidth + WindowInterval, MinimumHeight);
    }

    /// <summary>
    /// 安裝控制項資料
    /// </summary>
    private void Install()
    {
      //取得更新路徑
      String FolderString = MySetting.GetString("ShredderFolder",String.Empty);
      // An empty stored string means no folders. RemoveEmptyEntries also drops empty pieces, so
      // "C:\A||D:\B" yields two paths.
      if (FolderString != String.Empty)
      {
        //分割字串
        String[] FolderList = FolderString.Split(new char[] { '|' },StringSplitOptions.RemoveEmptyEntries);

        //逐一加入列表
        foreach (String Path in FolderList)
        {
          //加入列表
          AddRowItem(Path);
        }
      }

      //刷新列表位置
      MyColumn.ColumnSortIndex = 0;
      // Sorting on column 0 orders rows by path text before the list is rebuilt and drawn.
      MyColumn.ColumnAutoSize();
      MyColumn.UpdateSort();
      MyColumn.UpdateList();

      //啟動按鈕
      MyToolApply.Enabled = FolderString != String.Empty;

      //停用按鈕
      MyRemoveButton.Enabled = false;
      // Remove and Delete start disabled and are turned on only when Column_SelectEvent reports a
      // row pick. Apply, just above, is enabled only when stored folders exist.
      MyDeleteButton.Enabled = false;

      //刷新控制項
      MyMainControl.DrawControl();
    }

    /// <summary>
    /// 加入列項目
    /// </summary>
    /// <param name="Path">檔案路徑</param>
    private Boolean AddRowItem(String Path)
    {
      //移除結尾的'\\'
      if (Path.EndsWith("\\"))
      {
        // TrimEnd strips every trailing backslash, so "C:\A\" and "C:\A\\" both become "C:\A", and
        // a bare root such as "C:\" becomes "C:".
        Path = Path.TrimEnd('\\');
      }

      //判斷是否已經存在
      if (MyFolderDictionary.ContainsKey(Path))
      {
        // A duplicate returns false and adds nothing. The dictionary uses its default
        // case-sensitive comparison, so "C:\A" and "c:\a" are both kept.
        return false;
      }

      //建立項目
      TDRowItem RowItem = new TDRowItem(Path);

      //判斷資料夾是否存在
      if (IODirectory.Exists(Path))
      {
        //黑色文字
        RowItem.AddRowSelectableText(Path, 0xFF000000);
      }
      else
      {
        //紅色文字
        RowItem.AddRowSelectableText(Path, 0xFFFF0000);
      }

      //加入列表
      MyColumn.AddRowItem(RowItem);

      //紀錄索引
      MyFolderDictionary[Path] = RowItem;

      // The row and its dictionary key are added together. RemoveRowItem and ToolApply later read
      // the row's Tag back as this trimmed path.
      return true;
    }

    /// <summary>
    /// 移除選取列項目
    /// </summary>
    private Boolean RemoveRowItem()
    {
      //判斷是否有選取項目
      if (MyColumn.RowSelectItem == null)
      {
        // With no selection, nothing changes and false tells the caller so.
        return false;
      }

      //移除索引
      MyFolderDictionary.Remove((String)MyColumn.RowSelectItem.Tag);

      //移除選取項目
      MyColumn.RemoveSelectRowItem();

      //刷新列表
      MyColumn.ColumnAutoSize();
      // Widths are recomputed because the removed path may have been the widest one.
      MyColumn.UpdateList();
      MyColumn.DrawControl();
      return true;
    }

    /// <summary>
    /// 執行工具列套用
    /// </summary>
    private void ToolApply()
    {
      //檢查列表
      Boolean HasError = false;
      // Folders collects the paths in list order, joined by '|'. For example, rows "C:\A" and
      // "D:\B" give "C:\A|D:\B", the form Install splits again.
      String Folders = String.Empty;
      // Every row is checked again and recoloured, so a folder deleted after it was added turns
      // red here.
      foreach (TDRowItem Item in MyColumn)
      {
        //取得路徑
        String Path = (String)Item.Tag;

        //判斷資料夾是否存在
        if (IODirectory.Exists(Path))
        {
          //黑色文字
          Item.ItemList[0].TextColor = 0xFF000000;
        }
        else
        {
          //紅色文字
          Item.ItemList[0].TextColor = 0xFFFF0000;
          // The loop does not stop at the first missing folder, so every missing row gets marked
          // before the message shows.
          HasError = true;
        }

        //判斷資料夾字串
        if (Folders == String.Empty)
        {
          Folders = Path;
        }
        else
        {
          Folders = Folders + '|' + Path;
        }
      }

      //判斷是否有不存在的資料夾
      if (HasError)
      {
        //刷新列表
        MyColumn.DrawControl();

        //顯示錯誤訊息
        TDMessageLineWindow.ShowError(MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowMessageFolderNoExists]);
        // While any listed folder is missing, nothing is written to settings or shortcuts, and the
        // dialog stays open.
        return;
      }

      //取得連結位置
      string LinkPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup) + "\\FileShredder.lnk";

      //修改自動啟動檔案
      if (MyAutoRunChecked.Checked)
      {
        //判斷檔案是否存在
        if (!IOFile.Exists(LinkPath))
        {
          //建立物件
          IOLink Link = new IOLink();

          //紀錄路徑
          Link.Path = Application.ExecutablePath;

          //儲存結果
          if (!Link.Save(LinkPath))
          {
            // If the startup shortcut cannot be saved, the checkbox is cleared so the AutoRun
            // value saved below matches what is on disk.
            TDMessageLineWindow.ShowError(MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowMessageAutoRunEnabled], LinkPath);
            MyAutoRunChecked.Checked = false;
          }
        }
      }
      else
      {
        //刪除檔案
        if (IOFile.Exists(LinkPath))
        {
          //判斷結果
          if (!IOFile.Delete(LinkPath))
          {
            //顯示錯誤
            TDMessageLineWindow.ShowError(MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowMessageAutoRunDisabled], LinkPath);
            // If the shortcut cannot be deleted, the checkbox is set again, so the saved AutoRun
            // value still reports the shortcut that remains.
            MyAutoRunChecked.Checked = true;
          }
        }
      }

      //取得桌面連結位置
      string DesktopLinkPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Shredder.lnk";

      //修改桌面連結檔案
      if (MyDesktopLinkChecked.Checked)
      {
        //判斷檔案是否存在
        if (!IOFile.Exists(DesktopLinkPath))
        {
          //建立物件
          IOLink Link = new IOLink();

          //紀錄路徑
          Link.Path = Application.ExecutablePath;
          // Unlike the startup shortcut, the desktop one passes these three quoted arguments and
          // uses an icon file from the program folder.
          Link.Arguments = "\"Move\" \"ShowSetting=false\" \"Show=false\"";
          Link.IconLocation = Application.StartupPath + "\\DesktopIcon.ico";

          //儲存結果
          if (!Link.Save(DesktopLinkPath))
          {
            //顯示錯誤
            TDMessageLineWindow.ShowError(MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowMessageDesktopLinkEnabled], DesktopLinkPath);
            // As with auto run, a failed save clears the checkbox so the stored DesktopLink value
            // matches the disk.
            MyDesktopLinkChecked.Checked = false;
          }
        }
      }
      else
      {
        //刪除檔案
        if (IOFile.Exists(DesktopLinkPath))
        {
          //執行刪除
          if (!IOFile.Delete(DesktopLinkPath))
          {
            //顯示錯誤
            TDMessageLineWindow.ShowError(MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowMessageDesktopLinkDisabled], DesktopLinkPath);
            // A failed delete leaves the shortcut in place, so the checkbox is turned back on to
            // match it.
            MyDesktopLinkChecked.Checked = true;
          }
        }
      }

      //紀錄資訊
      MySetting.SetString("ShredderFolder", Folders);
      // Settings are written only after the shortcut steps, because those steps may flip the
      // AutoRun and DesktopLink checkboxes.
      MySetting.SetBoolean("StatusWorking", MyStatusWorkingChecked.Checked);
      MySetting.SetBoolean("ShowWindow",MyShowWindowChecked.Checked);
      MySetting.SetBoolean("ShowSettingWindow", MyShowSettingChecked.Checked);
      MySetting.SetBoolean("AutoRun", MyAutoRunChecked.Checked);
      MySetting.SetBoolean("HardDiskFolders",MyHardDiskFolderChecked.Checked);
      MySetting.SetBoolean("DesktopLink", MyDesktopLinkChecked.Checked);

      //清空列表
      MyColumn.ClearRowList();
      // The list and the dictionary are emptied together because Install refills both on the next
      // ShowDialog. A dictionary left filled would make AddRowItem reject every stored path as a
      // duplicate.
      MyFolderDictionary.Clear();

      //關閉視窗
      MyWindow.Device.SetDialogResult(DialogResult.OK);
    }

    /// <summary>
    /// 關閉主視窗事件
    /// </summary>
    private void MainControl_CloseEvent()
    {

    }

    /// <summary>
    /// 按鈕事件
    /// </summary>
    /// <param name="Down">表示是否按下</param>
    /// <param name="FieldType">欄位類型</param>
    private void MainControl_ClickEvent(Boolean Down, TDWindowFieldType FieldType)
    {
      //判斷不執行反應
      if (Down || FieldType != TDWindowFieldType.TDWindowFieldTypeQuestion)
        return;

      //顯示幫助
      TDHelpReaderWindow.ShowDialog("FileShredder", "FileShredder.tdhr", "SettingWindow");
    }

    /// <summary>
    /// 工具按鈕事件
    /// </summary>
    /// <param name="Down">表示是否按下</param>
    /// <param name="Item">項目</param>
    /// <param name="ID">編號</param>
    private void MainControl_ToolClickEvent(Boolean Down, TDMainToolItem Item, Int32 ID)
    {
      //判斷不執行反應
      if (Down)
        return;

      //指定功能
      switch (ID)
      {
        //套用
        case Symbol_Apply:

          //執行工具列套用
          ToolApply();

          break;

        // Any other tool ID is ignored; Apply is the only tool added in InstallMainControl.
        default:

          break;
      }
    }

    /// <summary>
    /// 插入按鈕按鍵
    /// </summary>
    private void InsertButton_ButtonClick()
    {
      //判斷檔案路徑
      string FolderPath = MyFolderPath;

      //判斷選取項目
      if (MyColumn.RowSelectItem != null)
      {
        // A selected row's path takes precedence over the last browsed folder as the dialog's
        // start. MyFolderPath stays null until a first successful pick.
        FolderPath = (String)MyColumn.RowSelectItem.Tag;
      }

      //顯示巡覽窗
      String[] Paths = TDFileThumbnailWindow.ShowDialog(TDFileThumbnailAction.OpenFolder, FolderPath);

      //判斷選取項目
      if (Paths == null || Paths.Length == 0)
        return;

      //加入列表
      foreach (String Path in Paths)
      {
        //加入列表
        AddRowItem(Path);
      }

      //刷新狀態
      MyFolderPath = Paths[Paths.Length - 1];

      //刷新列表
      MyColumn.ColumnAutoSize();
      // Paths already listed are skipped by AddRowItem, yet Apply is still enabled and the list
      // re-sorted.
      MyColumn.UpdateSort();
      MyColumn.UpdateList();
      MyColumn.DrawControl();

      //啟動按鈕
      MyToolApply.Enabled = true;
      MyMainControl.UpdateToolClip();
    }

    /// <summary>
    /// 移除按鈕按鍵
    /// </summary>
    private void RemoveButton_ButtonClick()
    {
      //移除選取項目
      RemoveRowItem();

      //判斷列表是否為空
      if (MyColumn.RowCount == 0)
      {
        // Apply stays enabled only while at least one row remains.
        MyToolApply.Enabled = false;
      }
      else
      {
        MyToolApply.Enabled = true;
      }

      //刷新工具
      MyMainControl.UpdateToolClip();
    }

    /// <summary>
    /// 刪除按鈕按鍵
    /// </summary>
    private void DeleteButton_ButtonClick()
    {
      //取得路徑字串
      string FolderPath = (String)MyColumn.RowSelectItem.Tag;

      //判斷資料夾是否存在
      if (IODirectory.Exists(FolderPath))
      {
        //刪除資料夾
        if (!IODirectory.Remove(FolderPath))
        {
          //判斷是否為空資料夾
          if (IODirectory.IsEmpty(FolderPath))
          {
            //顯示訊息
            TDMessageLineWindow.ShowError(MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowMessageFolderNoRemove]);
          }
          else
          {
            //顯示訊息
            TDMessageLineWindow.ShowInformation(MyLanguage[TDFileShredderLanguage.FileShredderSettingWindowMessageFolderNoEmpty]);
          }
          // If the folder exists but cannot be removed, the row is kept and the method stops. An
          // empty folder gets an error; a folder with content gets an information message instead.
          // A path already missing on disk skips this block and is only dropped from the list.
          return;
        }
      }

      //移除選取項目
      RemoveRowItem();

      //判斷列表是否為空
      if (MyColumn.RowCount == 0)
      {
        // Apply availability follows the row count, the same as in the remove handler.
        MyToolApply.Enabled = false;
      }
      else
      {
        MyToolApply.Enabled = true;
      }

      //刷新工具
      MyMainControl.UpdateToolClip();
    }

    /// <summary>
    /// 新增硬碟資料夾按鍵
    /// </summary>
    private void HardDiskFolderChecked_CheckedChanged(bool Checked)
    {
      //取得邏輯硬碟
      String[] LogicalList = IOVolume.GetLogicalNames();

      //移除清單
      List<TDRowItem> RemoveList = new List<TDRowItem>();

      //逐一加入清單
      foreach (String Item in LogicalList)
      {
        //判斷磁碟類型
        if (IOVolume.GetTypeFrom(Item) == IOSystemVolumeType.Fixed)
        {
          //取得資料夾路徑
          String FolderPath = Item + "Shredder";

          //指定動作
          if (Checked)
          {
            //判斷硬碟中資料夾是否存在
            if (IODirectory.Exists(FolderPath) || IODirectory.Create(FolderPath))
            {
              //加入列表
              AddRowItem(FolderPath);
            }
          }
          else
          {
            //比對資料夾
            if (MyFolderDictionary.ContainsKey(FolderPath))
            {
              //判斷資料夾是否存在
              if (!IODirectory.Exists(FolderPath) || IODirectory.Remove(FolderPath))
              {
                //加入移除清單
                RemoveList.Add(MyFolderDictionary[FolderPath]);

                //移除列項目
                MyFolderDictionary.Remove(FolderPath);
              }
            }
          }
        }
      }

      //判斷不勾選
      if (!Checked)
      {
        //移除項目
        MyColumn.RemoveRangeRowItem(RemoveList);
      }

      //刷新列表
      MyColumn.ColumnAutoSize();
      // Only fixed volumes are handled. When checked, a "Shredder" folder under each volume name
      // is ensured and listed. When unchecked, listed ones that are already gone or can be removed
      // lose their dictionary key at once and their rows in one batch, while any whose removal
      // fails stay listed.
      MyColumn.UpdateList();
      MyColumn.DrawControl();

      //開啟套用按鈕
      MyToolApply.Enabled = true;
      // Apply is enabled whatever the loop changed, even when no fixed volume was found.
      MyMainControl.UpdateToolClip();
    }

    /// <summary>
    /// 列表選取事件
    /// </summary>
    /// <param name="Control">控制項</param>
    /// <param name="Down">是否按下</param>
    /// <param name="Button">滑鼠按鍵</param>
    /// <param name="RowIndex">列索引</param>
    /// <param name="RowItem">列項目</param>
    /// <param name="SubIndex">項目索引</param>
    /// <param name="SubItem">子項目</param>
    private void Column_SelectEvent(TDColumnControl Control, Boolean Down, MouseButtons Button, Int32 RowIndex, TDRowItem RowItem, Int32 SubIndex, TDRowSubItem SubItem)
    {
      //判斷不執行
      if (Down) return;

      //開啟按鈕
      MyRemoveButton.Enabled = true;
      // Both buttons are enabled on mouse release after a row pick; the Delete handler then reads
      // the selected row's Tag.
      MyRemoveButton.DrawControl();

      MyDeleteButton.Enabled = true;
      MyDeleteButton.DrawControl();
    }

    /// <summary>
    /// 列表多重分割選取事件
    /// </summary>
    /// <param name="Control">控制項</param>
    /// <param name="Down">是否按下</param>
    /// <param name="Button">滑鼠按鍵</param>
    /// <param name="Count">選取數量</param>
    private void Column_MultiSelectEvent(TDColumnControl Control, Boolean Down, MouseButtons Button, Int32 Count)
    {
      //判斷不執行
      if (Down) return;

      //判斷選取項目
      if (Count == 0)
      {
        //關閉按鈕
        MyRemoveButton.Enabled = false;
        // Only a zero count turns the buttons off; any other count leaves them as they are.
        MyRemoveButton.DrawControl();

        MyDeleteButton.Enabled = false;
        MyDeleteButton.DrawControl();
      }
    }

    /// <summary>
    /// 顯示視窗
    /// </summary>
    /// <returns>回傳結果</returns>
    public static Boolean ShowDialog()
    {
      //建立視窗
      if (MySettingWindow != null)
      {
        // A call made while the dialog is already showing returns false without reloading the
        // list.
        if (MySettingWindow.MyWindow.Visible)
        {
          return false;
        }

        //安裝資料
        MySettingWindow.Install();
      }
      else
      {
        //建立視窗
        MySettingWindow = new TDFileShredderSettingWindow();

        //保持視窗
        MySettingWindow.MyWindow.KeepAlive = true;

        //安裝資料
        MySettingWindow.Install();
      }

      //顯示視窗
      if (MySettingWindow.MyWindow.ShowDialog() == DialogResult.OK)
      {
        // True only when ToolApply closed the window with OK. Any other way of closing returns
        // false with no settings written.
        return true;
      }

      return false;
    }
  }
}
