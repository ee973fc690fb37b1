// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace TDDraw
{
    /// <summary>Draws into a TDDrawImage.</summary>
    public class TDDrawSurface
    {
        private TDDrawImage MyImage;

        public TDDrawSurface(TDDrawImage PlayerImage)
        {
            MyImage = PlayerImage;
        }

        /// <summary>Draws the image with high-quality scaling: Stretch fills the surface, any other mode keeps the aspect ratio, centred.</summary>
        public void DrawImageQuality(TDDrawMode Mode, TDDrawImage Image)
        {
            if (Image == null) return;
            Rectangle Rect = new Rectangle(0, 0, MyImage.Width, MyImage.Height);
            if (Mode != TDDrawMode.Stretch)
            {
                double Factor = Math.Min((double)Rect.Width / Image.Width, (double)Rect.Height / Image.Height);
                int Width = (int)(Image.Width * Factor), Height = (int)(Image.Height * Factor);
                Rect = new Rectangle((Rect.Width - Width) / 2, (Rect.Height - Height) / 2, Width, Height);
            }
            using (Graphics g = Graphics.FromImage(MyImage.Bitmap))
            using (ImageAttributes Attributes = new ImageAttributes())
            {
                Attributes.SetWrapMode(WrapMode.TileFlipXY);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(Image.Bitmap, Rect, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, Attributes);
            }
        }
    }
}
