using System.Collections.Generic;

namespace TDDrawUser
{
  /// <summary>
  /// The texts of a message window laid out in lines: headings over the whole width and a table
  /// of columns (for example argument | meaning), each text with an optional tip under it.
  /// </summary>
  public class TDMessageLineArgs
  {
    /// <summary>
    /// One text of the message.
    /// </summary>
    internal class Item
    {
      /// <summary>
      /// Line of the text, counted from 0.
      /// </summary>
      public int Line;
      /// <summary>
      /// Column of the text; -1 for a heading over all columns.
      /// </summary>
      public int Column;
      /// <summary>
      /// The text.
      /// </summary>
      public string Text;
      /// <summary>
      /// Smaller grey text shown under the text, or null.
      /// </summary>
      public string Tip;
      /// <summary>
      /// Colour of the text.
      /// </summary>
      public TDMessageLineStyleColor Style;
      /// <summary>
      /// Space above the text in pixels.
      /// </summary>
      public int Top;
      /// <summary>
      /// Space below the text in pixels.
      /// </summary>
      public int Bottom;
    }

    /// <summary>
    /// Line of the last text added; -1 before the first, which the callers add with NewLine true.
    /// </summary>
    private int MyLine = -1;

    /// <summary>
    /// Creates empty message texts.
    /// </summary>
    /// <param name="Style">Colour of the column texts added without one.</param>
    /// <param name="Columns">Number of table columns.</param>
    public TDMessageLineArgs(TDMessageLineStyleColor Style, int Columns)
    {
      this.Style = Style;
      this.Columns = Columns;
      Items = new List<Item>();
    }

    /// <summary>
    /// Colour of the column texts added without one.
    /// </summary>
    internal TDMessageLineStyleColor Style { get; private set; }

    /// <summary>
    /// Number of table columns.
    /// </summary>
    internal int Columns { get; private set; }

    /// <summary>
    /// The texts in the order they were added.
    /// </summary>
    internal List<Item> Items { get; private set; }

    /// <summary>
    /// Adds a heading over all columns.
    /// </summary>
    /// <param name="NewLine">Whether the heading starts a new line.</param>
    /// <param name="Text">The heading.</param>
    /// <param name="Tip">Text under the heading, or null.</param>
    /// <param name="Style">Colour of the heading.</param>
    /// <param name="Top">Space above the heading in pixels.</param>
    /// <param name="Bottom">Space below the heading in pixels.</param>
    public void AddTextStyle(bool NewLine, string Text, string Tip, TDMessageLineStyleColor Style, int Top, int Bottom)
    {
      Add(NewLine, new Item { Column = -1, Text = Text, Tip = Tip, Style = Style, Top = Top, Bottom = Bottom });
    }

    /// <summary>
    /// Adds a table cell in the colour of these texts.
    /// </summary>
    /// <param name="NewLine">Whether the cell starts a new line of the table.</param>
    /// <param name="Visible">Whether the cell is shown at all.</param>
    /// <param name="Column">Column of the cell.</param>
    /// <param name="Text">The cell's text.</param>
    /// <param name="Tip">Text under the cell's text, or null.</param>
    public void AddTextStyleColumn(bool NewLine, bool Visible, int Column, string Text, string Tip)
    {
      AddTextStyleColumn(NewLine, Visible, Column, Text, Tip, Style);
    }

    /// <summary>
    /// Adds a table cell.
    /// </summary>
    /// <param name="NewLine">Whether the cell starts a new line of the table.</param>
    /// <param name="Visible">Whether the cell is shown at all.</param>
    /// <param name="Column">Column of the cell.</param>
    /// <param name="Text">The cell's text.</param>
    /// <param name="Tip">Text under the cell's text, or null.</param>
    /// <param name="Style">Colour of the cell's text.</param>
    public void AddTextStyleColumn(bool NewLine, bool Visible, int Column, string Text, string Tip, TDMessageLineStyleColor Style)
    {
      if (Visible) Add(NewLine, new Item { Column = Column, Text = Text, Tip = Tip, Style = Style });
    }

    /// <summary>
    /// Puts a text into the current line or into a new one.
    /// </summary>
    /// <param name="NewLine">Whether the text starts a new line.</param>
    /// <param name="Item">The text.</param>
    private void Add(bool NewLine, Item Item)
    {
      if (NewLine) MyLine++;
      Item.Line = MyLine;
      Items.Add(Item);
    }
  }
}
