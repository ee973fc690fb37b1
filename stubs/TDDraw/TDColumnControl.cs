// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// List with a header row and rows of cells (text or an image of ImageStrip). A click on a
    /// header raises SortEvent (sorted by text unless the handler sorts); a click on a selectable
    /// cell selects the row and raises SelectEvent on press and release. The wheel scrolls.
    /// </summary>
    public class TDColumnControl : TDDrawControl
    {
        public delegate void ClickHandler(TDColumnControl Control, bool Down, MouseButtons Button, int RowIndex, TDRowItem RowItem, int SubIndex, TDRowSubItem SubItem);
        public delegate void SortHandler(TDColumnControl Control, ref bool UserSort, int ColumnIndex, List<TDRowItem> RowList);

        private List<TDColumnItem> MyColumnList = new List<TDColumnItem>();
        private List<TDRowItem> MyRowList = new List<TDRowItem>();
        private int MySelectRow = -1;
        private int MyHoverRow = -1;
        private int MyDownRow = -1;
        private int MyDownSub = -1;
        private int MyTop;

        public event TDColumnControl.ClickHandler SelectEvent;
        public event TDColumnControl.SortHandler SortEvent;

        public int ColumnHeight
        {
            get { return DefaultFont.Height + ColumnTextPadding.Vertical + 4; }
        }

        public Padding ColumnTextPadding { get; } = new Padding(4, 2, 4, 2);
        public TDDrawImage ImageStrip { get; set; }
        public TDDrawMode ImageStripMode { get; set; }
        public Rectangle ImageStripRect { get; set; }

        public int RowHeight
        {
            get { return Math.Max(DefaultFont.Height, ImageStripRect.Height) + ColumnTextPadding.Vertical + 2; }
        }

        /// <summary>A click beside the rows keeps the selection.</summary>
        public bool UseNoUnselected { get; set; }

        public void AddColumnItem(TDColumnItem ColumnItem) { MyColumnList.Add(ColumnItem); }
        public void AddRowItem(TDRowItem RowItem) { MyRowList.Add(RowItem); }

        /// <summary>Removes the columns and the rows.</summary>
        public void ClearList()
        {
            MyColumnList.Clear();
            MyRowList.Clear();
            MySelectRow = MyHoverRow = MyDownRow = -1;
            MyTop = 0;
        }

        /// <summary>Sizes each column to its header and cells, at least the minimum of its style.</summary>
        public void ColumnAutoSize()
        {
            int Unit = DefaultFont.Height;
            for (int i = 0; i < MyColumnList.Count; i++)
            {
                TDColumnItem Column = MyColumnList[i];
                TDColumnStyleFlags Style = Column.Style;
                int Width = Column.FixedWidth >= 0 ? Column.FixedWidth : TextRenderer.MeasureText(Column.Text, DefaultFont).Width;
                int Min = (Style & TDColumnStyleFlags.Long) != 0 ? 8 * Unit : (Style & TDColumnStyleFlags.Medium) != 0 ? 6 * Unit : (Style & TDColumnStyleFlags.Small) != 0 ? 4 * Unit : 0;
                if (Column.FixedWidth < 0 && (Style & TDColumnStyleFlags.Fixed) == 0)
                {
                    foreach (TDRowItem Row in MyRowList)
                    {
                        if (i >= Row.ItemList.Count) continue;
                        TDRowSubItem Item = Row.ItemList[i];
                        Width = Math.Max(Width, Item.ImageIndex >= 0 ? ImageStripRect.Width : TextRenderer.MeasureText(Item.Text, DefaultFont).Width);
                    }
                }
                Column.Width = Math.Max(Width, Min) + ColumnTextPadding.Horizontal;
            }
        }

        /// <summary>Widens the last column to the control's right edge.</summary>
        public void UpdateAutoSize()
        {
            if (MyColumnList.Count == 0) return;
            int Width = 0;
            for (int i = 0; i < MyColumnList.Count - 1; i++) Width += MyColumnList[i].Width;
            TDColumnItem Last = MyColumnList[MyColumnList.Count - 1];
            Last.Width = Math.Max(Last.Width, this.Width - Width);
        }

        public override void UpdateList()
        {
            MyTop = Math.Max(0, Math.Min(MyTop, MyRowList.Count * RowHeight - (Height - ColumnHeight)));
            DrawControl();
        }

        protected override void OnPaint()
        {
            int W = Width, H = Height, CH = ColumnHeight, RH = RowHeight, TextY = (RH - DefaultFont.Height) / 2;
            FillBackground(0xFFFFFFFF);
            for (int Row = MyTop / RH; Row < MyRowList.Count && CH + Row * RH - MyTop < H; Row++)
            {
                int Y = CH + Row * RH - MyTop, X = 0;
                if (Row == MySelectRow) FillRectangle(0, Y, W, RH, 0xFFCCE0F8);
                else if (Row == MyHoverRow) FillRectangle(0, Y, W, RH, 0xFFEEF4FC);
                List<TDRowSubItem> ItemList = MyRowList[Row].ItemList;
                for (int i = 0; i < MyColumnList.Count && i < ItemList.Count; X += MyColumnList[i++].Width)
                {
                    TDRowSubItem Item = ItemList[i];
                    if (Item.ImageIndex >= 0 && ImageStrip != null)
                    {
                        Rectangle Strip = ImageStripRect;
                        TDColumnItem Column = MyColumnList[i];
                        int ImageX = Column.ImageHorizontalAlignment == TDHorizontalAlignment.Center ? X + (Column.Width - Strip.Width) / 2 : (Column.ImageHorizontalAlignment == TDHorizontalAlignment.Right ? X + Column.Width - Strip.Width - ColumnTextPadding.Right : X + ColumnTextPadding.Left);
                        int ImageY = Column.ImageVerticalAlignment == TDVerticalAlignment.Middle ? Y + (RH - Strip.Height) / 2 : (Column.ImageVerticalAlignment == TDVerticalAlignment.Bottom ? Y + RH - Strip.Height : Y + 1);
                        DrawImageAlpha(ImageX, ImageY, Strip.Width, Strip.Height, ImageStrip, Strip.X + Item.ImageIndex * Strip.Width, Strip.Y);
                    }
                    else if (Item.Text.Length > 0)
                    {
                        DrawTextLine(DefaultFont, Item.Text, X + ColumnTextPadding.Left, Y + TextY, 0xFF000000);
                    }
                }
                DrawLineX(0, Y + RH - 1, W, 0xFFF0F0F0);
            }
            FillRectangle(0, 0, W, CH, 0xFFE8ECF0);
            for (int i = 0, X = 0; i < MyColumnList.Count; X += MyColumnList[i++].Width)
            {
                DrawTextLine(DefaultFont, MyColumnList[i].Text, X + ColumnTextPadding.Left, (CH - DefaultFont.Height) / 2, 0xFF000000);
                DrawLineY(X + MyColumnList[i].Width - 1, 2, CH - 4, 0xFFB0B8C0);
            }
            DrawLineX(0, CH - 1, W, 0xFFB0B8C0);
            DrawRectangle(0, 0, W, H, 0xFFA0A8B0);
        }

        protected override void OnMouseMove(bool Activated)
        {
            int Row = GetRowAt();
            if (Row == MyHoverRow) return;
            MyHoverRow = Row;
            DrawControl();
        }

        protected override void OnMouseLeave()
        {
            MyHoverRow = -1;
            DrawControl();
        }

        protected override void OnMouseDown(MouseButtons Button)
        {
            int Sub = GetColumnAt(), Row = GetRowAt();
            MyDownRow = -1;
            if (MyMouseLocation.Y < ColumnHeight)
            {
                if (Sub >= 0) Sort(Sub);
                return;
            }
            if (Row < 0 || Sub < 0 || Sub >= MyRowList[Row].ItemList.Count || !MyRowList[Row].ItemList[Sub].Selectable)
            {
                if (!UseNoUnselected) MySelectRow = -1;
                DrawControl();
                return;
            }
            MySelectRow = MyDownRow = Row;
            MyDownSub = Sub;
            DrawControl();
            if (SelectEvent != null) SelectEvent(this, true, Button, Row, MyRowList[Row], Sub, MyRowList[Row].ItemList[Sub]);
        }

        protected override void OnMouseUp(MouseButtons Button)
        {
            int Row = MyDownRow;
            MyDownRow = -1;
            if (Row < 0 || Row >= MyRowList.Count) return;
            if (SelectEvent != null) SelectEvent(this, false, Button, Row, MyRowList[Row], MyDownSub, MyRowList[Row].ItemList[MyDownSub]);
        }

        protected override void OnMouseWheelY()
        {
            MyTop += MyMouseWheelYDelta * RowHeight * 3;
            UpdateList();
        }

        protected override void OnResize()
        {
            UpdateAutoSize();
        }

        private void Sort(int ColumnIndex)
        {
            bool UserSort = false;
            if (SortEvent != null) SortEvent(this, ref UserSort, ColumnIndex, MyRowList);
            if (!UserSort) MyRowList.Sort((X, Y) => string.Compare(CellText(X, ColumnIndex), CellText(Y, ColumnIndex), StringComparison.CurrentCulture));
            MySelectRow = -1;
            DrawControl();
        }

        private static string CellText(TDRowItem Row, int Index)
        {
            return Index < Row.ItemList.Count ? Row.ItemList[Index].Text : "";
        }

        private int GetRowAt()
        {
            int Y = MyMouseLocation.Y - ColumnHeight;
            int Row = Y < 0 ? -1 : (Y + MyTop) / RowHeight;
            return Row < MyRowList.Count ? Row : -1;
        }

        private int GetColumnAt()
        {
            for (int i = 0, X = 0; i < MyColumnList.Count; X += MyColumnList[i++].Width)
                if (MyMouseLocation.X >= X && MyMouseLocation.X < X + MyColumnList[i].Width) return i;
            return -1;
        }
    }
}
