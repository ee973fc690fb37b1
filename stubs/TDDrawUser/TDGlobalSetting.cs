// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using IOSystem;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDMediaPlayer;
using TDPicturePaint;
using TDTextWriter;

namespace TDDrawUser
{
    public static class TDGlobalSetting
    {
        public static string DisplayISOLanguage { get; }
        public static bool ShowWindow { get; }
        public static bool UseRestart { get; }
        public static double ZoomFactor { get; }
        public static void LoadValues() { }
        public static void SaveValues() { }
        public static TDDrawImage ZoomImage(Bitmap P1, Bitmap P2, Bitmap P3, int P4, int P5) { throw new NotImplementedException(); }
        public static TDDrawImage ZoomImage(double ReadOnlyDisplayFactor, Bitmap P2, Bitmap P3, Bitmap P4, int P5, int P6) { throw new NotImplementedException(); }
        public static int ZoomInt32(double DisplayFactor, int P2) { throw new NotImplementedException(); }
        public static int ZoomInt32(int P1) { throw new NotImplementedException(); }
        public static int ZoomInt32Min(double DisplayFactor, int P2) { throw new NotImplementedException(); }
        public static Padding ZoomPadding(double DisplayFactor, int P2) { throw new NotImplementedException(); }
        public static Padding ZoomPadding(double Factor, Padding Padding) { throw new NotImplementedException(); }
        public static Padding ZoomPadding(int P1, int P2, int P3, int P4) { throw new NotImplementedException(); }
        public static Point ZoomPoint(double DisplayFactor, int P2, int P3) { throw new NotImplementedException(); }
        public static Point ZoomPoint(int P1, int P2) { throw new NotImplementedException(); }
        public static Rectangle ZoomRectangle(int X, int Y, int Width, int Height) { throw new NotImplementedException(); }
        public static Size ZoomSize(double DisplayFactor, int P2, int P3) { throw new NotImplementedException(); }
        public static Size ZoomSize(int P1, int P2) { throw new NotImplementedException(); }
    }
}
