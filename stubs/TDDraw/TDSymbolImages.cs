// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TDDraw
{
    /// <summary>Stock images, drawn on first use.</summary>
    public static class TDSymbolImages
    {
        private static TDDrawImage MyStopLarge;

        /// <summary>48x48 "stop" sign: a red disc with a white bar.</summary>
        public static TDDrawImage StopLarge
        {
            get
            {
                if (MyStopLarge != null) return MyStopLarge;
                TDDrawImage Image = new TDDrawImage(48, 48, false);
                using (Graphics g = Graphics.FromImage(Image.Bitmap))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillEllipse(Brushes.Firebrick, 2, 2, 44, 44);
                    g.FillRectangle(Brushes.White, 11, 20, 26, 8);
                }
                return MyStopLarge = Image;
            }
        }
    }
}
