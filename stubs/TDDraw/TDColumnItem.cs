// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
namespace TDDraw
{
    /// <summary>A column header: style, text, tip and Tag, or a fixed width.</summary>
    public class TDColumnItem
    {
        public TDColumnItem(TDColumnStyleFlags Style, string Text, object Tag) : this(Style, Text, null, Tag) { }

        public TDColumnItem(TDColumnStyleFlags Style, string Text, string TipText, object Tag)
        {
            this.Style = Style;
            this.Text = Text ?? "";
            this.TipText = TipText;
            this.Tag = Tag;
            FixedWidth = -1;
        }

        /// <summary>A column of fixed width FixedWidth (without the text padding).</summary>
        public TDColumnItem(int FixedWidth, object Tag) : this(TDColumnStyleFlags.Fixed, "", null, Tag)
        {
            this.FixedWidth = FixedWidth;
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
