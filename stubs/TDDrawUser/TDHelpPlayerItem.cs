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
    public class TDHelpPlayerItem : ITDHelpPageItem
    {
        public TDHelpPlayerItem(Size FieldSize) { }
        public uint Color { get; set; }
        public bool Error { get; set; }
        public string FilePath { get; set; }
        public int Height { get; set; }
        public Dictionary<string, TDHelpPlayerItem> ItemDictionary { get; }
        public TDHelpPlayerMemory PlayerMemory { get; }
        public string Url { get; set; }
        public bool UseDownload { get; set; }
        public bool UseExpanded { get; set; }
        public bool UseFullscreen { get; set; }
        public bool UseLanguage { get; set; }
        public bool UsePosition { get; set; }
        public bool UseRepeat { get; set; }
        public bool UseSizeable { get; set; }
        public bool UseStreaming { get; set; }
        public bool UseVolume { get; set; }
        public int Width { get; set; }
        public void RemoveLanguage(string Letter) { }
        int ITDHelpPageItem.ItemHeight => 0;
        int ITDHelpPageItem.ItemWidth => 0;
        void ITDHelpPageItem.Remove() { }
        TDHelpPageType ITDHelpPageItem.Type => TDHelpPageType.Empty;
    }
}
