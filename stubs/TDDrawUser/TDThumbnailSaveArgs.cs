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
    public class TDThumbnailSaveArgs
    {
        public delegate void UpdateHandle(TDThumbnailSaveUpdate Args);
        public event TDThumbnailSaveArgs.UpdateHandle UpdateEvent;
        public bool BackupSelect { get; }
        public string BackupText { get; }
        public string FilePath { get; set; }
        public int FormatIndex { get; }
        public bool SplitSelect { get; }
        public long SplitSize { get; }
        public bool UseSplitSize { get; }
        public void AddFormat(string P1, string P2, string P3) { }
        public void Install(bool P1, bool P2, bool P3, string P4, TDThumbnailSaveDefault P5, object P6, int P7, string P8) { }
    }
}
