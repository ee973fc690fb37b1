// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using IOSystem;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDMediaPlayer;
using TDPicturePaint;
using TDTextWriter;

namespace TDDraw
{
    public class TDColumnControl : TDDrawControl
    {
        public delegate void ClickHandler(TDColumnControl Control, bool Down, MouseButtons Button, int RowIndex, TDRowItem RowItem, int SubIndex, TDRowSubItem SubItem);
        public delegate void SortHandler(TDColumnControl Control, ref bool UserSort, int ColumnIndex, List<TDRowItem> RowList);
        public event TDColumnControl.ClickHandler SelectEvent;
        public event TDColumnControl.SortHandler SortEvent;
        public int ColumnHeight { get; }
        public Padding ColumnTextPadding { get; }
        public TDDrawImage ImageStrip { get; set; }
        public TDDrawMode ImageStripMode { get; set; }
        public Rectangle ImageStripRect { get; set; }
        public int RowHeight { get; }
        public bool UseNoUnselected { get; set; }
        public void AddColumnItem(TDColumnItem ColumnItem) { }
        public void AddRowItem(TDRowItem P1) { }
        public void ClearList() { }
        public void ColumnAutoSize() { }
        public void UpdateAutoSize() { }
    }
}
