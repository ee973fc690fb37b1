// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Drawing;

namespace TDDraw
{
    /// <summary>
    /// Place of a child control in its device's coordinates: Rect is the part that shows (cut to
    /// the parent), Clip the control's whole rectangle.
    /// </summary>
    public class TDClipRectangle
    {
        public TDClipRectangle(int PosX, int PosY, int Width, int Height, int ClipX, int ClipY, int ClipWidth, int ClipHeight)
        {
            Rect = new Rectangle(PosX, PosY, Width, Height);
            Clip = new Rectangle(ClipX, ClipY, ClipWidth, ClipHeight);
        }
        public Rectangle Rect { get; }
        public Rectangle Clip { get; }
    }
}
