// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>Stock cursors, mapped onto the system's.</summary>
    public static class TDSymbolCursors
    {
        public static Cursor Zoom => Cursors.Cross;
    }
}
