// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using TDDraw;

namespace TDDrawUser
{
    /// <summary>Job of the page image thread: the display image of a background strip (or outline strip) at a zoom.</summary>
    public class TDHelpPageImage
    {
        internal TDHelpPageImage(TDHelpImageMemory Item, double ZoomFactor)
        {
            this.Item = Item;
            this.ZoomFactor = ZoomFactor;
            ByteArray = Item.ImageByteArray;
            Mode = Item.ImageMode;
        }

        internal double ZoomFactor { get; }
        public byte[] ByteArray { get; }
        public TDDrawImage Image { get; internal set; }
        public TDHelpImageMemory Item { get; }
        /// <summary>Width of one frame of Image.</summary>
        public int ItemWidth { get; internal set; }
        public TDDrawMode Mode { get; }
        /// <summary>The job was cleared while it was worked on: its result is not wanted.</summary>
        public bool Remove { get; internal set; }
    }
}
