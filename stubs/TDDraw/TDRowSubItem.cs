// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
namespace TDDraw
{
    /// <summary>One cell of a TDRowItem: a text or an image of the column's image strip.</summary>
    public class TDRowSubItem
    {
        internal TDRowSubItem(string Text, int ImageIndex, bool Selectable)
        {
            this.Text = Text;
            this.ImageIndex = ImageIndex;
            this.Selectable = Selectable;
        }

        public object Tag { get; set; }
        public string Text { get; }

        internal int ImageIndex;
        internal bool Selectable;
    }
}
