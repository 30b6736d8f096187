using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using TDDraw;
using TDDrawUser;
using IOSystem;

namespace TDFileShredder
{
    // Class TDFileShredderWindow
    public class TDFileShredderWindow
    {
        // Variable
        const int Symbol_Apply   = 0;                                           // Variable Position Symbol_Apply
        const int Symbol_Exit    = 1;                                           // Variable Position Symbol_Exit
        const int Symbol_Shredder = 2;                                          // Variable Position Symbol_Shredder
        TDWindowUser                                MyWindow;                   // Variable User Window
        TDMainFrameControl                          MyMainControl;              // Variable Main Control
        TDMainToolItem                              MyToolExit;                 // Variable Tool Item Exit
        TDMainToolItem                              MyToolShredder;             // Variable Tool Item Shredder
        TDPanelControl                              MyPanel;                    // Variable Panel
        string[]                                    MyLanguage;                 // Variable Language Array
        NotifyIcon                                  MyTaskIcon;                 // Variable Task Icon
        ContextMenuStrip                            MyTaskMenu;                 // Variable Task Menu
        ToolStripMenuItem                           MyTaskMenuItemShow;         // Variable Menu Item Show
        ToolStripMenuItem                           MyTaskMenuItemSetting;      // Variable Menu Item Setting
        ToolStripMenuItem                           MyTaskMenuItemClose;        // Variable Menu Item Close
        TDColumnControl                             MyColumn;                   // Variable Column
        TDLabelControl                              MyExistsLabel;              // Variable Exists Label
        TDImageStripControl                         MyExistsImageControl;       // Variable Exists Image Control
        TDLabelControl                              MyWorkingLabel;             // Variable Working Label
        TDImageStripControl                         MyWorkingImageControl;      // Variable Working Image Control
        TDLabelControl                              MyShredderLabel;            // Variable Shredder Label
        TDImageStripControl                         MyShredderImageControl;     // Variable Shredder Image Control
        TDLabelControl                              MyErrorLabel;               // Variable Error Label
        TDImageStripControl                         MyErrorImageControl;        // Variable Error Image Control
        TDLabelControl                              MyRemoveLabel;              // Variable Remove Label
        TDImageStripControl                         MyRemoveImageControl;       // Variable Remove Image Control
        TDDrawImage[]                               MyProgressImages;           // Variable Progress Images
        TDDrawIconDictionary                        MyIconDictionary;           // Variable Icon Dictionary
        TDWatcherThread[]                           MyWatcherThreadArray;       // Variable Wathcer Thread Array
        TDSharedMemoryThread                        MyMemoryThread;             // Variable Share Memory Thread
        Dictionary<string, TDFileShredderRowItem>   MyFileDictionary;           // Variable File Dictionary
        List<TDFileShredderRowItem>                 MyFileList;                 // Variable File List
        List<TDFileShredderRowItem>                 MyShredderList;             // Variable Shredder List
        Size                                        MyFileSymbolSize;           // Variable File Symbol Size
        Size                                        MyProgressImageSize;        // Variable Progress Image Size
        bool                                        MyColumnUpdate;             // Variable Column Update
        Timer                                       MyWatcherTimer;             // Variable Watcher Timer
        TDShredderThread                            MyShredderThread;           // Variable Shredder Thread
        Size                                        MyMinimumSize;              // Variable Minimum Size
        TDFileShredderStatus                        MyFileStatus;               // Variable File Status
        string                                      MyColumnTextFileChange;     // Variable Column Text File Change
        string                                      MyColumnTextFileNoExists;   // Variable Column Text File No Exists
        string                                      MyColumnTextFileNoShredder; // Variable Column Text File No Shredder
        string                                      MyColumnTextFileNoOpen;     // Variable Column Text File No Open
        TDDrawImage                                 MyDirectorySymbol;          // Variable Directory Symbol
        Size                                        MyWindowSize;               // Variable Window Size

        // Constructor
        public TDFileShredderWindow()
        {
            // Create Variable
            MyLanguage                  = TDFileShredderLanguage.FileShredderWindowText;    // → Create Language Array
            MyColumnTextFileChange      = MyLanguage[TDFileShredderLanguage.FileShredderWindowColumnTextFileChanged];                                   // → Create Column Text File Change
            MyColumnTextFileNoExists    = MyLanguage[TDFileShredderLanguage.FileShredderWindowColumnTextFileNoExists];                                   // → Create Column Text File No Exists
            MyColumnTextFileNoShredder  = MyLanguage[TDFileShredderLanguage.FileShredderWindowColumnTextFileNoShredder];                                   // → Create Column Text File No Shredder
            MyColumnTextFileNoOpen      = MyLanguage[TDFileShredderLanguage.FileShredderWindowColumnTextFileNoOpen];                                   // → Create Column Text File No Open
            MyFileSymbolSize            = TDGlobalSetting.ZoomSize(16, 16);                 // → Create File Symbol Size
            MyProgressImageSize         = TDGlobalSetting.ZoomSize(50, 16);                 // → Create Progress Image Size
            MyFileDictionary            = new Dictionary<string, TDFileShredderRowItem>();  // → Create File Dictionary
            MyFileList                  = new List<TDFileShredderRowItem>();                // → Create File List
            MyShredderList              = new List<TDFileShredderRowItem>();                // → Create Shredder List
            MyDirectorySymbol           = TDSymbolImages.FolderSmall;                       // → Create Directory Symbol

            // Create Icon Dictionary
            if(MyFileSymbolSize.Width >= 48) // X-Large Symbol?
            {
                MyIconDictionary = new TDDrawIconDictionary(TDDrawIconSize.Large, MyFileSymbolSize); // → Create Icon Dictionary
            }
            else if(MyFileSymbolSize.Height >= 32) // Large Symbol?
            {
                MyIconDictionary = new TDDrawIconDictionary(TDDrawIconSize.Normal, MyFileSymbolSize); // → Create Icon Dictionary
            }
            else // Small Symbol!
            {
                MyIconDictionary = new TDDrawIconDictionary(TDDrawIconSize.Small, MyFileSymbolSize); // → Create Icon Dictionary
            }

            // Install
            InstallProgressBarImageStrip(); // → Install Progress BarImage Strip
            InstallPanel();                 // → Install Panel
            InstallMainControl();           // → Install Main Control

            // Create Window
            MyWindow = new TDWindowUser(MyLanguage[TDFileShredderLanguage.FileShredderWindowTitel]);         // → Create User Window
            // The window is kept alive, so closing it only hides it while the tray icon stays.
            // Release is the one way out.
            MyWindow.KeepAlive = true;                          // → Keep Window Alive
            MyWindow.Device.MainControl = MyMainControl;        // → Add Main Control
            MyWindow.Device.MinimumSize = MyMinimumSize;        // → Get Minimum Size
            MyWindow.Device.Region = MyMainControl.Region;      // → Get Region
            // Width is the border plus the computed content width, which needs InstallPanel to
            // have run first. That is why the install calls above come before this point.
            MyWindow.Device.ResizeWindow(0, 0, MyMainControl.BorderSize.Width + MyWindowSize.Width, MyWindowSize.Height);
        }

        // Method Install Main Control
        void InstallMainControl()
        {
            // Create Main Control
            MyMainControl = new TDMainFrameControl(true, true, false, false, 250);                                                  // → Create Main Control
            MyMainControl.UseButtonApply = false;                                                                                   // → Don't use Apply Button
            MyMainControl.UseButtonMaximum = false;                                                                                 // → Don't use Maximum Button
            MyMainControl.UseButtonMinimum = false;                                                                                 // → Don't use Minimum Button
            MyMainControl.CloseEvent += new TDMainFrameControl.CloseHandle(MainControl_CloseEvent);                                 // ← Main Control Close Event
            MyMainControl.ClickEvent += new TDMainFrameControl.ClickHandle(MainControl_ClickEvent);                                 // ← Main Control Click Event
            MyMainControl.ToolClickEvent += new TDMainFrameControl.ToolClickHandle(MainControl_ToolClickEvent);                     // ← Main Control Tool Click Event
            MyMainControl.ToolImage = TDGlobalSetting.ZoomImage(Properties.Resources.ImageFileShredderToolSmall, Properties.Resources.ImageFileShredderToolMiddle, Properties.Resources.ImageFileShredderToolLarge, 20, 20); // → Set Tool Image
            MyMainControl.ToolImageSize = TDGlobalSetting.ZoomSize(20, 20);                                                         // → Set Tool Image Size
            MyMainControl.MainImage = TDGlobalSetting.ZoomImage(Properties.Resources.ImageSoftwareSmall, Properties.Resources.ImageSoftwareMiddle, Properties.Resources.ImageSoftwareLarge, 120, 29); // → Set Main Image
            MyMainControl.MainImageMode = TDDrawMode.ImageAero;                                                                     // → Use Aero on Main Image

            // Install
            MyMainControl.AddToolEmpty();                                                                                           // → Add Tool Empty
            MyToolShredder = MyMainControl.AddToolImageTextButton(true, false, Symbol_Shredder, Symbol_Shredder, MyLanguage[TDFileShredderLanguage.FileShredderWindowButtonTextRun], 0xFFD45714, MyLanguage[TDFileShredderLanguage.FileShredderWindowButtonRun]); // → Add Tool Symbol Shredder
            MyToolExit = MyMainControl.AddToolImageButton(true, false, Symbol_Exit, Symbol_Exit, MyLanguage[TDFileShredderLanguage.FileShredderWindowButtonExit]);                   // → Add Tool Symbol Exit
            // The minimum size is read only after all tool buttons are added, because each one
            // widens it.
            MyMinimumSize = MyMainControl.MinimumSize;                                                                              // → Get Minimum Size
            MyMainControl.MainControl = MyPanel;                                                                                    // → Set Main Control
        }

