using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
  /// <summary>
  /// Modal message window: texts, an icon and buttons in a plain frame with its own title line
  /// (there may be no window manager to draw one), centred on the screen. It works before
  /// Application.Run, since ShowDialog runs its own message loop.
  /// </summary>
  public static class TDMessageLineWindow
  {
    #region Fields

    /// <summary>
    /// Number of message windows open now.
    /// </summary>
    private static int MyVisibleCount;

    #endregion

    #region Show

    /// <summary>
    /// Whether a message window is open.
    /// </summary>
    public static bool IsVisible { get { return MyVisibleCount > 0; } }

    /// <summary>
    /// Shows a message with its tip under it and waits for a button.
    /// </summary>
    /// <param name="Style">Colour of the message.</param>
    /// <param name="Text">The message.</param>
    /// <param name="Tip">Text under the message, or null.</param>
    /// <param name="Buttons">The buttons offered.</param>
    /// <param name="Icon">The icon; it also picks the title.</param>
    /// <returns>The result of the pressed button.</returns>
    public static DialogResult ShowMessage(TDMessageLineStyleColor Style, string Text, string Tip, TDMessageButtons Buttons, TDMessageIcon Icon)
    {
      TDMessageLineArgs Args = new TDMessageLineArgs(Style, 1);
      Args.AddTextStyle(true, Text, Tip, Style, 0, 0);
      return ShowArguments(Args, Buttons, Icon);
    }

    /// <summary>
    /// Shows an information with an OK button.
    /// </summary>
    /// <param name="Text">The information.</param>
    /// <returns>DialogResult.OK.</returns>
    public static DialogResult ShowInformation(string Text)
    {
      return ShowInformation(Text, null);
    }

    /// <summary>
    /// Shows an information and its tip with an OK button.
    /// </summary>
    /// <param name="Text">The information.</param>
    /// <param name="Tip">Text under the information, or null.</param>
    /// <returns>DialogResult.OK.</returns>
    public static DialogResult ShowInformation(string Text, string Tip)
    {
      return ShowMessage(TDMessageLineStyleColor.Normal, Text, Tip, TDMessageButtons.OK, TDMessageIcon.Information);
    }

    /// <summary>
    /// Shows an error with an OK button.
    /// </summary>
    /// <param name="Text">The error.</param>
    /// <returns>DialogResult.OK.</returns>
    public static DialogResult ShowError(string Text)
    {
      return ShowError(Text, null);
    }

    /// <summary>
    /// Shows an error and its tip (for example the path concerned) with an OK button.
    /// </summary>
    /// <param name="Text">The error.</param>
    /// <param name="Tip">Text under the error, or null.</param>
    /// <returns>DialogResult.OK.</returns>
    public static DialogResult ShowError(string Text, string Tip)
    {
      return ShowMessage(TDMessageLineStyleColor.Error, Text, Tip, TDMessageButtons.OK, TDMessageIcon.Error);
    }

    /// <summary>
    /// Shows laid-out texts: headings over the whole width and a table of columns.
    /// </summary>
    /// <param name="Args">The texts.</param>
    /// <param name="Buttons">The buttons offered.</param>
    /// <param name="Icon">The icon; it also picks the title.</param>
    /// <returns>The result of the pressed button.</returns>
    public static DialogResult ShowArguments(TDMessageLineArgs Args, TDMessageButtons Buttons, TDMessageIcon Icon)
    {
      // The table: each text in its line and column, a heading over all columns.
      TableLayoutPanel Table = new TableLayoutPanel { AutoSize = true, ColumnCount = Args.Columns };
      foreach (TDMessageLineArgs.Item Item in Args.Items)
      {
        Control Cell = CreateCell(Item);
        Table.Controls.Add(Cell, Math.Max(Item.Column, 0), Item.Line);
        if (Item.Column < 0) Table.SetColumnSpan(Cell, Args.Columns);
      }

      // The icon left of the table, and the title.
      Control Content = Table;
      Icon Image = null;
      int TitleIndex = TDDrawControlLanguage.MessageTitleInformation;
      switch (Icon)
      {
        case TDMessageIcon.Information: Image = SystemIcons.Information; break;
        case TDMessageIcon.Question: Image = SystemIcons.Question; TitleIndex = TDDrawControlLanguage.MessageTitleQuestion; break;
        case TDMessageIcon.Warning: Image = SystemIcons.Warning; TitleIndex = TDDrawControlLanguage.MessageTitleWarning; break;
        case TDMessageIcon.Error: Image = SystemIcons.Error; TitleIndex = TDDrawControlLanguage.MessageTitleError; break;
      }
      if (Image != null)
      {
        FlowLayoutPanel Row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
        Row.Controls.Add(new PictureBox { Image = Image.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(3, 3, 12, 3) });
        Row.Controls.Add(Table);
        Content = Row;
      }

      // The buttons.
      List<Button> List = new List<Button>();
      if (Buttons == TDMessageButtons.OK || Buttons == TDMessageButtons.OKCancel)
        List.Add(CreateButton(TDDrawControlLanguage.MessageButtonOK, DialogResult.OK));
      if (Buttons == TDMessageButtons.YesNo || Buttons == TDMessageButtons.YesNoCancel)
      {
        List.Add(CreateButton(TDDrawControlLanguage.MessageButtonYes, DialogResult.Yes));
        List.Add(CreateButton(TDDrawControlLanguage.MessageButtonNo, DialogResult.No));
      }
      if (Buttons == TDMessageButtons.OKCancel || Buttons == TDMessageButtons.YesNoCancel)
        List.Add(CreateButton(TDDrawControlLanguage.MessageButtonCancel, DialogResult.Cancel));

      using (Form Window = CreateWindow(TDDrawControlLanguage.MessageLineWindowText[TitleIndex], Content, List.ToArray()))
      {
        MyVisibleCount++;
        try
        {
          return Window.ShowDialog();
        }
        finally
        {
          MyVisibleCount--;
        }
      }
    }

    #endregion

    #region Window

    /// <summary>
    /// Creates a modal window: a plain border, a title line, the content and a line of buttons
    /// (the first has the focus and is the Enter button, the last the Escape button), sized to fit and centred on
    /// the screen. The library's other dialogs use it too.
    /// </summary>
    /// <param name="Title">Text of the title line.</param>
    /// <param name="Content">What the window shows.</param>
    /// <param name="Buttons">The buttons, each with its DialogResult.</param>
    /// <returns>The window, to be shown with ShowDialog and disposed.</returns>
    internal static Form CreateWindow(string Title, Control Content, params Button[] Buttons)
    {
      Form Window = new Form
      {
        Text = Title,
        FormBorderStyle = FormBorderStyle.None,
        StartPosition = FormStartPosition.CenterScreen,
        ShowInTaskbar = false,
        BackColor = SystemColors.ControlDarkDark,
        Padding = new Padding(1),
        AcceptButton = Buttons[0],
        CancelButton = Buttons[Buttons.Length - 1]
      };
      TableLayoutPanel Frame = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, BackColor = SystemColors.Control };
      Label Caption = new Label
      {
        Text = Title,
        AutoSize = true,
        Dock = DockStyle.Fill,
        Margin = Padding.Empty,
        Padding = new Padding(6, 4, 6, 4),
        BackColor = SystemColors.ActiveCaption,
        ForeColor = SystemColors.ActiveCaptionText,
        Font = new Font(Control.DefaultFont, FontStyle.Bold)
      };
      Frame.Controls.Add(Caption, 0, 0);
      Content.Margin = new Padding(12);
      Frame.Controls.Add(Content, 0, 1);
      FlowLayoutPanel ButtonRow = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Anchor = AnchorStyles.Right, Margin = new Padding(6, 0, 6, 6) };
      ButtonRow.Controls.AddRange(Buttons);
      Frame.Controls.Add(ButtonRow, 0, 2);

      // Size the window to the frame's preferred size, then let the frame fill it.
      Window.ClientSize = Frame.GetPreferredSize(Size.Empty) + new Size(2, 2);
      Frame.Dock = DockStyle.Fill;
      Window.Controls.Add(Frame);
      Window.ActiveControl = Buttons[0];
      return Window;
    }

    /// <summary>
    /// Creates a dialog button labelled from TDDrawControlLanguage.MessageLineWindowText.
    /// </summary>
    /// <param name="TextIndex">Index of the label, for example TDDrawControlLanguage.MessageButtonOK.</param>
    /// <param name="Result">What the button returns from ShowDialog.</param>
    /// <returns>The button.</returns>
    internal static Button CreateButton(int TextIndex, DialogResult Result)
    {
      return new Button { Text = TDDrawControlLanguage.MessageLineWindowText[TextIndex], DialogResult = Result };
    }

    /// <summary>
    /// Creates the label of a text, with its tip in grey under it when there is one.
    /// </summary>
    /// <param name="Item">The text.</param>
    /// <returns>A label, or a panel holding the text's and the tip's label.</returns>
    private static Control CreateCell(TDMessageLineArgs.Item Item)
    {
      Label Text = new Label { Text = Item.Text, AutoSize = true, Margin = new Padding(3, Item.Top, 12, Item.Bottom) };
      if (Item.Style == TDMessageLineStyleColor.Warning || Item.Style == TDMessageLineStyleColor.Error)
        Text.ForeColor = Color.FromArgb(210, 70, 0);
      if (Item.Tip == null) return Text;
      FlowLayoutPanel Cell = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, Margin = Text.Margin };
      Text.Margin = new Padding(0);
      Cell.Controls.Add(Text);
      Cell.Controls.Add(new Label { Text = Item.Tip, AutoSize = true, ForeColor = SystemColors.GrayText, Margin = new Padding(0, 2, 0, 0) });
      return Cell;
    }

    #endregion
  }
}
