// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Drawing;

namespace TDDraw
{
    /// <summary>A tooltip: its text and the screen rectangle it belongs to (the tip shows below it).</summary>
    public class TDTipItem
    {
        public Point ScreenPoint { get; set; }
        public Size ScreenSize { get; set; }
        public string Text { get; set; }
    }
}
