// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>A modal form showing the image, zoomed to fit.</summary>
    public static class TDPictureViewerWindow
    {
        public static void ShowDialog(bool P1, bool P2, TDDrawImage Image)
        {
            if (Image == null) return;
            using (Form Window = new Form { Text = Image.Width + " x " + Image.Height, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false })
            using (Bitmap Picture = new Bitmap(Image.Bitmap))
            {
                Rectangle Area = Screen.PrimaryScreen.WorkingArea;
                Window.ClientSize = new Size(Math.Min(Math.Max(Image.Width, 200), Area.Width * 3 / 4), Math.Min(Math.Max(Image.Height, 150), Area.Height * 3 / 4));
                Window.Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = Picture, SizeMode = PictureBoxSizeMode.Zoom });
                Window.ShowDialog();
            }
        }
    }
}
