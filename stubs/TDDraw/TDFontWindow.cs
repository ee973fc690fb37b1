// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>Font dialog: opens on Args.Font; OK stores the choice.</summary>
    public static class TDFontWindow
    {
        public static bool ShowDialog(TDFontArgs Args)
        {
            using (FontDialog Dialog = new FontDialog())
            {
                if (Args.Font != null) Dialog.Font = Args.Font;
                if (Dialog.ShowDialog() != DialogResult.OK) return false;
                Args.Font = Dialog.Font;
                return true;
            }
        }
    }
}
