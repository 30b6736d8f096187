/*
 * Tests the list control through a subclass that calls its protected mouse handlers directly, so
 * clicks and wheel turns need no real mouse or window. Each test builds a list with MakeList,
 * clicks at the vertical middle of a row that RowY computes, and records what ClickEvent,
 * SelectEvent and MultiSelectEvent report. The tests cover the status cell, selecting and clearing
 * a text row, wheel scrolling, and the order that insertion and sorting give.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TDDrawUser;
using Xunit;

namespace FileShredder.Tests
{
  public class ColumnTests
  {
    /// <summary>
    /// A list whose mouse handlers the tests can call.
    /// </summary>
    private class TestColumn : TDColumnControl
    {
      public void ClickAt(int X, int Y)
      {
        // A down then an up at the same point make one left click; the tests expect events for
        // both, with Down true and then false.
        OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, X, Y, 0));
        OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, X, Y, 0));
      }

      public void Wheel(int Delta)
      {
        // A negative Delta turns the wheel toward later rows, as the wheel test shows with -120.
        OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 10, 50, Delta));
      }
    }

    /// <summary>
    /// A list laid out like the main window: a 24 px status column, then two text columns.
    /// </summary>
    private static TestColumn MakeList(int Rows)
    {
      TestColumn Column = new TestColumn();
      // The height holds the header and exactly five rows, so 20 rows must scroll, and with 3 rows
      // a click at row index 4 falls below the last row.
      Column.Size = new System.Drawing.Size(400, Column.ColumnHeight + Column.RowHeight * 5);
      // The text padding is taken off the width, so the status column is 24 px wide in all.
      Column.AddColumnItem(new TDColumnItem(24 - Column.TextPadding.Horizontal, null));
      Column.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.AutoSize, "Name", null));
      Column.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.AutoSize, "Path", null));
      // Paths run against the names: with 3 rows, n0 gets p3, n1 gets p2 and n2 gets p1, which the
      // sort test relies on.
      for (int i = 0; i < Rows; ++i) Column.AddRowItem(MakeRow("n" + i, "p" + (Rows - i)));
      Column.ColumnAutoSize();
      Column.UpdateList();
      return Column;
    }

    private static TDRowItem MakeRow(string Name, string Path)
    {
      TDRowItem Row = new TDRowItem(Name);
      // Sub-item 0 is the clickable image, the status cell that the first test checks against
      // ItemList[0].
      Row.AddImageClickable(null, 0);
      Row.AddText(Name);
      Row.AddText(Path);
      return Row;
    }

    private static int RowY(TDColumnControl Column, int Index)
    {
      // Header height, Index whole rows, then half a row: with a 20 px header and 18 px rows,
      // Index 1 gives 20 + 18 + 9 = 47.
      return Column.ColumnHeight + Column.RowHeight * Index + Column.RowHeight / 2;
    }

    [Fact]
    public void StatusCellClickRaisesClickEventWithThatRowAndDoesNotSelect()
    {
      TestColumn Column = MakeList(3);
      var Clicks = new List<string>();
      int Selects = 0;
      Column.ClickEvent += (C, Down, B, RowIndex, Row, SubIndex, Sub) =>
        Clicks.Add(Down + " " + RowIndex + " " + Row.Tag + " " + SubIndex + " " + (Sub == Row.ItemList[0]));
      Column.SelectEvent += (C, Down, B, RowIndex, Row, SubIndex, Sub) => Selects++;

      // X 5 lies inside the 24 px status column.
      Column.ClickAt(5, RowY(Column, 1));

      // Each entry reads Down, row index, row tag, sub-item index and whether the sub-item is the
      // status image.
      Assert.Equal(new[] { "True 1 n1 0 True", "False 1 n1 0 True" }, Clicks);
      Assert.Equal(0, Selects);
      Assert.Null(Column.RowSelectItem);
    }

    [Fact]
    public void TextCellClickSelectsRowAndBelowRowsOrRemovalUnselects()
    {
      TestColumn Column = MakeList(3);
      int Clicks = 0;
      var Selected = new List<TDRowItem>();
      var Counts = new List<int>();
      Column.ClickEvent += (C, Down, B, RowIndex, Row, SubIndex, Sub) => Clicks++;
      Column.SelectEvent += (C, Down, B, RowIndex, Row, SubIndex, Sub) => { if (!Down) Selected.Add(Row); };
      Column.MultiSelectEvent += (C, Down, B, Count) => { if (!Down) Counts.Add(Count); };
      TDRowItem Picked = Column.ElementAt(2);

      // X 60 lies past the 24 px status column, in a text cell.
      Column.ClickAt(60, RowY(Column, 2));
      Assert.Equal(0, Clicks);
      Assert.Equal(new[] { Picked }, Selected);
      Assert.Same(Picked, Column.RowSelectItem);

      // A click below the last row clears the selection.
      Column.ClickAt(60, RowY(Column, 4));
      Assert.Equal(new[] { 0 }, Counts);
      Assert.Null(Column.RowSelectItem);

      // Removing the selected row leaves nothing selected, and says so: the settings window then
      // disables Remove and Delete.
      Column.ClickAt(60, RowY(Column, 2));
      // Removing the selected row raises MultiSelectEvent a second time with a count of 0.
      Column.RemoveRowItem(Picked);
      Assert.Null(Column.RowSelectItem);
      Assert.Equal(new[] { 0, 0 }, Counts);
      Assert.Equal(2, Column.RowCount);
    }

    [Fact]
    public void WheelScrollsSoAClickHitsTheRowShownThere()
    {
      TestColumn Column = MakeList(20);
      TDRowItem Hit = null;
      Column.SelectEvent += (C, Down, B, RowIndex, Row, SubIndex, Sub) => Hit = Row;

      Column.Wheel(-120);
      Column.ClickAt(60, RowY(Column, 0));

      // The expected row follows the system's wheel setting: with 3 lines a notch, n3 is shown
      // first and is hit.
      int Scrolled = SystemInformation.MouseWheelScrollLines;
      Assert.Equal("n" + Scrolled, Hit.Tag);
    }

    [Fact]
    public void InsertAtZeroComesFirstAndUpdateSortOrdersByColumnSortIndex()
    {
      TestColumn Column = MakeList(3);
      Column.InsertRowItem(0, MakeRow("first", "p9"));
      Assert.Equal(new object[] { "first", "n0", "n1", "n2" }, Column.Select(Row => Row.Tag));

      // Paths run p9, p3, p2, p1: sorting by sub-item 2 reverses the three made rows.
      Column.ColumnSortIndex = 2;
      // Sorting paths in ascending text order gives p1, p2, p3, p9, that is n2, n1, n0, first.
      Column.UpdateSort();
      Assert.Equal(new object[] { "n2", "n1", "n0", "first" }, Column.Select(Row => Row.Tag));
    }
  }
}
