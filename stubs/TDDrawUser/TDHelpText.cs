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
    public class TDHelpText : ITDHelpPageItem
    {
        public uint[] ColorArray { get; set; }
        public TDDrawImageLetter DrawImageLetter { get; set; }
        public TDDrawLetterFont[] FontArray { get; set; }
        public int[] InfoColorArray { get; set; }
        public int[] InfoFontArray { get; set; }
        public int[] InfoIndexArray { get; set; }
        public int InfoIndexCount { get; set; }
        public int[] InfoTypeArray { get; set; }
        public Dictionary<string, TDHelpText> ItemDictionary { get; }
        public int ItemHeight { get; }
        public int ItemWidth { get; }
        public TDDrawLetterItem[][] LetterArray { get; set; }
        public char[][] LetterCharArray { get; set; }
        public TDDrawLetterLibrary Library { get; set; }
        public char SeparatorChar { get; set; }
        public TDDrawLetterItem[] SeparatorLetterArray { get; set; }
        public int TextAlignment { get; set; }
        public int TextLength { get; set; }
        public bool UseLanguage { get; set; }
        public bool UseSeparator { get; set; }
        public bool UseSizeable { get; set; }
        public int Width { get; set; }
        public Font[] MakeFontArray() { throw new NotImplementedException(); }
        public void Remove() { }
        public void RemoveLanguage(string Letter) { }
        public void RemoveReference() { }
        public void UpdateImageLetter() { }
        TDHelpPageType ITDHelpPageItem.Type => TDHelpPageType.Empty;
        bool ITDHelpPageItem.UseFullscreen => false;
    }
}
