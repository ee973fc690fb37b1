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
    public class TDHelpPageItem
    {
        public TDHelpPagePosition AlignmentHorizontal { get; }
        public TDHelpPagePosition AlignmentVertical { get; }
        public uint BackColor { get; }
        public uint BorderColor { get; }
        public Padding BorderPadding;
        public string ID { get; }
        public long ImageDisplayTime { get; }
        public int ImageIndex { get; set; }
        public TDHelpImageMemory ImageMemory { get; }
        public int ImagePosX { get; }
        public int ImagePosY { get; }
        public uint ImageShadowColor { get; }
        public Point ImageShadowLocation { get; }
        public long ImageStartTime { get; }
        public long ImageTime { get; set; }
        public ITDHelpPageItem Item { get; set; }
        public int ItemBottom { get; }
        public Dictionary<string, TDHelpPageItem> ItemDictionary { get; }
        public int ItemHeight { get; }
        public int ItemLeft { get; }
        public int ItemRight { get; }
        public int ItemTop { get; }
        public int ItemWidth { get; }
        public Size RoundSize { get; }
        public uint ShadowColor { get; }
        public Point ShadowLocation { get; }
        public bool UseAction { get; }
        public bool UseBackground { get; }
        public bool UseBorder { get; }
        public bool UseFullscreen { get; }
        public bool UseImage { get; }
        public bool UseImageAnimate { get; }
        public bool UseImageForeground { get; }
        public bool UseImageShadow { get; }
        public bool UseRound { get; }
        public bool UseShadow { get; }
        public bool UseVarious { get; set; }
        public TDHelpPageVarious Various { get; set; }
        public int Width { get; set; }
        public TDHelpImage GetImageItem() { throw new NotImplementedException(); }
        public Rectangle GetItemRectangle(double ReadOnlyZoomFactor, int DrawX, int DrawY, int Height) { throw new NotImplementedException(); }
        public void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary) { }
        public void Remove() { }
        public void RemoveLanguage(string Key) { }
        public void UpdateHeight(int Height) { }
        public void UpdateLanguage(string LanguageLetter) { }
        public void UpdateMain(TDHelpMain MainItem) { }
    }
}
