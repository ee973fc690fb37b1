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
    public static class TDMultiLanguage
    {
        public static bool LoadBeginXml() { throw new NotImplementedException(); }
        public static void LoadEndXml() { }
        public static void LoadModule(Type P1, string MultiLanguage) { }
        public static void SaveBeginXml(string P1, string P2) { }
        public static void SaveEndXml() { }
        public static void SaveModule(Type P1) { }
    }
}
