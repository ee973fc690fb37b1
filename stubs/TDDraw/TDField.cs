// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Drawing;

namespace TDDraw
{
    /// <summary>A clickable rectangle of an owner-drawn control (a value type: arrays of fields are filled in place).</summary>
    public struct TDField
    {
        /// <summary>Visible, (enabled), Select (tested against the control position, not the scrolled page), ID, place and size, symbol.</summary>
        public TDField(bool UseAddLine, bool P2, bool Select, int Index, int TotalX, int TotalTop, int TotalWidth, int TotalHeight, int HyperlinkID)
        {
            Visible = UseAddLine;
            this.Select = Select;
            ID = Index;
            PosX = TotalX;
            PosY = TotalTop;
            Width = TotalWidth;
            Height = TotalHeight;
            Symbol = HyperlinkID;
        }
        public bool Visible { get; set; }
        public bool Select { get; }
        public int ID { get; set; }
        public int PosX { get; set; }
        public int PosY { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Symbol { get; set; }
        public int Right => PosX + Width;
        public int Bottom => PosY + Height;
        public Size Size => new Size(Width, Height);
    }
}
