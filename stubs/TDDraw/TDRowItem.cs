// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Collections.Generic;

namespace TDDraw
{
    /// <summary>A row of a TDColumnControl: one cell per column and a Tag.</summary>
    public class TDRowItem
    {
        public TDRowItem(object Tag)
        {
            this.Tag = Tag;
        }

        public List<TDRowSubItem> ItemList { get; } = new List<TDRowSubItem>();
        public object Tag { get; }

        /// <summary>A cell that does not select the row.</summary>
        public void AddEmpty() { ItemList.Add(new TDRowSubItem("", -1, false)); }
        public void AddRowSelectableEmpty() { ItemList.Add(new TDRowSubItem("", -1, true)); }
        /// <summary>An image of the column control's ImageStrip, by index (P1 is not used).</summary>
        public void AddRowSelectableImage(object P1, int ImageIndex) { ItemList.Add(new TDRowSubItem("", ImageIndex, true)); }
        public void AddRowSelectableText(string RowTextImage) { ItemList.Add(new TDRowSubItem(RowTextImage ?? "", -1, true)); }
    }
}
