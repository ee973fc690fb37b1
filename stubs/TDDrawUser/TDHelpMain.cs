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
    public class TDHelpMain
    {
        public uint BackColor { get; }
        public TDColorArgs BorderColorArgs { get; }
        public TDColorArgs ColorArgsDirectoryBackground { get; }
        public TDHelpDirectoryItem DefaultDirectory { get; }
        public TDHelpDirectoryItem Directory { get; }
        public List<TDHelpDirectoryItem> DirectoryImageList { get; }
        public List<TDHelpDirectoryItem> DirectoryList { get; }
        public Padding DirectoryPadding { get; }
        public double DisplayFactor { get; }
        public double DisplayFactorReadOnly { get; }
        public double DisplayFactorWriteable { get; }
        public double DocumentFactor { get; }
        public int Error { get; }
        public long FileSize { get; }
        public string LanguageDefaultLetter { get; set; }
        public Dictionary<string, bool> LanguageDictionary { get; }
        public string LanguageLetter { get; set; }
        public TDDrawLetterLibrary Library { get; }
        public bool MustSave { get; set; }
        public List<TDHelpPageItem> PageImageList { get; }
        public Dictionary<string, TDHelpPageItem> PageItemDictionary { get; }
        public Padding PagePadding { get; }
        public TDColorArgs PlayerColorArgs { get; }
        public byte[] PreviewByteArray { get; }
        public long PreviewFilePosition { get; }
        public byte[] PreviewLoadByteArray { get; }
        public TDDrawImage PreviewLoadImage { get; set; }
        public TDDrawMode PreviewMode { get; set; }
        public TDColorArgs ShadowColorArgs { get; }
        public TDColorArgs TextColorArgs { get; }
        public TDFontArgs TextFontArgs { get; }
        public bool UseWriter { get; }
        public uint WindowColor { get; }
        public double ZoomFactor { get; }
        public TDHelpDirectoryItem GetDirectory(ITDHelpPageItem P1) { throw new NotImplementedException(); }
        public TDHelpDirectoryItem GetDirectory(TDHelpPageItem P1) { throw new NotImplementedException(); }
        public TDHelpDirectoryItem GetDirectory(string ID) { throw new NotImplementedException(); }
        public void Install(double DisplayFactor, double DocumentFactor) { }
        public static TDHelpMain Load(bool P1, bool ChangedProjectFileFonts, string FilePath) { throw new NotImplementedException(); }
        public void MakeDirectoryImage(TDHelpDirectoryItem Item, TDDrawMode ImageMode, Size Size, byte[] ImageByteArray, int ItemCount) { }
        public void MakeDownloadImage(TDHelpImage Item, string ImageUrl, TDDrawMode ImageMode, Size Size, byte[] ImageByteArray) { }
        public void MakeFieldImage(TDHelpImage Item, TDDrawMode ImageMode, Size Size, byte[] ImageByteArray) { }
        public void MakeFieldImageOriginal(TDHelpImage Item, TDDrawMode ImageMode, Size Size, byte[] ImageByteArray) { }
        public void MakeLanguage(string LanguageLetter) { }
        public TDHelpMemory MakeMemoryItem() { throw new NotImplementedException(); }
        public TDHelpPage MakePage(int P1, int P2, int Width, int Height) { throw new NotImplementedException(); }
        public TDHelpPageItem MakePageItem(int WriteablePageItemWidth, int Height) { throw new NotImplementedException(); }
        public void MakePlayerMemory(TDHelpPlayerItem MultiItem, TDHelpPlayerType Type, Size PlayerSize, byte[] PlayerByteArray, long PlayerDuration) { }
        public void RemoveDirectoryImage() { }
        public void RemoveFieldImage() { }
        public void RemoveFieldImageOriginal() { }
        public void RemoveLanguage(string Letter) { }
        public void RemoveMemory() { }
        public void RemovePageItem() { }
        public void RemovePlayerMemory() { }
        public int Save(bool Writer_Support, bool P2, string SavePath, long Writer_Density) { throw new NotImplementedException(); }
        public void UpdateDisplay(double DisplayFactor) { }
        public void UpdateDocument(bool ChangedDocumentDirectoryImages, bool ChangedDocumentFieldImages, double DocumentFactor) { }
        public void UpdateLanguage(string Letter) { }
    }
}
