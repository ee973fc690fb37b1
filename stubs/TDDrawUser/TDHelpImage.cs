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
    public class TDHelpImage : ITDHelpPageItem
    {
        public TDHelpImage(Size FieldSize) { }
        public int Height { get; set; }
        public TDDrawImage Image { get; set; }
        public TDHelpImageMemory ImageMemory { get; }
        public TDDrawMode ImageMode { get; set; }
        public Dictionary<string, TDHelpImage> ItemDictionary { get; }
        public int ItemHeight { get; }
        public int ItemWidth { get; }
        public TDHelpImageMemory OriginalMemory { get; }
        public byte Quality { get; set; }
        public bool UseDownload { get; set; }
        public bool UseEdit { get; set; }
        public bool UseExpanded { get; set; }
        public bool UseFullscreen { get; set; }
        public bool UseJpeg { get; set; }
        public bool UseLanguage { get; set; }
        public bool UsePng { get; set; }
        public bool UseSizeable { get; set; }
        public int WaitIndex { get; set; }
        public int Width { get; set; }
        public void Remove() { }
        public void RemoveLanguage(string Letter) { }
        TDHelpPageType ITDHelpPageItem.Type => TDHelpPageType.Empty;
    }
}
