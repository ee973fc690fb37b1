// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Drawing;

namespace TDDraw
{
    /// <summary>A clickable rectangle of an owner-drawn control (a value type: arrays of fields are filled in place).</summary>
    public struct TDField
    {
        /// <summary>Visible, Enabled (not used here), Select (tested against the control position, not the scrolled page), ID, place and size, symbol.</summary>
        public TDField(bool Visible, bool Enabled, bool Select, int ID, int PosX, int PosY, int Width, int Height, int Symbol)
        {
            this.Visible = Visible;
            this.Select = Select;
            this.ID = ID;
            this.PosX = PosX;
            this.PosY = PosY;
            this.Width = Width;
            this.Height = Height;
            this.Symbol = Symbol;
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