        // Method Install Panel
        void InstallPanel()
        {
            // Create Panel
            MyPanel = new TDPanelControl();         // → Create Panel

            // Install Header
            int ImagePadding = TDGlobalSetting.ZoomInt32(20); // → Create Image Padding

            // Create Column
            MyColumn = new TDColumnControl();                                                                       // → Create Column
            MyColumn.UseMultiUnselected = false;                                                                    // → Don't use Multi Unselected
            // The file symbol is centred vertically inside a row: (RowHeight - symbol height) / 2.
            MyColumn.ImageLocation = new Point(TDGlobalSetting.ZoomInt32(4), (MyColumn.RowHeight - MyFileSymbolSize.Height) / 2); // → Set Image Location
            MyColumn.ImageStrip = TDGlobalSetting.ZoomImage(Properties.Resources.ImageFileShredderStatusSmall, Properties.Resources.ImageFileShredderStatusMiddle, Properties.Resources.ImageFileShredderStatusLarge, 20, 20); // → Set Image Strip
            MyColumn.ImageStripRect = new Rectangle(TDGlobalSetting.ZoomInt32(2), (MyColumn.RowHeight - ImagePadding) / 2, ImagePadding, ImagePadding); // → Set Image Strip Rect
            MyColumn.ImageStripMode = TDDrawMode.ImageAero;                                                         // → Use Aero on Image Strip
            MyColumn.ClickEvent += new TDColumnControl.ClickHandler(Column_ClickEvent); // ← Column Click Event
            // The first three columns are fixed widths for the status icon, the progress bar and
            // the file symbol. They are given minus the text padding, so the drawn width is the
            // zoomed value.
            MyColumn.AddColumnItem(new TDColumnItem(TDGlobalSetting.ZoomInt32(24) - MyColumn.TextPadding.Horizontal, null)); // → Add Column Item
            MyColumn.AddColumnItem(new TDColumnItem(TDGlobalSetting.ZoomInt32(58) - MyColumn.TextPadding.Horizontal, null)); // → Add Column Item
            MyColumn.AddColumnItem(new TDColumnItem(TDGlobalSetting.ZoomInt32(24) - MyColumn.TextPadding.Horizontal, null)); // → Add Column Item
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.AutoSize, MyLanguage[TDFileShredderLanguage.FileShredderWindowColumnName], null)); // → Add Column Item
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.AutoSize, MyLanguage[TDFileShredderLanguage.FileShredderWindowColumnPath], null)); // → Add Column Item
            MyColumn.ColumnAutoSize();                                                                              // → Use Column AutoSize
            MyColumn.UpdateList();                                                                                  // → Update List

            // Create Control
            Size ImageSize = TDGlobalSetting.ZoomSize(20, 20); // → Create Image Size
            MyExistsLabel = new TDLabelControl(true, TDControlStyle.AutoSize, MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelExists], MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelTipExists]); // → Create Exists Label
            MyExistsImageControl = new TDImageStripControl(true, TDDrawMode.ImageAero, TDControlStyle.AutoSize, MyColumn.ImageStrip, ImageSize); // → Create Exists Image Control
            // Each legend icon uses the status enum value as its strip index, so the enum order
            // must match the order of images in the status strip.
            MyExistsImageControl.ImageStripIndex = (int)TDFileShredderStatus.FileExists; // → Use Exists Image
            MyWorkingLabel = new TDLabelControl(true, TDControlStyle.AutoSize, MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelWorking], MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelTipWorking]); // → Create Working Label

            // Create Working Control
            MyWorkingImageControl = new TDImageStripControl(true, TDDrawMode.ImageAero, TDControlStyle.AutoSize, MyColumn.ImageStrip, ImageSize); // → Create Working Image Control
            MyWorkingImageControl.ImageStripIndex = (int)TDFileShredderStatus.FileWorking; // → Use Working Image

            // Create Shredder Control
            MyShredderLabel = new TDLabelControl(true, TDControlStyle.AutoSize, MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelShredder], MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelTipShredder]); // → Create Shredder Label
            MyShredderImageControl = new TDImageStripControl(true, TDDrawMode.ImageAero, TDControlStyle.AutoSize, MyColumn.ImageStrip, ImageSize); // → Create Shredder Image Control
            MyShredderImageControl.ImageStripIndex = (int)TDFileShredderStatus.FileShredder; // → Use Shredder Image

            // Create Error Control
            MyErrorLabel = new TDLabelControl(true, TDControlStyle.AutoSize, MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelError], MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelTipError]); // → Create Error Label
            MyErrorImageControl = new TDImageStripControl(true, TDDrawMode.ImageAero, TDControlStyle.AutoSize, MyColumn.ImageStrip, ImageSize); // → Create Error Image Control
            MyErrorImageControl.ImageStripIndex = (int)TDFileShredderStatus.FileError; // → Use Error Image

            // Create Remove Control
            MyRemoveLabel = new TDLabelControl(true, TDControlStyle.AutoSize, MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelRemove], MyLanguage[TDFileShredderLanguage.FileShredderWindowLabelTipRemove]); // → Create Remove Label
            MyRemoveImageControl = new TDImageStripControl(true, TDDrawMode.ImageAero, TDControlStyle.AutoSize, MyColumn.ImageStrip, ImageSize); // → Create Remove Image Control
            MyRemoveImageControl.ImageStripIndex = (int)TDFileShredderStatus.FileRemove; // → Use Remove Image

            // Install
            int StandardSpaceY = TDGlobalSetting.ZoomInt32(5);                                                                                                      // → Create Standard SpaceY
            // The legend has five rows of label height plus spacing, and the column stops that far
            // above the bottom. Each legend row below is placed by stepping upward from the bottom
            // edge.
            int StartPos = (MyExistsLabel.Height + StandardSpaceY) * 5 + TDGlobalSetting.ZoomInt32(10);                                                             // → Create Start Position
            MyPanel.AddControl(true, StandardSpaceY, 0, StandardSpaceY, StartPos, MyColumn);                                                                        // → Add Column
            // The first legend row sits one spacing nearer the bottom than the column's margin.
            StartPos -= StandardSpaceY;                                                                                                                             // → Fix Start Position
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY, StartPos, MyExistsImageControl, new Size(MyExistsImageControl.Width, MyExistsLabel.Height)); // → Add Exists Image Control
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY + MyExistsImageControl.Width, StartPos, MyExistsLabel, MyExistsLabel.Size); // → Add Exists Label
            StartPos -= MyExistsLabel.Height + StandardSpaceY;                                                                                                      // → Fix Start Position
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY, StartPos, MyWorkingImageControl, new Size(MyWorkingImageControl.Width, MyWorkingLabel.Height)); // → Add Working Image Control
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY + MyWorkingImageControl.Width, StartPos, MyWorkingLabel, MyWorkingLabel.Size); // → Add Working Label
            StartPos -= MyExistsLabel.Height + StandardSpaceY;                                                                                                      // → Fix Start Position
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY, StartPos, MyShredderImageControl, new Size(MyShredderImageControl.Width, MyShredderLabel.Height)); // → Add Shredder Image Control
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY + MyShredderImageControl.Width, StartPos, MyShredderLabel, MyShredderLabel.Size); // → Add Shredder Label
            StartPos -= MyExistsLabel.Height + StandardSpaceY;                                                                                                      // → Fix Start Position
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY, StartPos, MyErrorImageControl, new Size(MyErrorImageControl.Width, MyErrorLabel.Height)); // → Add Error Image Control
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY + MyErrorImageControl.Width, StartPos, MyErrorLabel, MyErrorLabel.Size); // → Add Error Label
            StartPos -= MyExistsLabel.Height + StandardSpaceY;                                                                                                      // → Fix Start Position
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY, StartPos, MyRemoveImageControl, new Size(MyRemoveImageControl.Width, MyRemoveLabel.Height)); // → Add Remove Image Control
            MyPanel.AddControl(true, TDHorizontalAlignment.TDHorizontalAlignmentLeft, TDVerticalAlignment.TDVerticalAlignmentBottom, StandardSpaceY + MyRemoveImageControl.Width, StartPos, MyRemoveLabel, MyRemoveLabel.Size); // → Add Remove Label
            MyPanel.UpdatePanel(); // → Update Panel

            // Create Window Size Width
            int MaxPos = MyExistsLabel.Width; // → Create Max Position
            if(MyWorkingLabel.Width > MaxPos) MaxPos    = MyWorkingLabel.Width;  // → Find Sizes
            if(MyShredderLabel.Width > MaxPos) MaxPos   = MyShredderLabel.Width; // → Find Sizes
            if(MyErrorLabel.Width > MaxPos) MaxPos      = MyErrorLabel.Width;    // → Find Sizes
            if(MyRemoveLabel.Width > MaxPos) MaxPos     = MyRemoveLabel.Width;   // → Find Sizes

            // Create Window Size Height
            MyWindowSize = new Size(MaxPos + StandardSpaceY + MyRemoveImageControl.Width + StandardSpaceY, TDGlobalSetting.ZoomInt32(600)); // → Create Window Size
        }

        // Method Install Progress Bar Image Strip
        void InstallProgressBarImageStrip()
        {
            // Create Image Array
            MyProgressImages = new TDDrawImage[11]; // → Create Image Array

            // Create Colors
            uint[] BackgroundLinesTop = TDDrawSurface.CreateRoundColor(MyProgressImageSize.Height, 1, TDDrawSurface.GetColorS(0xFFF0F0F0), TDDrawSurface.GetColorS(0xFFFAFAFA), TDDrawSurface.GetColorS(0xFFD0D0D0)); // → Create Top Colors
            uint[] BackgroundLinesBottom = TDDrawSurface.CreateRoundColor(MyProgressImageSize.Height, 1, TDDrawSurface.GetColorS(0xFFF0DE88), TDDrawSurface.GetColorS(0xFFFFCC99), TDDrawSurface.GetColorS(0xFFDFAC79)); // → Create Bottom Colors

            // Create Surface
            TDDrawSurface Surface = new TDDrawSurface(); // → Create Surface

            // Draw Images
            int BarWidth = (MyProgressImageSize.Width / 10); // → Create Bar Width
            // Eleven images, 0 through 10, cover 0% to 100% in steps of 10%.
            for(int i = 0; i <= 10; ++i) // Run Images Count
            {
                // Draw Image
                MyProgressImages[i] = new TDDrawImage(MyProgressImageSize.Width, MyProgressImageSize.Height); // → Create Progress Image
                Surface.SetClip(MyProgressImages[i]); // → Set Surface Clip
                Surface.DrawLineXColorArray(0, 0, MyProgressImageSize.Width, BackgroundLinesTop); // → Draw Background Top
                Surface.DrawRectangle(0, 0, MyProgressImageSize.Width, MyProgressImageSize.Height, 0xFFD0D0D0); // → Draw Background Rectangle
                Surface.DrawLineXColorArray(0, 0, BarWidth * i, BackgroundLinesBottom); // → Draw Bar Top Part
                Surface.DrawRectangle(0, 0, BarWidth * i, MyProgressImageSize.Height, 0xFFFF9900); // → Draw Bar Rectangle
            }
        }

        // Method Install Watcher
        void InstallWatcher(int Count)
        {
            // Watching Files
            MyWatcherThreadArray = new TDWatcherThread[Count]; // → Create Watcher Thread Array
            for(int i = 0; i < Count; ++i) // Run Watcher Thread Array
            {
                // Create Watcher
                MyWatcherThreadArray[i] = new TDWatcherThread(false, false, TDWatcherType.DirectoryScan, IOSystemChangeFlags.FileName | IOSystemChangeFlags.FileSize | IOSystemChangeFlags.FileTime | IOSystemChangeFlags.FileAttributes, 500); // → Create Watcher
                MyWatcherThreadArray[i].UpdateEvent += new TDThread.ResultHandle(WatcherThread_UpdateEvent); // ← Watcher Thread Update Event
            }
        }

        // Method Install Shredder Timer
        void InstallShredderTimer()
        {
            // Create Shredder Thread
            MyShredderThread = new TDShredderThread();                                                  // → Create Shredder Thread
            MyShredderThread.ResultEvent += new TDThread.ResultHandle(ShredderThread_ResultEvent);      // ← Shredder Thread Result Event
            MyShredderThread.UpdateEvent += new TDThread.ResultHandle(ShredderThread_UpdateEvent);      // ← Shredder Thread Update Event

            // Create Watcher Timer
            MyWatcherTimer = new Timer(); // → Create Watcher Timer
            MyWatcherTimer.Interval = 1000; // → Repeat Update
            MyWatcherTimer.Tick += new EventHandler(WatcherTimer_Tick); // ← Watcher Timer Tick Event
            MyWatcherTimer.Enabled = true; // → Timer Enabled
        }

        // Method Install Task Symbol
        void InstallTaskSymbol(bool UseDefaultIcon)
        {
            // Create Task Menu Item
            MyTaskMenuItemShow = new ToolStripMenuItem(); // → Create Menu Item Show
            MyTaskMenuItemShow.Text = MyLanguage[TDFileShredderLanguage.FileShredderWindowTaskShowWindow]; // → Set Menu Item Show
            MyTaskMenuItemShow.Click += new EventHandler(TaskMenuItemShow_Click); // ← Task Menu Item Show Click Event
            if(UseDefaultIcon) // Default Icon?
            {
                MyTaskMenuItemSetting = new ToolStripMenuItem(); // → Create Menu Item Setting
                MyTaskMenuItemSetting.Text = MyLanguage[TDFileShredderLanguage.FileShredderWindowTaskSetting]; // → Set Menu Item Setting
                MyTaskMenuItemSetting.Click += new EventHandler(TaskMenuItemSetting_Click); // ← Task Menu Item Setting Click Event
            }
            MyTaskMenuItemClose = new ToolStripMenuItem(); // → Create Menu Item Close
            MyTaskMenuItemClose.Text = MyLanguage[TDFileShredderLanguage.FileShredderWindowTaskExit]; // → Set Menu Item Close
            MyTaskMenuItemClose.Click += new EventHandler(TaskMenuItemClose_Click); // ← Task Menu Item Close Click Event

            // Add Target
            MyTaskMenu = new ContextMenuStrip(); // → Create Task Menu
            MyTaskMenu.Items.Add(MyTaskMenuItemShow); // → Add Item
            if(UseDefaultIcon) MyTaskMenu.Items.Add(MyTaskMenuItemSetting); // → Add Item
            MyTaskMenu.Items.Add(MyTaskMenuItemClose); // → Add Item
            MyTaskIcon = new NotifyIcon(); // → Create Task Icon
            MyTaskIcon.Icon = UseDefaultIcon ? Properties.Resources.IconTaskBarInfo : Properties.Resources.IconTaskBarProtected; // → Set Icon
            MyTaskIcon.MouseClick += new MouseEventHandler(TaskIcon_MouseClick); // ← Task Icon Mouse Click Event
            MyTaskIcon.ContextMenuStrip = MyTaskMenu; // → Set Context Menu
            MyTaskIcon.Visible = true; // → Icon Visible
            MyWindow.Icon = UseDefaultIcon ? Properties.Resources.IconFileShredderWindow : Properties.Resources.IconFileProtectedWindow; // → Set Window Icon
        }

        // Method Install Files
        void InstallFiles(int Index, string DirectoryPath)
        {
            // Find Entry
            IOSystemEntry[] EntryArray = IODirectory.FindEntry(true, true, false, false, DirectoryPath); // → Find All
            foreach(IOSystemEntry Entry in EntryArray)
            {
                MyColumn.AddRowItem(MakeRowItem(MyFileStatus, Entry)); // → Add RowItem
            }

            // Create Watcher
            MyWatcherThreadArray[Index].Run(DirectoryPath); // → Watching Directory
        }

        // Method Install Shared Memory
        bool InstallSharedMemory(string DirectoryPath, string Name)
        {
            // No Arguments?
            if(DirectoryPath == null || DirectoryPath == string.Empty) return true; // → No Live

            // Create Shred Thread
            TDSharedMemoryThread Thread = new TDSharedMemoryThread(); // → Create Shred Thread
            if(!Thread.Install(DirectoryPath, Name)) // → Error Live
                return false; // → No Live

            // Create Thread
            MyMemoryThread = Thread; // → Save Memory Thread
            MyMemoryThread.ResultEvent +=new TDThread.ResultHandle(MemoryThread_ResultEvent); // ← Memory Thread Result Event
            MyMemoryThread.UpdateEvent += new TDThread.ResultHandle(MemoryThread_UpdateEvent); // ← Memory Thread Update Event
            MyMemoryThread.Run(null); // → Working thread
            return true; // → Active
        }

        // Method Tool Exit
        void ToolExit()
        {
            // Exists File
            if(MyFileDictionary.Count != 0) // FileList is not empty?
            {
                // Show Dialog
                switch(TDMessageLineWindow.ShowMessage(TDMessageLineStyleColor.Warning, MyLanguage[TDFileShredderLanguage.FileShredderWindowMessageShredderFile], null, TDMessageButtons.YesNoCancel, TDMessageIcon.Question)) // → Show Question
                {
                    // Cancel
                    case DialogResult.Cancel:
                        // End
                        return; // → End

                    // Yes
                    case DialogResult.Yes:
                        // Show Window
                        MyWindow.Visible = true; // → Show Window

                        // Shredder
                        ToolShredder(); // → Run ToolShredder

                        // End
                        return; // → End

                    // No
                    case DialogResult.No:
                        // Exit!
                        break; // → Case End
                }
            }

            // Close Window
            MyWindow.Visible = false; // → Hide Window
            Release();                // → Run Release
        }

        // Method Tool Shredder
        void ToolShredder()
        {
            // Variable
            bool Live = false;      // Variable Live
            bool Remove = false;    // Variable Remove

            // Check Alle File
            foreach(TDFileShredderRowItem FileItem in MyFileList) // Run FileList
            {
                // Switch Status
                switch(FileItem.Status) // → Switch Status
                {
                    // File Exists
                    case TDFileShredderStatus.FileExists:
                        // Add Shredder
                        if(AddShredder(FileItem)) // → Add Shredder Item
                            // Run
                            Live = true; // → Live Shredder Work
                        break;

                    // File Working
                    case TDFileShredderStatus.FileWorking:
                        // Add Shredder
                        if(AddShredder(FileItem)) // → Add Shredder Item
                            // Run
                            Live = true; // → Live Shredder Work
                        break;

                    // File Error
                    case TDFileShredderStatus.FileError:
                        // Directory?
                        if(FileItem.IsDirectory) // → Is Directory
                        {
                            // Directory Exists
                            if(IODirectory.Exists(FileItem.Path)) // → Directory Exists
                            {
                                // Add Shredder
                                if(AddShredder(FileItem)) // → Add Shredder Item
                                    // Run
                                    Live = true; // → Live Shredder Work
                            }
                            else
                            {
                                // Has Change
                                SetStatus(FileItem, TDFileShredderStatus.FileRemove, MyColumnTextFileNoExists); // → Set Status Remove
                            }
                        }
                        else // File
                        {
                            // File Exists
                            if(IOFile.Exists(FileItem.Path)) // → File Exists
                            {
                                // Add Shredder
                                if(AddShredder(FileItem)) // → Add Shredder Item
                                    // Run
                                    Live = true; // → Live Shredder Work
                            }
                            else
                            {
                                // Has Change
                                SetStatus(FileItem, TDFileShredderStatus.FileRemove, MyColumnTextFileNoExists); // → Set Status Remove
                            }
                        }
                        break;

                    // File Remove
                    case TDFileShredderStatus.FileRemove:
                        // Remove Item
                        MyColumn.RemoveRowItem(FileItem); // → Remove Item
                        MyColumnUpdate = true;            // → Column Update
                        Remove = true;                    // → Has Entry Remove
                        break; // → Case End
                }
            }

            // Remove Entry
            if(Remove) MyFileList.RemoveAll(RemoveItem); // → Remove Entry

            // Live Shredder?
            if(Live)
            {
                // Run Thread
                RunShredderThread(); // → Run Shredder Thread

                // Column No Update?
                if(!MyColumnUpdate)
                {
                    // Update List
                    MyColumn.DrawControl(); // → Draw Control
                }
            }
            UpdateColumn(true); // → Update Column
        }

        // Method Make Row Item
        TDFileShredderRowItem MakeRowItem(TDFileShredderStatus Status, IOSystemEntry Entry)
        {
            // Create Row Item
            TDFileShredderRowItem RowItem = new TDFileShredderRowItem(Status, Entry); // → Create Row Item
            RowItem.AddImageClickable(null, (int)Status); // → Add Icon
            // The image slots follow a fixed order: 0 is the clickable status icon, 1 is the
            // progress bar, 2 is the file symbol, 3 is the name and 4 is the full path / status
            // text. SetStatus and the progress update rely on this order.
            RowItem.AddImage(MyProgressImages[0],  -1); // → Add Icon
            if(Entry.IsDirectory) // Is Directory?
            {
                RowItem.AddImage(MyDirectorySymbol); // → Add Icon
            }
            else
            {
                RowItem.AddImage(MyIconDictionary.GetImageFromFileExtension(IOFile.GetExtension(Entry.Name))); // → Add Icon
            }
            RowItem.AddText(Entry.Name);                      // → Add File Text Item
            RowItem.AddText(Entry.Directory + Entry.Name);    // → Add File Text Item
            // The dictionary is keyed by full path, and the indexer overwrites an existing key. If
            // the same path is made twice, the dictionary keeps the newer row while MyFileList
            // holds both.
            MyFileDictionary[Entry.Path] = RowItem;           // → Save Entry
            MyFileList.Add(RowItem);                          // → Save Entry
            return RowItem;                                   // → Return Item
        }

        // Method Run Shredder Thread
        void RunShredderThread()
        {
            // Stop?
            if(MyShredderList.Count == 0) return; // → No Item
            // If the thread is still busy, the newly queued items wait in MyShredderList.
            // ShredderThread_ResultEvent starts them in turn once the current item finishes.
            if(MyShredderThread.StateRun) return; // → Is Working

            // Start
            MyShredderThread.Run(MyShredderList[0]); // → Run First Item
        }

        // Method Stop Shredder Thread
        void StopShredderThread()
        {
            // Stop Shredder
            MyShredderThread.Stop(); // → Stop Shredder Thread
        }

        // Method Set Status
        void SetStatus(TDFileShredderRowItem FileItem, TDFileShredderStatus Status, string Text)
        {
            // Is Remove?
            if(FileItem.Status == TDFileShredderStatus.FileRemove) return; // → No Set!

            // Set Status
            FileItem.Status = Status;                                        // → Set Status
            // Every status change starts from an empty bar, so a later shred shows progress from
            // zero again.
            FileItem.ProgressIndex = 0;                                      // → Reset ProgressIndex
            FileItem.ItemList[0].ImageIndex = (int)Status;                   // → Set Symbol
            FileItem.ItemList[1].Image = MyProgressImages[0];                // → Reset Progress Bar
            if(Status == TDFileShredderStatus.FileRemove) // Remove?
            {
                // Taking the path out of the dictionary lets the watcher treat a file that
                // reappears under the same path as a new row. The old row stays in MyFileList
                // until it is cleared.
                MyFileDictionary.Remove(FileItem.Path);  // → Remove Entry
            }

            // Text
            if(Text != null && FileItem.ItemList[(int)TDFileShredderItemIndex.FileStatusText].Text != Text) // Has Error Text?
            {
                // Update Item Text
                MyColumnUpdate = true;                                                               // → Column Need Update
                MyColumn.UpdateSubItemText(FileItem, (int)TDFileShredderItemIndex.FileStatusText, Text); // → Update Text Item
            }
        }

        // Method Add Shredder
        bool AddShredder(TDFileShredderRowItem FileItem)
        {
            // Directory?
            if(FileItem.IsDirectory) // Directory?
            // Set File
            {
                SetStatus(FileItem, TDFileShredderStatus.FileShredder, FileItem.Path); // → Set Is Shreddering
                MyShredderList.Add(FileItem); // → Add File
                return true; // → Is Ok
            }

            // Open File?
            if(FileItem.Shredder.OpenFile(FileItem.Path)) // → Open File
            // Set File
            {
                SetStatus(FileItem, TDFileShredderStatus.FileShredder, FileItem.Path); // → Set Is Shreddering
                MyShredderList.Add(FileItem); // → Add File
                return true; // → Is Ok
            }

            // Check Error
            switch(FileItem.Shredder.Error) // → Switch Error
            {
                // Error Busy
                case IOShredderError.Busy:
                    // Error 'File is busy'
                    return false; // → Is Busy

                // Error File/Directory not exits
                case IOShredderError.NotFound:
                    // Has Change
                    SetStatus(FileItem, TDFileShredderStatus.FileRemove, MyColumnTextFileNoExists); // → Set Status Remove
                    return false; // → Not Found

                // All Other Error
                default:
                    // Set Error
                    SetStatus(FileItem, TDFileShredderStatus.FileError, MyColumnTextFileNoOpen); // → Set Open Error
                    return false; // → Has Error
            }
        }

        // Method Remove Item
        bool RemoveItem(TDFileShredderRowItem FileItem)
        {
            // Is Remove?
            if(FileItem.Status != TDFileShredderStatus.FileRemove) return false; // → Is None Remove

            // Remove
            return true; // → Is Remove
        }

        // Method Update Column
        void UpdateColumn(bool Paint)
        {
            // No Update
            if(!MyColumnUpdate) return; // → No Column Change
            MyColumnUpdate = false; // → Deaktivate Update

            // Update Column
            MyColumn.ColumnAutoSize((int)TDFileShredderItemIndex.FileStatusText); // → Update Column Size
            MyColumn.UpdateAutoSize();                                            // → Update All
            MyColumn.UpdateList();                                                // → Update List

            // Update Tool
            if(MyFileList.Count == 0 && MyFileDictionary.Count == 0) // Last Entry Remove?
            {
                // Disable
                if(MyToolShredder.Enabled) // Is Enable?
                {
                    MyToolShredder.Enabled = false; // → Disable Apply
                    MyMainControl.UpdateToolClip(); // → Update Tool
                }
            }
            else // Entry Exists
            {
                // Enable
                if(!MyToolShredder.Enabled) // Is Not Enable?
                {
                    MyToolShredder.Enabled = true; // → Enable Apply
                    MyMainControl.UpdateToolClip(); // → Update Tool
                }
            }

            // Update Window
            if(Paint) MyColumn.DrawControl();
        }

        // Method Release
        void Release()
        {
            // Close Task
            MyTaskMenu.Visible = false;                         // → Close Task Menu
            MyTaskIcon.Visible = false;                         // → Close Task Icon

            // Close Memory Thread
            if(MyMemoryThread != null)                          // Run Memory Thread?
            {
                MyMemoryThread.ExitClose();                     // → Close Watcher Thread
                MyMemoryThread.ResultEvent -= new TDThread.ResultHandle(MemoryThread_ResultEvent); // → Remove Result Event
                MyMemoryThread.UpdateEvent -= new TDThread.ResultHandle(MemoryThread_UpdateEvent); // → Remove Update Event
                MyMemoryThread = null;                          // → Remove Thread
            }

            // Close Watcher Thread
            if(MyWatcherThreadArray != null) // Run Watcher
            {
                for(int i = 0; i < MyWatcherThreadArray.Length; ++i) // Run Close Array
                {
                    MyWatcherThreadArray[i].ExitClose();                // → Close Watcher Thread
                    MyWatcherThreadArray[i].UpdateEvent -= new TDThread.ResultHandle(WatcherThread_UpdateEvent); // → Remove Update Event
                    MyWatcherThreadArray[i] = null;                     // → Remove Thread
                }
                MyWatcherThreadArray = null;                        // → Remove Array
            }

            // Close Shredder Thread
            if(MyShredderThread != null) // Run Shredder?
            {
                // The shredder thread is closed before the lists are cleared, so no result event
                // runs against emptied collections.
                MyShredderThread.Close();                           // → Close Shredder Thread
                MyShredderThread.ResultEvent -= new TDThread.ResultHandle(ShredderThread_ResultEvent);     // → Remove Result Event
                MyShredderThread.UpdateEvent -= new TDThread.ResultHandle(ShredderThread_UpdateEvent);     // → Remove Update Event
                MyShredderThread = null;                            // → Remove Thread
            }

            // Close Watcher
            if(MyWatcherTimer != null)                          // Run Symbol Timer?
            {
                MyWatcherTimer.Enabled = false;                 // → Timer Disable
                MyWatcherTimer.Tick -= new EventHandler(WatcherTimer_Tick);                             // → Remove Tick Event
                MyWatcherTimer = null;                          // → Remove Timer
            }

            // Close List
            MyFileDictionary.Clear();           // → Clear File Dictionary
            MyFileList.Clear();                 // → Clear File List
            MyColumn.ClearList();               // → Clear Column List
            MyColumn.UpdateList();              // → Update List

            // Shutdown
            Application.Exit();                 // → Close Window
        }

        // Event Main Control Open
        void MainControl_OpenEvent()
        {
            // Show Info
            TDMainInfoWindow.ShowDialog(MyMainControl.InfoArgs); // → Show

            // Close User Window
            if(TDGlobalSetting.UseRestart) MyWindow.Device.CloseWindow(); // → Close Window
        }

        // Event Main Control Close
        void MainControl_CloseEvent()
        {
            // Restart
            if(TDGlobalSetting.UseRestart) // Use Restart?
            {
                // Save Setting
                TDSetting.GetModule("FileShredderSetting").SetBoolean("ShowWindow", true); // → Live Window

                // Release
                Release(); // → Release
            }
        }

        // Event Main Control Click
        void MainControl_ClickEvent(bool Down, TDWindowFieldType FieldType)
        {
            // Down?
            if(Down) return; // → Is Down

            // Switch Field
            switch(FieldType) // → Switch Field Type
            {
                // Info
                case TDWindowFieldType.TDWindowFieldTypeQuestion:
                    TDHelpReaderWindow.ShowDialog("FileShredder", "FileShredder.tdhr", null);
                    break; // → Case End
            }
        }

        // Event Main Control Tool Click
        void MainControl_ToolClickEvent(bool Down, TDMainToolItem Item, int ID)
        {
            // Down?
            if(Down) return; // → Is Down

            // Switch ID
            switch(ID) // → Switch ItemID
            {
                // Exit
                case Symbol_Exit:
                    ToolExit();
                    break; // → Case End

                // Shredder
                case Symbol_Shredder:
                    ToolShredder();
                    break; // → Case End
            }
        }

        // Event Column Click
        void Column_ClickEvent(TDColumnControl Control, bool Down, MouseButtons Button, int RowIndex, TDRowItem RowItem, int SubIndex, TDRowSubItem SubItem)
        {
            // Down?
            if(Down) return; // → Is Down

            if(RowItem == null) return; // → No RowItem!

            // Get RowItem
            TDFileShredderRowItem FileItem = (TDFileShredderRowItem)RowItem; // → Get RowItem

            // Switch Status
            switch(FileItem.Status) // → Switch Status
            {
                // File Exists
                case TDFileShredderStatus.FileExists:
                    // Change Icon
                    MyWatcherTimer.Enabled = false;                                     // → Watcher Disable
                    SetStatus(FileItem, TDFileShredderStatus.FileWorking, FileItem.Path); // → Change Status Working
                    MyWatcherTimer.Enabled = true;                                      // → Watcher Enable
                    break; // → Case End

                // File Working
                case TDFileShredderStatus.FileWorking:
                    // Change Icon
                    MyWatcherTimer.Enabled = false;                                     // → Watcher Disable
                    SetStatus(FileItem, TDFileShredderStatus.FileExists, FileItem.Path); // → Change Status Exists
                    MyWatcherTimer.Enabled = true;                                      // → Watcher Enable
                    break; // → Case End

                // File Error
                case TDFileShredderStatus.FileError:
                    // Change Icon
                    MyWatcherTimer.Enabled = false;                                     // → Watcher Disable

                    // Directory?
                    if(FileItem.IsDirectory) // Directory?
                    {
                        // Exists?
                        if(IODirectory.Exists(FileItem.Path)) // → Directory exists
                        {
                            // Install
                            SetStatus(FileItem, TDFileShredderStatus.FileExists, FileItem.Path); // → Change Status Exists
                        }
                        else
                        {
                            // Remove
                            SetStatus(FileItem, TDFileShredderStatus.FileRemove, MyColumnTextFileNoExists); // → Change Status Remove
                        }
                    }
                    else // File
                    {
                        // Exists?
                        if(IOFile.Exists(FileItem.Path)) // → File exists
                        {
                            // Install
                            SetStatus(FileItem, TDFileShredderStatus.FileExists, FileItem.Path); // → Change Status Exists
                        }
                        else
                        {
                            // Remove
                            SetStatus(FileItem, TDFileShredderStatus.FileRemove, MyColumnTextFileNoExists); // → Change Status Remove
                        }
                    }
                    MyWatcherTimer.Enabled = true;                                      // → Watcher Enable
                    break; // → Case End

                // File Remove
                case TDFileShredderStatus.FileRemove:
                    // Remove Item
                    MyFileList.Remove(FileItem);                            // → Remove Item In List
                    MyColumn.RemoveRowItem(FileItem);                       // → Remove Item
                    MyColumnUpdate = true;                                  // → Column Update
                    break; // → Case End
            }
            UpdateColumn(false); // → Update Column
        }

        // Event Task Icon Mouse Click
        void TaskIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Left Mouse down?
            if(e.Button == MouseButtons.Left) // Left Mouse down?
            {
                // Message Live
                if(TDMessageLineWindow.IsVisible) return; // → No Mouse Down

                // Window Visible?
                if(MyWindow.Visible) return;                      // → Is Visible

                // Show Window
                MyWindow.Visible = true;                          // → Show Window
                return;                                           // → Active
            }
        }

        // Event Task Menu Item Show
        void TaskMenuItemShow_Click(object sender, EventArgs e)
        {
            // Message Live
            if(TDMessageLineWindow.IsVisible) return; // → No Mouse Down

            // Window Visible?
            if(MyWindow.Visible) return; // → Is Visible

            // Show Window
            MyWindow.Visible = true; // → Show Window
        }

        // Event Task Menu Item Setting
        void TaskMenuItemSetting_Click(object sender, EventArgs e)
        {
            // Run Setting
            if(TDFileShredderSettingWindow.ShowDialog()) // → Make Change
            {
                // Close Info
                TDMessageLineWindow.ShowInformation(MyLanguage[TDFileShredderLanguage.FileShredderWindowMessageChangesNewStart], null); // → Show Need Restart
            }
        }

        // Event Task Menu Item Close
        void TaskMenuItemClose_Click(object sender, EventArgs e)
        {
            // Entries Exists
            if(MyFileDictionary.Count != 0) // Any Entries
            {
                // Message Live
                if(TDMessageLineWindow.IsVisible) return; // → No MessageBox

                // Show Dialog
                switch(TDMessageLineWindow.ShowMessage(TDMessageLineStyleColor.Warning, MyLanguage[TDFileShredderLanguage.FileShredderWindowMessageShredderFile], null, TDMessageButtons.YesNoCancel, TDMessageIcon.Question)) // → Show Question
                {
                    // Cancel
                    case DialogResult.Cancel:
                        // End
                        return; // → End

                    // Yes
                    case DialogResult.Yes:
                        // Show Window
                        MyWindow.Visible = true; // → Show Window

                        // Shredder
                        ToolShredder(); // → Run ToolShredder

                        // End
                        return; // → End

                    // No
                    case DialogResult.No:
                        // Exit!
                        break; // → Case End
                }
            }

            // Close Window
            MyWindow.Visible = false; // → Hide Window
            Release();                // → Run Release
        }

        // Event Whatcher Timer Thread
        void WatcherTimer_Tick(object sender, EventArgs e)
        {
            // Disable
            MyWatcherTimer.Enabled = false; // → Disable Timer

            // Working Shreddering Entries
            bool Work = false; // → No Work
            // The one-second timer retries every marked row. A file that was busy when the user
            // confirmed it stays FileWorking, and it is queued here once it can be opened.
            foreach(TDFileShredderRowItem FileItem in MyFileList) // Run List
            {
                // Working?
                if(FileItem.Status == TDFileShredderStatus.FileWorking) // → Is Working?
                {
                    // Add Shredder
                    if(AddShredder(FileItem))
                    {
                        Work = true; // → Work
                    }
                }
            }

            // Run Thread
            if(Work) // Is Working?
            {
                // Run Thread
                RunShredderThread(); // → Run Shredder Thread

                // Column No Update?
                if(!MyColumnUpdate)
                {
                    // Update List
                    MyColumn.DrawControl(); // → Draw Control
                }
            }
            UpdateColumn(true); // → Update Column

            // Enable
            MyWatcherTimer.Enabled = true; // → Enable Timer
        }

        // Event Watcher Thread
        void WatcherThread_UpdateEvent(TDThread Sender, object Object)
        {
            // Variable
            TDWatcherThread Thread = (TDWatcherThread)Sender; // Variable Thread

            // Check Directory Entries
            IOSystemEntry[] EntryArray = IODirectory.FindEntry(true, true, false, false, Thread.DirectoryPath); // → Find All
            foreach(IOSystemEntry Entry in EntryArray) // Run FileSystem list
            {
                // Create Variable
                TDFileShredderRowItem RowItem = null; // Create RowItem

                // Exists Entry
                if(MyFileDictionary.TryGetValue(Entry.Path, out RowItem)) // → Exists
                {
                    // Changed Entry
                    if(!RowItem.IsEqual(Entry)) // → Entry Changed
                    {
                        // Running
                        if(RowItem.Status == TDFileShredderStatus.FileExists || RowItem.Status == TDFileShredderStatus.FileWorking) // → Is Running
                        {
                            SetStatus(RowItem, TDFileShredderStatus.FileError, MyColumnTextFileChange); // → Set Error Status
                        }

                        // The stored entry is refreshed after the change, so the next scan
                        // compares against the new state and does not flag the same change twice.
                        RowItem.RefreshEntry(Entry); // → Refresh Entry Information
                    }
                }

                // Append Entry
                else // → New Entry
                {
                    RowItem = MakeRowItem(MyFileStatus, Entry); // → Make New Entry
                    // New entries found by the watcher are inserted at the top. Entries found at
                    // startup and entries from the shared memory thread are appended at the bottom
                    // instead.
                    MyColumn.InsertRowItem(0, RowItem);         // → Insert RowItem
                    MyColumnUpdate = true;                      // → Column Update 
                }

                // IsFind marks the rows seen in this scan. The loop below treats any row of this
                // folder that was not marked as deleted from disk.
                RowItem.IsFind = true;                          // → Mark Entry
            }

            // Set Not Find
            string FolderPath = Thread.DirectoryPath; // → Create Directory Path

            // Fix Directory Separator
            if(!FolderPath.EndsWith(IODirectory.DirectorySeparator)) FolderPath += IODirectory.DirectorySeparator; // Folder Path

            // Search Entry
            foreach(TDFileShredderRowItem RowItem in MyFileList) // Run All Items
            {
                // File Path
                if(RowItem.Directory == FolderPath) // → File Path
                {
                    // Set Missing Directory
                    if(RowItem.IsFind) // → Is Available
                    {
                        // No Change
                        RowItem.IsFind = false; // → Reset
                    }
                    else // → Not List
                    {
                        // Set Not Exists
                        SetStatus(RowItem, TDFileShredderStatus.FileRemove, MyColumnTextFileNoExists); // → Set Status Remove
                    }
                }
            }
            UpdateColumn(true); // → Update Column
        }

        // Event Shredder Thread
        void ShredderThread_ResultEvent(TDThread Sender, object Object)
        {
            // Remove First Item!
            TDFileShredderRowItem FileItem = (TDFileShredderRowItem)Object; // → Get FileItem
            // The thread always works on MyShredderList[0], so the finished item is removed here
            // before the next item is picked. Leaving it in would run the same item again.
            MyShredderList.Remove(FileItem); // → Remove Item

            // Has Error?
            if(FileItem.Status == TDFileShredderStatus.FileError) // → Has Error
            {
                // Set Status
                SetStatus(FileItem, TDFileShredderStatus.FileError, MyColumnTextFileNoShredder + " (" + FileItem.Shredder.Error.ToString() + ")"); // → Set Error
            }
            else // → Is None Error
            {
                // Remove Item at List
                MyFileDictionary.Remove(FileItem.Path); // → Remove FileItem
                MyFileList.Remove(FileItem);            // → Remove Item In List
                MyColumn.RemoveRowItem(FileItem);       // → Remove Item
            }

            // Update Setup
            MyColumnUpdate = true; // → Update Column
            // MyColumnUpdate is forced to true so that UpdateColumn always resizes, relayouts and
            // repaints here. It also turns the Shredder tool off once the last row is gone.
            UpdateColumn(true);    // → Update Column

            // List End?
            if(MyShredderList.Count == 0) // Is End?
            {
                // Exit
                return;
            }

            // Shreddering Next Item
            MyShredderThread.Run(MyShredderList[0]); // → Run Sync Thread for Next Item
        }

        // Event Shredder Thread
        void ShredderThread_UpdateEvent(TDThread Sender, object Object)
        {
            // Update ProgressIndex
            TDFileShredderRowItem FileItem = (TDFileShredderRowItem)Object;                 // → Get FileItem
            // ProgressIndex selects one of the eleven prebuilt bar images, so it must stay within
            // 0..10. SetStatus resets it to 0, which shows the empty bar.
            FileItem.ItemList[1].Image = MyProgressImages[FileItem.ProgressIndex];          // → Update Progress Bar

            // Update Column
            MyColumn.DrawControl();                                                         // → Redraw Column
        }

        // Event Memory Thread Finish
        void MemoryThread_ResultEvent(TDThread Sender, object Object)
        {
            // Working?
            bool Working = (bool)Object; // → Is Working
            // The thread reports true while it is working normally. Only false leads to the error
            // message and the shutdown, and that shutdown is skipped while another message is on
            // screen.
            if(Working) return; // → Work Normal!

            // Open?
            if(TDMessageLineWindow.IsVisible) return; // → Not Finish

            // Show Error
            TDMessageLineWindow.ShowError(MyLanguage[TDFileShredderLanguage.FileShredderWindowMessageProgramError], null); // → Show Error

            // Release
            Release(); // → Release
        }

        // Event Memory Thread Update
        void MemoryThread_UpdateEvent(TDThread Sender, object Object)
        {
            // Update File Exists?
            TDSharedMemoryThreadUpdate Update = (TDSharedMemoryThreadUpdate)Object; // → Get Update Entry
            // Notices about paths that no longer exist are dropped.
            if(!IOFile.Exists(Update.FilePath)) // Update File not exists?
            {
                return; // → No Update
            }

            // Update Entry?
            TDFileShredderRowItem RowItem = null; // → Create RowItem
            if(MyFileDictionary.TryGetValue(Update.FilePath, out RowItem)) // → Updated Entry
            {
                // Update Column
                MyColumn.UpdateSubItemText(RowItem, (int)TDFileShredderItemIndex.FileSourceName, Update.OldName); // → Update Old Name

                // Update Status
                if(Update.StatusWorking && RowItem.Status == TDFileShredderStatus.FileExists) // → Is Working
                {
                    RowItem.Status = TDFileShredderStatus.FileWorking;              // → Set Working Status
                    RowItem.ItemList[0].ImageIndex = (int)RowItem.Status;           // → Set Image Status
                }
            }
            else // → New Entry
            {
                // The entry exists in file system.
                IOSystemEntry Entry = IOFile.GetEntry(Update.NewName, Update.FilePath); // → Find Entry
                // The file might be gone by the time this runs, so a null entry is simply ignored.
                if(Entry == null) return; // → No Entry

                // Make RowItem
                if(Update.StatusWorking) // → Is Working
                {
                    RowItem = MakeRowItem(TDFileShredderStatus.FileWorking, Entry);         // → Make Row Item
                }
                else
                {
                    RowItem = MakeRowItem(TDFileShredderStatus.FileExists, Entry);          // → Make Row Item
                }
                RowItem.ItemList[(int)TDFileShredderItemIndex.FileSourceName].Text = Update.OldName; // → Set Old Name
                MyColumn.AddRowItem(RowItem);                                                // → Insert RowItem
            }

            // Tool Shredder Exists
            if(!MyToolShredder.Enabled) // → No Shredder
            {
                MyToolShredder.Enabled = true;          // → Enable Shredder Tool
                MyMainControl.UpdateToolClip();         // → Update Tool
            }

            // Update Column
            MyColumn.ColumnAutoSize((int)TDFileShredderItemIndex.FileStatusText); // → Update Column Size
            MyColumn.UpdateAutoSize();                                            // → Update Control Size
            MyColumn.UpdateList();                                                // → Update List
            MyColumn.DrawControl();                                               // → Draw FileGrid Control
        }

        // ---------------------------------------------------------------------MAIN INTERFACE

        // Method Install
        public bool Install(TDCommandLine Command)
        {
            // Create Directory List
            List<string> DirectoryList = new List<string>(); // → Create Directory List

            // Save and Read Setting Data
            TDSetting Setting = TDSetting.GetModuleAlways("FileShredderSetting"); // → Read Setting

            // Get Setting
            bool StatusWorking  = Setting.GetBoolean("StatusWorking", false);                   // → Starts the file in working state.
            bool ShowWindow     = Setting.GetBoolean("ShowWindow", true);                       // → Shows the main window.
            string Directory    = Setting.GetString("ShredderFolder", string.Empty);            // → Read Setting Folder

            // Get SharedMemory Name
            string MemoryName = Command.GetValueString("SharedMemory", "FileShredder");         // → Get SharedMemory Name

            // Get Setting
            if(Directory != string.Empty) DirectoryList.AddRange(Directory.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)); // → Create Directory List

            // Add Command
            DirectoryList.AddRange(Command.DirectoryList);                                      // → Create Directory List

            // Get Command Line
            if(Command.ContainsValue("StatusWorking"))                                          // Command Contain Free?
            {
                StatusWorking = Command.GetValueBoolean("StatusWorking", false);                // → Use StatusWorking
            }
            if(Command.ContainsValue("Show"))                                                   // Command Contain Free?
            {
                ShowWindow = Command.GetValueBoolean("Show", true);                             // → Use ShowWindow
            }

            // Visible?
            if(DirectoryList.Count == 0) // No any Folder?
            {
                // Install Hilfe
                TDMessageLineWindow.ShowInformation(MyLanguage[TDFileShredderLanguage.FileShredderWindowMessageErrorNoFolder], MyLanguage[TDFileShredderLanguage.FileShredderWindowMessageTipErrorNoFolder] + " (\"Help\")"); // → Show Invalid Directory Proposals
                return false; // → User Clicked CLose
            }

            // Install Shared Memory
            if(!InstallSharedMemory(DirectoryList[0], MemoryName)) // → Disconnect
            {
                // Install Disconnect
                TDMessageLineWindow.ShowError(MyLanguage[TDFileShredderLanguage.FileShredderWindowMessageErrorSharedMemory], null); // → Show Error
                return false; // → User Clicked CLose
            }

            // Save File Status
            MyFileStatus = StatusWorking ? TDFileShredderStatus.FileWorking : TDFileShredderStatus.FileExists; // → Get Default Status

            // Install Watcher
            InstallWatcher(DirectoryList.Count);                                                    // → Install Watcher
            InstallShredderTimer();                                                                 // → Install Shredder Thread

            // Install Task Symbol
            InstallTaskSymbol(MemoryName == "FileShredder");                                        // → Install Symbol

            // Install Files
            for(int i = 0; i < DirectoryList.Count; ++i) InstallFiles(i, DirectoryList[i]);         // → Install Files

            // Fix Error
            MyColumn.ColumnAutoSize();
            MyColumn.UpdateAutoSize();
            MyColumn.UpdateList();

            // File Exists
            if(MyFileDictionary.Count == 0) // No Exists File/Directory?
            {
                // No Shredder
                MyToolShredder.Enabled = false; // → Disable Shredder Tool
            }
            else // Exists File/Directory
            {
                // Enable Shredder
                MyToolShredder.Enabled = true; // → Enable Shredder Tool
            }

            // Fix Tool Clip
            MyMainControl.UpdateToolClip(); // → Update ToolClip

            // Install Setting
            MyColumn.DrawControl(); // → Draw Control

            // Set Modal
            if(ShowWindow) // → Show Window
            {
                // At single mode set Modal mode
                if(TDGlobalSetting.ShowWindow) // → Window is Showing
                {
                    MyMainControl.OpenEvent += new TDMainFrameControl.OpenHandle(MainControl_OpenEvent); // ← Main Control open Event
                    MyWindow.Device.UseModal = true;        // → Create modal window!
                }
                MyWindow.Show();                        // → Show Window
            }
            return true; // → Is Ok
        }

        // Method Install Language
        static void InstallLanguage(TDCommandLine Command)
        {
            // Save and Read MultiLanguage Setting Data
            if(TDFileShredderLanguage.HasInstall) // → Is Installed
            {
                // Exit
                return; // → Is Install
            }
            // When the language XML loads, modules are filled from it. Otherwise each module falls
            // back to the two-letter code set directly.
            if(TDMultiLanguage.LoadBeginXml())
            {
                // Load Module
                string ISO = Command.GetValueString("MultiLanguage", TDGlobalSetting.DisplayISOLanguage); // → Get Language
                TDMultiLanguage.LoadModule(typeof(TDDrawControlLanguage), ISO); // → Load Module
                TDMultiLanguage.LoadModule(typeof(TDFileShredderLanguage), ISO); // → Load Module
                TDMultiLanguage.LoadModule(typeof(TDFileThumbnailLanguage), ISO); // → Load Module
                TDMultiLanguage.LoadEndXml();
            }
            else
            {
                // Install
                string ISO = Command.GetValueString("MultiLanguage", TDGlobalSetting.DisplayISOLanguage); // → Get Language
                TDDrawControlLanguage.TwoLetterISOLanguageName = ISO; // → Set Language
                TDFileShredderLanguage.TwoLetterISOLanguageName = ISO; // → Set Language
                TDFileThumbnailLanguage.TwoLetterISOLanguageName = ISO; // → Set Language
            }
            TDFileShredderLanguage.HasInstall = true; // → Is Install
        }

        // Method Show Help
        static void ShowHelp(TDCommandLine Command)
        {
            // Install
            InstallLanguage(Command);

            // Get Language
            string[] Language = TDFileShredderLanguage.FileShredderWindowText; // → Get Language

            // Show Argument
            TDMessageLineArgs LineArgs = new TDMessageLineArgs(TDMessageLineStyleColor.Colorful, 2); // → Create Argument Style
            LineArgs.AddTextStyle(true, Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineA], null, TDMessageLineStyleColor.Warning, 5, 20); // Use Argument Text
            LineArgs.AddTextStyleColumn(true, true, 0, "\"C:\\Windows\\Temp\"", Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineC], TDMessageLineStyleColor.Warning);   // Use Argument Text
            LineArgs.AddTextStyleColumn(false, true, 1, Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineB], null);                      // Use Argument Text
            LineArgs.AddTextStyleColumn(true, true, 0, "\"Move\"", null, TDMessageLineStyleColor.Warning); // Use Argument Text
            LineArgs.AddTextStyleColumn(false, true, 1, Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineI], null);                      // Use Argument Text
            LineArgs.AddTextStyleColumn(true, true, 0, "\"Show=true\"", "false, true", TDMessageLineStyleColor.Warning); // Use Argument Text
            LineArgs.AddTextStyleColumn(false, true, 1, Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineD], null);                      // Use Argument Text
            LineArgs.AddTextStyleColumn(true, true, 0, "\"ShowSetting=true\"", "false, true", TDMessageLineStyleColor.Warning); // Use Argument Text
            LineArgs.AddTextStyleColumn(false, true, 1, Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineH], null);                      // Use Argument Text
            LineArgs.AddTextStyleColumn(true, true, 0, "\"StatusWorking=false\"", "false, true", TDMessageLineStyleColor.Warning); // Use Argument Text
            LineArgs.AddTextStyleColumn(false, true, 1, Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineJ], null);                      // Use Argument Text
            LineArgs.AddTextStyleColumn(true, true, 0, "\"SharedMemory=NAME\"", "SharedMemory=FileShredder", TDMessageLineStyleColor.Warning); // Use Argument Text
            LineArgs.AddTextStyleColumn(false, true, 1, Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineE], null);                      // Use Argument Text
            LineArgs.AddTextStyleColumn(true, true, 0, "\"MultiLanguage=Save\"", null, TDMessageLineStyleColor.Warning);                    // Use Argument Text
            LineArgs.AddTextStyleColumn(false, true, 1, Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineF], null);                      // Use Argument Text
            LineArgs.AddTextStyleColumn(true, true, 0, "\"MultiLanguage=en\"", "en, de, default, ...", TDMessageLineStyleColor.Warning); // Use Argument Text
            LineArgs.AddTextStyleColumn(false, true, 1, Language[TDFileShredderLanguage.FileShredderWindowHelpCommandLineG], null);                      // Use Argument Text

            // Show Hilfe
            TDMessageLineWindow.ShowArguments(LineArgs, TDMessageButtons.OK, TDMessageIcon.Information); // → Show Argument Help
        }

        // Method Show Setting
        static bool ShowSetting(TDCommandLine Command)
        {
            // Save and Read MultiLanguage Setting Data
            TDSetting Setting = TDSetting.GetModuleAlways("FileShredderSetting"); // → Read Settings

            // Variable
            bool ShowingWindow = Setting.GetBoolean("ShowSettingWindow", true); // → Get Setting

            // Show Settings Window
            if(ShowingWindow) // → Show Language Dialog
            {
                // Install
                InstallLanguage(Command);

                // Save new Language
                if(!TDFileShredderSettingWindow.ShowDialog()) // → Show Setting
                {
                    // User Cancel
                    return false; // → User Cancel
                }
            }
            return true; // → Working
        }

        // Method Save Multi Language
        static void SaveMultiLanguage()
        {
            // Save and Read MultiLanguage Setting Data
            TDMultiLanguage.SaveBeginXml("de,en", "en"); // → Save All Language
            TDMultiLanguage.SaveModule(typeof(TDDrawControlLanguage)); // → Save Language
            TDMultiLanguage.SaveModule(typeof(TDFileShredderLanguage)); // → Save Language
            TDMultiLanguage.SaveEndXml(); // → Save All Language
        }

        // Method Move File
        static void MoveFile(TDCommandLine Command)
        {
            // Create Variable
            bool Error = false;                                 // Create Error

            // Move Folder
            foreach(string SourceDir in Command.DirectoryList)  // Run Folder List
            {
                // Variable
                string RootDir   = IODirectory.GetPathRootWithSeparator(SourceDir); // Variable Target Path
                string SourceName= IODirectory.GetName(SourceDir);                  // Variable Target Path

                // Fix Path
                if(!IODirectory.Exists(RootDir + "Shredder")) { Error = true; continue; } // No 'Shredder/' Folder

                // Make Path
                RootDir         += "Shredder\\";                                                // Fix Target Path

                // Fix Name
                string TargetDir = RootDir + SourceName;                                        // Variable Target Path
                // Name clashes are resolved by counting up. For "Data", if "Data" exists the loop
                // tries "Data (1)", "Data (2)" and so on until a free name is found.
                if(IODirectory.Exists(TargetDir)) // File Exists
                {
                    // Find Number
                    int Index = 1;                                                              // Create Position
                    while(true)                                                                 // Run Search
                    {
                        // Make Path
                        TargetDir = RootDir + SourceName + " (" + Index + ")";                  // Make Target Path
                        if(!IODirectory.Exists(TargetDir)) break;                               // Is File Remove Exists
                        Index++;                                                                // Increase Number
                    }
                }

                // Move
                if(!IODirectory.Move(SourceDir, TargetDir)) Error = true;                       // Move Folder
            }

            // Move File
            foreach(string SourceFile in Command.FileList)                                      // Run FileList
            {
                // Variable
                string RootFile  = IODirectory.GetPathRootWithSeparator(SourceFile);            // Variable Target Path
                string FileName  = IOFile.GetFileName(SourceFile);                              // Variable Target Path

                // Fix Path
                if(!IODirectory.Exists(RootFile + "Shredder")) { Error = true; continue; }      // No 'Shredder/' Folder

                // Make Path
                RootFile        += "Shredder\\";                                                // Fix Target Path

                // Fix Name
                string TargetFile= RootFile + FileName;                                         // Variable Target Path
                // The number goes before the extension. "a.txt" becomes "a (1).txt", then "a
                // (2).txt".
                if(IOFile.Exists(TargetFile))                                                   // Exists File
                {
                    // Find Number
                    int Index = 1;                                                              // Create Position
                    string FileExt = IOFile.GetExtension(FileName);                             // Get File Extension
                    string FileMain = IOFile.GetFileNameWithoutExtension(FileName);             // Get File Main
                    while(true)                                                                 // Run Search
                    {
                        // Make Path
                        TargetFile = RootFile + FileMain + " (" + Index + ")" + FileExt;        // Make Target Path
                        if(!IOFile.Exists(TargetFile)) break;                                   // Is File Remove Exists
                        Index++;                                                                // Increase Number
                    }
                }

                // Move
                if(!IOFile.Move(SourceFile, TargetFile)) Error = true;                          // Move File
            }

            // Has Error?
            if(Error) // Is Error
            {
                // Install
                InstallLanguage(Command);

                // Get Language
                string[] Language = TDFileShredderLanguage.FileShredderWindowText; // → Get Language

                // Show Info
                TDMessageLineWindow.ShowInformation(Language[TDFileShredderLanguage.FileShredderWindowMessageErrorMoveFileOrFolder], null);                // Show Info
            }
        }

        // Method Run
        public static void Run()
        {
            // Load Setting
            TDGlobalSetting.LoadValues();                                               // → Load Global Settings

            // Get Command
            TDCommandLine Command = new TDCommandLine(); // → Get Console Line arguments

            // Help?
            if(Command.ContainsValue("Help"))                                           // → Banned to Console
            {
                ShowHelp(Command);                                                      // → Show Help
                return;                                                                 // → End
            }

            // MultiLanguage Save?
            if(Command.GetValueString("MultiLanguage", null) == "Save")                 // → Save Language
            {
                // Save Language
                SaveMultiLanguage();                                                    // → Save MultiLanguage
                return;                                                                 // → End
            }


            // Move File?
            if(Command.ContainsValue("Move")) // Move?
            {
                // Move File
                MoveFile(Command);                                                      // → Move Setup Folder
            }

            // Show Setting
            if(Command.GetValueBoolean("ShowSetting", true)) // Setting?
            {
                // Install Setting
                if(!ShowSetting(Command)) return;                                       // → Update Language Max
            }

            // Shared Memory Exists?
            if(IOSharedMemory.Exists("Local\\" + Command.GetValueString("SharedMemory", "FileShredder") + "Folder")) // Shared Memory is used?
            {
                // Save Settings-File
                TDSetting.SaveModule();                                                 // → Save Global Settings
                return;                                                                 // → Inactive
            }

            // Install Language
            InstallLanguage(Command);                                                   // → Create Language

            // Start Window
            TDFileShredderWindow Window = new TDFileShredderWindow();                   // Create Window
            if(!Window.Install(Command)) return;                                        // User close Window

            // Run Window Design
            Application.Run();                                                         // Run Window Event

            // Save Settings-File
            TDGlobalSetting.SaveValues();                                               // → Save Global Settings
        }
    }
}
