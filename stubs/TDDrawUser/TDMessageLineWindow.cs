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
    public static class TDMessageLineWindow
    {
        public static void ShowError(string P1) { }
        public static void ShowError(string P1, string FilePath) { }
        public static void ShowInformation(string Text) { }
        public static DialogResult ShowQuestion(string Text) { throw new NotImplementedException(); }
        public static DialogResult ShowQuestion(string Text, string Detail) { throw new NotImplementedException(); }
    }
}
