// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>Colour dialog: opens on Args.Color with the recent colours as custom colours; OK stores the choice.</summary>
    public static class TDColorWindow
    {
        public static bool ShowDialog(TDColorArgs PlayerColorArgs)
        {
            using (ColorDialog Dialog = new ColorDialog())
            {
                Dialog.FullOpen = true;
                Dialog.Color = Color.FromArgb((int)PlayerColorArgs.Color);
                // Custom colours are 0x00BBGGRR.
                Dialog.CustomColors = PlayerColorArgs.ColorList.ConvertAll(C => (int)(((C & 0xFF) << 16) | (C & 0xFF00) | ((C >> 16) & 0xFF))).ToArray();
                if (Dialog.ShowDialog() != DialogResult.OK) return false;
                PlayerColorArgs.Color = (uint)Dialog.Color.ToArgb() | 0xFF000000;
                return true;
            }
        }
    }
}
