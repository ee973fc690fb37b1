// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>
    /// Values shared by every window: the zoom (1 unless the setting "ZoomFactor" says otherwise),
    /// the language of the menus, and the start flags. They are kept in the module "TDGlobalSetting".
    /// </summary>
    public static class TDGlobalSetting
    {
        private static double MyZoomFactor = 1.0;
        private static string MyDisplayISOLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        private static bool MyShowWindow;
        private static bool MyUseRestart;

        public static string DisplayISOLanguage { get { return MyDisplayISOLanguage; } }
        public static bool ShowWindow { get { return MyShowWindow; } }
        public static bool UseRestart { get { return MyUseRestart; } }
        public static double ZoomFactor { get { return MyZoomFactor; } }

        public static void LoadValues()
        {
            TDSetting Setting = TDSetting.GetModuleAlways("TDGlobalSetting");
            MyZoomFactor = Setting.GetDouble("ZoomFactor", 0.5, 4.0, 1.0);
            MyDisplayISOLanguage = Setting.GetString("DisplayISOLanguage", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            MyShowWindow = Setting.GetBoolean("ShowWindow", false);
            MyUseRestart = Setting.GetBoolean("UseRestart", false);
        }

        public static void SaveValues()
        {
            TDSetting Setting = TDSetting.GetModuleAlways("TDGlobalSetting");
            Setting.SetDouble("ZoomFactor", MyZoomFactor);
            Setting.SetString("DisplayISOLanguage", MyDisplayISOLanguage);
            Setting.SetBoolean("ShowWindow", MyShowWindow);
            Setting.SetBoolean("UseRestart", MyUseRestart);
        }

        public static TDDrawImage ZoomImage(Bitmap Small, Bitmap Middle, Bitmap Large, int Width, int Height)
        {
            return ZoomImage(MyZoomFactor, Small, Middle, Large, Width, Height);
        }

        /// <summary>
        /// Takes the bitmap drawn nearest to the factor (small 1, middle 1.5, large 2) and scales it
        /// so each symbol of Width x Height becomes the zoomed size.
        /// </summary>
        public static TDDrawImage ZoomImage(double Factor, Bitmap Small, Bitmap Middle, Bitmap Large, int Width, int Height)
        {
            Bitmap Source = Factor <= 1.25 ? Small : Factor <= 1.75 ? Middle : Large;
            int Count = Math.Max(1, Small.Width / Math.Max(1, Width));
            int NewWidth = Count * ZoomInt32(Factor, Width);
            int NewHeight = ZoomInt32(Factor, Height);
            using (Bitmap Image = new Bitmap(NewWidth, NewHeight, PixelFormat.Format32bppArgb))
            {
                using (Graphics Surface = Graphics.FromImage(Image))
                {
                    Surface.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    Surface.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    Surface.DrawImage(Source, new Rectangle(0, 0, NewWidth, NewHeight), 0, 0, Source.Width, Source.Height, GraphicsUnit.Pixel);
                }
                return new TDDrawImage(Image);
            }
        }

        public static int ZoomInt32(double Factor, int Value) { return (int)Math.Round(Value * Factor); }

        public static int ZoomInt32(int Value) { return ZoomInt32(MyZoomFactor, Value); }

        /// <summary>As ZoomInt32, but a value that was not zero stays at least 1.</summary>
        public static int ZoomInt32Min(double Factor, int Value)
        {
            int Result = ZoomInt32(Factor, Value);
            return Value > 0 && Result < 1 ? 1 : Result;
        }

        public static Padding ZoomPadding(double Factor, int All) { return new Padding(ZoomInt32(Factor, All)); }

        public static Padding ZoomPadding(double Factor, Padding Padding)
        {
            return new Padding(ZoomInt32(Factor, Padding.Left), ZoomInt32(Factor, Padding.Top), ZoomInt32(Factor, Padding.Right), ZoomInt32(Factor, Padding.Bottom));
        }

        public static Padding ZoomPadding(int Left, int Top, int Right, int Bottom) { return ZoomPadding(MyZoomFactor, new Padding(Left, Top, Right, Bottom)); }

        public static Point ZoomPoint(double Factor, int X, int Y) { return new Point(ZoomInt32(Factor, X), ZoomInt32(Factor, Y)); }

        public static Point ZoomPoint(int X, int Y) { return ZoomPoint(MyZoomFactor, X, Y); }

        public static Rectangle ZoomRectangle(int X, int Y, int Width, int Height)
        {
            return new Rectangle(ZoomInt32(X), ZoomInt32(Y), ZoomInt32(Width), ZoomInt32(Height));
        }

        public static Size ZoomSize(double Factor, int Width, int Height) { return new Size(ZoomInt32(Factor, Width), ZoomInt32(Factor, Height)); }

        public static Size ZoomSize(int Width, int Height) { return ZoomSize(MyZoomFactor, Width, Height); }
    }
}
