// Stand-in for the IOSystem library, which can't be had: written from the calls of MiveTix.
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

namespace IOSystem
{
    public static class IODirectory
    {
        public static bool Create(string Path) { throw new NotImplementedException(); }
        public static bool Exists(string Path) { throw new NotImplementedException(); }
        public static bool Remove(string Path, bool Recursive) { throw new NotImplementedException(); }
    }
}
