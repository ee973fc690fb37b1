// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using TDDraw;

namespace TDDrawUser
{
    /// <summary>Job of the field image thread: the image of Item made from ByteArray at a zoom.</summary>
    public class TDHelpFieldImage
    {
        internal TDHelpFieldImage(TDHelpImage Item, double ZoomFactor)
        {
            this.Item = Item;
            this.ZoomFactor = ZoomFactor;
            ByteArray = Item.ImageMemory.ImageByteArray;
            Mode = Item.ImageMemory.ImageMode;
        }

        internal double ZoomFactor { get; }
        public byte[] ByteArray { get; }
        public TDDrawImage Image { get; internal set; }
        public TDHelpImage Item { get; }
        public TDDrawMode Mode { get; }
        /// <summary>The job was cleared while it was worked on: its result is not wanted.</summary>
        public bool Remove { get; internal set; }
    }
}
