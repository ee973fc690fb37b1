// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
namespace TDDraw
{
    /// <summary>One field of a TDToolControl: a symbol button, or a text field held by ValueControl.</summary>
    public class TDToolItem
    {
        public bool Enabled { get; set; } = true;
        public int ImageIndex { get; set; }
        public bool Selected { get; set; }

        internal TDToolAction Action;
        internal string TipText;
        internal object Tag;
        internal int Left;
        internal int Width;
        internal TDValueControl ValueControl;
    }
}
