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
    public class TDHelpPage
    {
        public List<TDHelpPageLine> ItemList { get; }
        public List<TDHelpImage> GetImageList() { throw new NotImplementedException(); }
        public List<TDHelpPageItem> GetPageImageList() { throw new NotImplementedException(); }
        public TDHelpPageItem GetPageItem(ITDHelpPageItem P1) { throw new NotImplementedException(); }
        public TDHelpPageItem GetPageItem(TDHelpPageItem P1) { throw new NotImplementedException(); }
        public TDHelpPageItem GetPageItem(string ID) { throw new NotImplementedException(); }
        public void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary) { }
        public void Remove(TDHelpPageLine SelectLine) { }
        public void RemoveLanguage(string Key) { }
        public void UpdateLanguage(string LanguageLetter) { }
        public void UpdateMain(TDHelpMain MainItem) { }
        public Size UpdateSize(double ReadOnlyZoomFactor) { throw new NotImplementedException(); }
    }
}
