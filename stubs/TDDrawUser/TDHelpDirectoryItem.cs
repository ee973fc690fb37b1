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
    public class TDHelpDirectoryItem
    {
        public uint BackColorBegin { get; set; }
        public uint BackColorEnd { get; set; }
        public uint BackColorMiddle { get; set; }
        public uint BorderColor { get; set; }
        public Padding BorderPadding;
        public bool Expandable { get; }
        public bool Expanded { get; set; }
        public int ExpandedIndex { get; set; }
        public TDHelpImageMemory ExpandedItem { get; }
        public Point ExpandedLocation;
        public int Flags { get; set; }
        public TDDrawLetterFont Font { get; }
        public Dictionary<string, TDHelpDirectoryItem> ItemDictionary { get; }
        public List<TDHelpDirectoryItem> ItemList { get; }
        public TDDrawLetterLibrary Library { get; }
        public TDHelpPage Page { get; set; }
        public Size RoundSize;
        public uint ShadowColor { get; set; }
        public Point ShadowLocation;
        public uint TextColor { get; set; }
        public Padding TextPadding;
        public string TextString { get; }
        public bool UseBackground { get; set; }
        public bool UseBackgroundStyle { get; set; }
        public bool UseBorder { get; set; }
        public bool UseLanguage { get; set; }
        public bool UseRound { get; set; }
        public bool UseShadow { get; set; }
        public void MakeLanguage(Dictionary<string, bool> LanguageDictionary) { }
        public void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary) { }
        public void RemoveLanguage() { }
        public void RemoveLanguage(string Key) { }
        public void UpdateLanguage(string LanguageLetter) { }
        public void UpdateMain(TDHelpMain MainItem) { }
        public void UpdateSize() { }
        public void UpdateText(string TextString, Font Font) { }
    }
}
