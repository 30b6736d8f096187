using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// The window's own frame (there is no window manager under Xvfb): it fills a borderless
  /// TDWindowUser and draws the caption (main image, title, help and close buttons; dragging it
  /// moves the window), under it the tool bar, and hosts MainControl below, filling the rest.
  /// The window resizes from the frame's right and bottom border and its bottom-right corner.
  /// </summary>
  public class TDMainFrameControl : Control
  {
    #region Types

    /// <summary>
    /// Handles a click on the close button.
    /// </summary>
    public delegate void CloseHandle();

    /// <summary>
    /// Handles a press (Down true) and release (Down false) of a caption button.
    /// </summary>
    /// <param name="Down">True on mouse-down, false on mouse-up.</param>
    /// <param name="FieldType">The button.</param>
    public delegate void ClickHandle(bool Down, TDWindowFieldType FieldType);

    /// <summary>
    /// Handles a press (Down true) and release (Down false) of an enabled tool.
    /// </summary>
    /// <param name="Down">True on mouse-down, false on mouse-up.</param>
    /// <param name="Item">The tool.</param>
    /// <param name="ID">The tool's number.</param>
    public delegate void ToolClickHandle(bool Down, TDMainToolItem Item, int ID);

    /// <summary>
    /// Handles a click on the main image.
    /// </summary>
    public delegate void OpenHandle();

    /// <summary>
    /// The part of the frame under the mouse.
    /// </summary>
    private enum FramePart { None, Move, SizeRight, SizeBottom, SizeCorner, Question, Close, Image, Tool }

    #endregion

    #region Fields

    /// <summary>
    /// Width of the border around everything; the right and bottom ones resize the window.
    /// </summary>
    private const int MyEdgeWidth = 4;

    /// <summary>
    /// Colour of the border and caption.
    /// </summary>
    private static readonly Color MyFrameColor = Color.FromArgb(58, 95, 140);

    /// <summary>
    /// Colour of a pressed caption button.
    /// </summary>
    private static readonly Color MyButtonDownColor = Color.FromArgb(95, 135, 185);

    /// <summary>
    /// Colour of the tool bar.
    /// </summary>
    private static readonly Color MyToolColor = Color.FromArgb(240, 240, 240);

    /// <summary>
    /// Colour of a pressed tool.
    /// </summary>
    private static readonly Color MyToolDownColor = Color.FromArgb(200, 220, 240);

    /// <summary>
    /// The smallest width of the frame (the constructor's MinimumWidth).
    /// </summary>
    private int MyMinimumWidth;

    /// <summary>
    /// The tools in the order they were added.
    /// </summary>
    private List<TDMainToolItem> MyToolList;

    /// <summary>
    /// Draws the image of a disabled tool grey and faded.
    /// </summary>
    private ImageAttributes MyGreyAttributes;

    /// <summary>
    /// Shows the tip of the tool under the mouse.
    /// </summary>
    private ToolTip MyToolTip;

    /// <summary>
    /// The tool whose tip MyToolTip holds.
    /// </summary>
    private TDMainToolItem MyTipItem;

    /// <summary>
    /// The image at the left of the caption.
    /// </summary>
    private TDDrawImage MyMainImage;

    /// <summary>
    /// The size of one cell of ToolImage.
    /// </summary>
    private Size MyToolImageSize;

    /// <summary>
    /// The control below the tool bar.
    /// </summary>
    private Control MyMainControl;

    /// <summary>
    /// The caption, the main image, the help and close buttons and the tool bar, laid out by UpdateLayout.
    /// </summary>
    private Rectangle MyCaptionRect, MyImageRect, MyQuestionRect, MyCloseRect, MyToolRect;

    /// <summary>
    /// The part the mouse went down on, until it goes up.
    /// </summary>
    private FramePart MyDownPart;

    /// <summary>
    /// The tool the mouse went down on, or null.
    /// </summary>
    private TDMainToolItem MyDownItem;

    /// <summary>
    /// The screen point where a move or resize started.
    /// </summary>
    private Point MyDragPoint;

    /// <summary>
    /// The window's bounds when a move or resize started.
    /// </summary>
    private Rectangle MyDragBounds;

    #endregion

    #region Events

    /// <summary>
    /// Raised by the close button (and Device.CloseWindow) before the window closes.
    /// </summary>
    public event CloseHandle CloseEvent;

    /// <summary>
    /// Raised on mouse-down (Down true) and mouse-up (Down false) over the help button.
    /// </summary>
    public event ClickHandle ClickEvent;

    /// <summary>
    /// Raised on mouse-down (Down true) and mouse-up (Down false) over an enabled tool.
    /// </summary>
    public event ToolClickHandle ToolClickEvent;

    /// <summary>
    /// Raised by a click on the main image.
    /// </summary>
    public event OpenHandle OpenEvent;

    #endregion

    /// <summary>
    /// Creates the frame with a caption and a tool bar.
    /// </summary>
    /// <param name="UseCaption">The callers pass true: the caption is always drawn.</param>
    /// <param name="UseTool">The callers pass true: the tool bar is always drawn.</param>
    /// <param name="UseStatus">The callers pass false: no status bar is drawn.</param>
    /// <param name="UseSizeBox">The callers pass false: no size box is drawn (the border resizes).</param>
    /// <param name="MinimumWidth">The smallest width of the frame.</param>
    public TDMainFrameControl(bool UseCaption, bool UseTool, bool UseStatus, bool UseSizeBox, int MinimumWidth)
    {
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
      MyMinimumWidth = MinimumWidth;
      MyToolList = new List<TDMainToolItem>();
      MyToolTip = new ToolTip();
      // Without a window manager no window is ever active; tips show anyway.
      MyToolTip.ShowAlways = true;
      MyGreyAttributes = new ImageAttributes();
      MyGreyAttributes.SetColorMatrix(new ColorMatrix(new float[][] {
        new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
        new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
        new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
        new float[] { 0, 0, 0, 0.5f, 0 },
        new float[] { 0, 0, 0, 0, 1 } }));
      InfoArgs = new TDMainInfoArgs();
      InfoArgs.ProductName = Application.ProductName;
      InfoArgs.Version = Application.ProductVersion;
      UpdateLayout();
    }

    #region Properties

    /// <summary>
    /// An apply button in the caption; the callers set false and none is drawn.
    /// </summary>
    public bool UseButtonApply { get; set; }

    /// <summary>
    /// A maximize button in the caption; the callers set false and none is drawn.
    /// </summary>
    public bool UseButtonMaximum { get; set; }

    /// <summary>
    /// A minimize button in the caption; the callers set false and none is drawn.
    /// </summary>
    public bool UseButtonMinimum { get; set; }

    /// <summary>
    /// The tool images: cells ToolImageSize wide side by side, picked by each tool's image index.
    /// </summary>
    public TDDrawImage ToolImage { get; set; }

    /// <summary>
    /// The size of one cell of ToolImage; the tool bar's height follows it.
    /// </summary>
    public Size ToolImageSize
    {
      get { return MyToolImageSize; }
      set { MyToolImageSize = value; UpdateLayout(); }
    }

    /// <summary>
    /// The image at the left of the caption; a click on it raises OpenEvent.
    /// </summary>
    public TDDrawImage MainImage
    {
      get { return MyMainImage; }
      set { MyMainImage = value; InfoArgs.Image = value; UpdateLayout(); }
    }

    /// <summary>
    /// How the main image is drawn; it is drawn as it is.
    /// </summary>
    public TDDrawMode MainImageMode { get; set; }

    /// <summary>
    /// The control below the tool bar, filling the rest of the frame.
    /// </summary>
    public Control MainControl
    {
      get { return MyMainControl; }
      set
      {
        MyMainControl = value;
        Controls.Add(value);
        UpdateLayout();
      }
    }

    /// <summary>
    /// The smallest size of the frame: MinimumWidth, or the width of the tools plus the caption
    /// buttons and border when wider; the height of BorderSize. It grows with each tool added.
    /// </summary>
    public new Size MinimumSize { get; set; }

    /// <summary>
    /// What the border, caption and tool bar add around MainControl.
    /// </summary>
    public Size BorderSize { get; set; }

    /// <summary>
    /// What the about window shows: the product's name and version and the main image.
    /// </summary>
    public TDMainInfoArgs InfoArgs { get; set; }

    /// <summary>
    /// Where the close button is, in the frame's coordinates.
    /// </summary>
    internal Rectangle CloseBounds
    {
      get { return MyCloseRect; }
    }

    #endregion

    #region Tools

    /// <summary>
    /// Adds an empty gap to the tool bar.
    /// </summary>
    /// <returns>The gap.</returns>
    public TDMainToolItem AddToolEmpty()
    {
      return AddTool(new TDMainToolItem(0, -1, null, 0, null));
    }

    /// <summary>
    /// Adds a tool with an image and a text right of it.
    /// </summary>
    /// <param name="Visible">The callers pass true: the tool is shown.</param>
    /// <param name="Checked">The callers pass false: the tool is drawn unchecked.</param>
    /// <param name="ID">The number ToolClickEvent reports.</param>
    /// <param name="ImageIndex">The cell of ToolImage.</param>
    /// <param name="Text">The text.</param>
    /// <param name="TextColor">The text's colour as 0xAARRGGBB.</param>
    /// <param name="Tip">The tool tip, or null.</param>
    /// <returns>The tool.</returns>
    public TDMainToolItem AddToolImageTextButton(bool Visible, bool Checked, int ID, int ImageIndex, string Text, uint TextColor, string Tip)
    {
      return AddTool(new TDMainToolItem(ID, ImageIndex, Text, TextColor, Tip));
    }

    /// <summary>
    /// Adds a tool with an image only.
    /// </summary>
    /// <param name="Visible">The callers pass true: the tool is shown.</param>
    /// <param name="Checked">The callers pass false: the tool is drawn unchecked.</param>
    /// <param name="ID">The number ToolClickEvent reports.</param>
    /// <param name="ImageIndex">The cell of ToolImage.</param>
    /// <param name="Tip">The tool tip, or null.</param>
    /// <returns>The tool.</returns>
    public TDMainToolItem AddToolImageButton(bool Visible, bool Checked, int ID, int ImageIndex, string Tip)
    {
      return AddTool(new TDMainToolItem(ID, ImageIndex, null, 0, Tip));
    }

    /// <summary>
    /// Appends a tool to the tool bar and lays the frame out again.
    /// </summary>
    /// <param name="Item">The tool.</param>
    /// <returns>The tool.</returns>
    private TDMainToolItem AddTool(TDMainToolItem Item)
    {
      MyToolList.Add(Item);
      UpdateLayout();
      Invalidate();
      return Item;
    }

    /// <summary>
    /// Repaints the tool bar, after tools were enabled or disabled.
    /// </summary>
    public void UpdateToolClip()
    {
      Invalidate(MyToolRect);
    }

    #endregion

    #region Layout and drawing

    /// <summary>
    /// Repaints the frame.
    /// </summary>
    public void DrawControl()
    {
      Invalidate();
    }

    /// <summary>
    /// Places the caption, its buttons, the tools and MainControl, and works out BorderSize and MinimumSize.
    /// </summary>
    private void UpdateLayout()
    {
      int CaptionHeight = Math.Max(Font.Height + 12, (MyMainImage == null ? 0 : MyMainImage.Height) + 8);
      int ButtonSize = CaptionHeight - 8;
      int ToolHeight = MyToolImageSize.Height + 12;
      MyCaptionRect = new Rectangle(MyEdgeWidth, MyEdgeWidth, Width - 2 * MyEdgeWidth, CaptionHeight);
      MyCloseRect = new Rectangle(MyCaptionRect.Right - ButtonSize - 2, MyCaptionRect.Top + 4, ButtonSize, ButtonSize);
      MyQuestionRect = new Rectangle(MyCloseRect.Left - ButtonSize - 2, MyCloseRect.Top, ButtonSize, ButtonSize);
      MyImageRect = MyMainImage == null ? Rectangle.Empty : new Rectangle(MyCaptionRect.Left + 4, MyCaptionRect.Top + (CaptionHeight - MyMainImage.Height) / 2, MyMainImage.Width, MyMainImage.Height);
      MyToolRect = new Rectangle(MyEdgeWidth, MyCaptionRect.Bottom, Width - 2 * MyEdgeWidth, ToolHeight);
      int X = MyToolRect.Left + 4;
      foreach (TDMainToolItem Item in MyToolList)
      {
        int ItemWidth = Item.ImageIndex < 0 ? MyToolImageSize.Width / 2 : MyToolImageSize.Width + 8;
        if (Item.Text != null)
          ItemWidth += TextRenderer.MeasureText(Item.Text, Font).Width + 4;
        Item.Bounds = new Rectangle(X, MyToolRect.Top + 3, ItemWidth, ToolHeight - 6);
        X += ItemWidth + 2;
      }
      BorderSize = new Size(2 * MyEdgeWidth, MyToolRect.Bottom + MyEdgeWidth);
      MinimumSize = new Size(Math.Max(MyMinimumWidth, X - MyToolRect.Left + 2 * (ButtonSize + 2) + 2 * MyEdgeWidth), BorderSize.Height);
      if (MyMainControl != null)
        MyMainControl.Bounds = new Rectangle(MyEdgeWidth, MyToolRect.Bottom, Width - BorderSize.Width, Height - BorderSize.Height);
    }

    /// <summary>
    /// Lays the frame out again for its new size.
    /// </summary>
    /// <param name="e">Passed on to the base class.</param>
    protected override void OnResize(EventArgs e)
    {
      UpdateLayout();
      base.OnResize(e);
    }

    /// <summary>
    /// Draws the border, the caption with the window's title and the tool bar.
    /// </summary>
    /// <param name="e">The graphics to draw on.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics G = e.Graphics;
      G.Clear(MyFrameColor);
      if (MyMainImage != null)
        G.DrawImage(MyMainImage.Bitmap, MyImageRect);
      Form Window = FindForm();
      int TitleLeft = (MyMainImage == null ? MyCaptionRect.Left : MyImageRect.Right) + 6;
      if (Window != null)
        TextRenderer.DrawText(G, Window.Text, Font, new Rectangle(TitleLeft, MyCaptionRect.Top, MyQuestionRect.Left - 4 - TitleLeft, MyCaptionRect.Height), Color.White,
          TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
      using (SolidBrush Brush = new SolidBrush(MyButtonDownColor))
      {
        if (MyDownPart == FramePart.Question)
          G.FillRectangle(Brush, MyQuestionRect);
        if (MyDownPart == FramePart.Close)
          G.FillRectangle(Brush, MyCloseRect);
      }
      using (Font Bold = new Font(Font.FontFamily, Font.Size * 1.4f, FontStyle.Bold))
        TextRenderer.DrawText(G, "?", Bold, MyQuestionRect, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
      using (Pen Cross = new Pen(Color.White, 2))
      {
        Rectangle R = Rectangle.Inflate(MyCloseRect, -MyCloseRect.Width / 4, -MyCloseRect.Height / 4);
        G.DrawLine(Cross, R.Left, R.Top, R.Right, R.Bottom);
        G.DrawLine(Cross, R.Left, R.Bottom, R.Right, R.Top);
      }
      using (SolidBrush Brush = new SolidBrush(MyToolColor))
        G.FillRectangle(Brush, MyToolRect);
      foreach (TDMainToolItem Item in MyToolList)
        DrawTool(G, Item);
    }

    /// <summary>
    /// Draws one tool: its image cell and text, grey when disabled, highlighted while pressed.
    /// </summary>
    /// <param name="G">The graphics to draw on.</param>
    /// <param name="Item">The tool.</param>
    private void DrawTool(Graphics G, TDMainToolItem Item)
    {
      if (Item.ImageIndex < 0)
        return;
      if (Item == MyDownItem)
        using (SolidBrush Brush = new SolidBrush(MyToolDownColor))
          G.FillRectangle(Brush, Item.Bounds);
      Rectangle Place = new Rectangle(Item.Bounds.Left + 4, Item.Bounds.Top + (Item.Bounds.Height - MyToolImageSize.Height) / 2, MyToolImageSize.Width, MyToolImageSize.Height);
      if (ToolImage != null)
        G.DrawImage(ToolImage.Bitmap, Place, Item.ImageIndex * MyToolImageSize.Width, 0, MyToolImageSize.Width, MyToolImageSize.Height, GraphicsUnit.Pixel, Item.Enabled ? null : MyGreyAttributes);
      if (Item.Text != null)
        TextRenderer.DrawText(G, Item.Text, Font, new Rectangle(Place.Right + 4, Item.Bounds.Top, Item.Bounds.Right - Place.Right - 4, Item.Bounds.Height),
          Item.Enabled ? Color.FromArgb(unchecked((int)Item.TextColor)) : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
    }

    #endregion

    #region Mouse

    /// <summary>
    /// Finds the part of the frame at a point.
    /// </summary>
    /// <param name="Location">The point in the frame's coordinates.</param>
    /// <param name="Item">The tool at the point, or null.</param>
    /// <returns>The part.</returns>
    private FramePart HitTest(Point Location, out TDMainToolItem Item)
    {
      Item = null;
      if (Location.X >= Width - 3 * MyEdgeWidth && Location.Y >= Height - 3 * MyEdgeWidth)
        return FramePart.SizeCorner;
      if (Location.X >= Width - MyEdgeWidth)
        return FramePart.SizeRight;
      if (Location.Y >= Height - MyEdgeWidth)
        return FramePart.SizeBottom;
      if (MyQuestionRect.Contains(Location))
        return FramePart.Question;
      if (MyCloseRect.Contains(Location))
        return FramePart.Close;
      if (MyImageRect.Contains(Location))
        return FramePart.Image;
      foreach (TDMainToolItem Tool in MyToolList)
      {
        if (Tool.ImageIndex >= 0 && Tool.Bounds.Contains(Location))
        {
          Item = Tool;
          return FramePart.Tool;
        }
      }
      return Location.Y < MyCaptionRect.Bottom ? FramePart.Move : FramePart.None;
    }

    /// <summary>
    /// Presses a caption button or an enabled tool (raising the event with Down true), or starts
    /// moving or resizing the window.
    /// </summary>
    /// <param name="e">The mouse button and point.</param>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (e.Button != MouseButtons.Left)
        return;
      MyDownPart = HitTest(e.Location, out MyDownItem);
      if (MyDownPart == FramePart.Tool && !MyDownItem.Enabled)
      {
        MyDownPart = FramePart.None;
        MyDownItem = null;
      }
      if (MyDownPart == FramePart.Move || MyDownPart == FramePart.SizeRight || MyDownPart == FramePart.SizeBottom || MyDownPart == FramePart.SizeCorner)
      {
        MyDragPoint = Cursor.Position;
        MyDragBounds = FindForm().Bounds;
      }
      Invalidate();
      if (MyDownPart == FramePart.Question && ClickEvent != null)
        ClickEvent(true, TDWindowFieldType.TDWindowFieldTypeQuestion);
      if (MyDownPart == FramePart.Tool && ToolClickEvent != null)
        ToolClickEvent(true, MyDownItem, MyDownItem.ID);
    }

    /// <summary>
    /// Moves or resizes the window while dragging; otherwise sets the resize cursor and the tool tip.
    /// </summary>
    /// <param name="e">The mouse point.</param>
    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      Form Window = FindForm();
      int DeltaX = Cursor.Position.X - MyDragPoint.X;
      int DeltaY = Cursor.Position.Y - MyDragPoint.Y;
      switch (MyDownPart)
      {
        case FramePart.Move:
          Window.Location = new Point(MyDragBounds.X + DeltaX, MyDragBounds.Y + DeltaY);
          return;
        case FramePart.SizeRight:
          ResizeWindow(Window, DeltaX, 0);
          return;
        case FramePart.SizeBottom:
          ResizeWindow(Window, 0, DeltaY);
          return;
        case FramePart.SizeCorner:
          ResizeWindow(Window, DeltaX, DeltaY);
          return;
      }
      TDMainToolItem Item;
      FramePart Part = HitTest(e.Location, out Item);
      Cursor = Part == FramePart.SizeRight ? Cursors.SizeWE : Part == FramePart.SizeBottom ? Cursors.SizeNS : Part == FramePart.SizeCorner ? Cursors.SizeNWSE : Cursors.Default;
      if (Item != MyTipItem)
      {
        MyTipItem = Item;
        MyToolTip.SetToolTip(this, Item == null ? null : Item.Tip);
      }
    }

    /// <summary>
    /// Sizes the window from its size at the start of the drag, not below its MinimumSize.
    /// </summary>
    /// <param name="Window">The window.</param>
    /// <param name="DeltaX">How far the mouse moved right.</param>
    /// <param name="DeltaY">How far the mouse moved down.</param>
    private void ResizeWindow(Form Window, int DeltaX, int DeltaY)
    {
      Window.Size = new Size(Math.Max(MyDragBounds.Width + DeltaX, Window.MinimumSize.Width), Math.Max(MyDragBounds.Height + DeltaY, Window.MinimumSize.Height));
    }

    /// <summary>
    /// Releases what was pressed; over the same part it raises the help button's or tool's event
    /// with Down false, closes the window (close button) or raises OpenEvent (main image).
    /// </summary>
    /// <param name="e">The mouse point.</param>
    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      FramePart Part = MyDownPart;
      TDMainToolItem Item = MyDownItem;
      MyDownPart = FramePart.None;
      MyDownItem = null;
      Invalidate();
      TDMainToolItem UpItem;
      if (HitTest(e.Location, out UpItem) != Part || UpItem != Item)
        return;
      switch (Part)
      {
        case FramePart.Question:
          if (ClickEvent != null)
            ClickEvent(false, TDWindowFieldType.TDWindowFieldTypeQuestion);
          break;
        case FramePart.Close:
          CloseWindow();
          break;
        case FramePart.Image:
          if (OpenEvent != null)
            OpenEvent();
          break;
        case FramePart.Tool:
          if (ToolClickEvent != null)
            ToolClickEvent(false, Item, Item.ID);
          break;
      }
    }

    #endregion

    /// <summary>
    /// Does what the close button does: raises CloseEvent, then closes the window unless the
    /// handler already closed or hid it (a KeepAlive window hides, a modal one returns Cancel).
    /// </summary>
    internal void CloseWindow()
    {
      Form Window = FindForm();
      if (CloseEvent != null)
        CloseEvent();
      if (!Window.IsDisposed && Window.Visible)
        Window.Close();
    }

    /// <summary>
    /// Disposes the tool tip and the grey image attributes with the frame.
    /// </summary>
    /// <param name="disposing">True when called from Dispose.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        MyToolTip.Dispose();
        MyGreyAttributes.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
