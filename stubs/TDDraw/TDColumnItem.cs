// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
namespace TDDraw
{
    /// <summary>A column header: style, text, tip and Tag, or a fixed width.</summary>
    public class TDColumnItem
    {
        public TDColumnItem(TDColumnStyleFlags P1, string P2, object P3) : this(P1, P2, null, P3) { }

        public TDColumnItem(TDColumnStyleFlags P1, string P2, string P3, object P4)
        {
            Style = P1;
            Text = P2 ?? "";
            TipText = P3;
            Tag = P4;
            FixedWidth = -1;
        }

        /// <summary>A column of fixed width P1 (without the text padding).</summary>
        public TDColumnItem(int P1, object P2) : this(TDColumnStyleFlags.Fixed, "", null, P2)
        {
            FixedWidth = P1;
        }

        public TDHorizontalAlignment ImageHorizontalAlignment { get; set; }
        public TDVerticalAlignment ImageVerticalAlignment { get; set; }

        internal TDColumnStyleFlags Style;
        internal string Text;
        internal string TipText;
        internal object Tag;
        internal int FixedWidth;
        internal int Width;
    }
}
