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
    public class TDHelpPageLine
    {
        public int Height { get; set; }
        public List<TDHelpPageItem> ItemList { get; }
        public void AddImageItem(List<TDHelpImage> ImageList) { }
        public void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary) { }
        public void RemoveLanguage(string Key) { }
        public void UpdateLanguage(string L) { }
        public void UpdateMain(TDHelpMain MainItem) { }
        public void UpdateSize(double WriteableZoomFactor) { }
    }
}
