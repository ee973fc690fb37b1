// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms;
using IOSystem;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>
    /// The help document: outline tree with the pages, languages, display and document factors,
    /// the colour and font choices, the preview image and the shared image and media data; saved
    /// and loaded as one file (writer format .tdhw or reader format .tdhr).
    /// </summary>
    [Serializable]
    public class TDHelpMain
    {
        private static readonly byte[] FileKey = { 0x4D, 0x69, 0x76, 0x65, 0x54, 0x69, 0x78, 0x44 };
        private const int FileVersion = 1;

        [NonSerialized] private Dictionary<string, TDHelpImageMemory> MyImagePool = new Dictionary<string, TDHelpImageMemory>();
        [NonSerialized] private Dictionary<string, TDHelpPlayerMemory> MyPlayerPool = new Dictionary<string, TDHelpPlayerMemory>();
        [NonSerialized] private TDDrawImage MyPreviewLoadImage;
        private byte[] MyPreviewByteArray;
        [NonSerialized] private byte[] MyPreviewLoadByteArray;
        private uint MyBorderColor, MyDirectoryBackColor, MyPlayerColor, MyShadowColor, MyTextColor;
        private Font MyTextFont;

        public TDHelpMain()
        {
            DirectoryList = new List<TDHelpDirectoryItem>();
            LanguageDictionary = new Dictionary<string, bool>();
            PagePadding = new Padding(20);
            DirectoryPadding = new Padding(10);
            MyBorderColor = 0xFF808080u;
            MyDirectoryBackColor = 0xFFFFFFFFu;
            MyPlayerColor = 0xFF000000u;
            MyShadowColor = 0x40000000u;
            MyTextColor = 0xFF000000u;
            MyTextFont = new Font(FontFamily.GenericSansSerif, 10f);
            DefaultDirectory = new TDHelpDirectoryItem();
            DefaultDirectory.UseBackground = DefaultDirectory.UseBorder = DefaultDirectory.UseRound = true;
            DefaultDirectory.BackColorBegin = 0xFFFFFFFFu;
            DefaultDirectory.BackColorMiddle = 0xFFF4F4F4u;
            DefaultDirectory.BackColorEnd = 0xFFE4E4E4u;
            DefaultDirectory.BorderColor = 0xFFA0A0A0u;
            DefaultDirectory.ShadowColor = 0x40000000u;
            DefaultDirectory.TextColor = 0xFF000000u;
            DefaultDirectory.BorderPadding = new Padding(2);
            DefaultDirectory.TextPadding = new Padding(6, 3, 6, 3);
            DefaultDirectory.RoundSize = new Size(6, 6);
            DefaultDirectory.ShadowLocation = new Point(2, 2);
            DefaultDirectory.UpdateText(string.Empty, MyTextFont);
            DefaultPageItem = new TDHelpPageItem();
            DefaultPageItem.BorderPadding = new Padding(5);
            DefaultPageItem.BackColor = 0xFFFFFFFFu;
            DefaultPageItem.BorderColor = 0xFF808080u;
            DefaultPageItem.ShadowColor = DefaultPageItem.ImageShadowColor = 0x40000000u;
            DefaultPageItem.ShadowLocation = new Point(3, 3);
            DefaultPageItem.RoundSize = new Size(8, 8);
            UseWriter = true;
            Install(1, 1);
            Bind();
        }

        public uint BackColor { get; set; }
        [field: NonSerialized] public TDColorArgs BorderColorArgs { get; private set; }
        [field: NonSerialized] public TDColorArgs ColorArgsDirectoryBackground { get; private set; }
        /// <summary>Style new outline entries take.</summary>
        public TDHelpDirectoryItem DefaultDirectory { get; private set; }
        /// <summary>Style new fields take.</summary>
        public TDHelpPageItem DefaultPageItem { get; private set; }
        /// <summary>The outline entry whose page is shown.</summary>
        public TDHelpDirectoryItem Directory { get; set; }
        /// <summary>The outline entries with an expand-image strip.</summary>
        public List<TDHelpDirectoryItem> DirectoryImageList { get { return GetDirectories().Where(d => d.ExpandedItem != null).ToList(); } }
        public List<TDHelpDirectoryItem> DirectoryList { get; private set; }
        public Padding DirectoryPadding { get; set; }
        public double DisplayFactor { get; private set; }
        public double DisplayFactorReadOnly { get; set; }
        public double DisplayFactorWriteable { get; set; }
        public double DocumentFactor { get; private set; }
        [field: NonSerialized] public int Error { get; private set; }
        [field: NonSerialized] public long FileSize { get; private set; }
        /// <summary>Symbol of the company or document (PNG).</summary>
        public byte[] IconByteArray { get; set; }
        public string InfoEMail { get; set; }
        public string InfoInternet { get; set; }
        public string InfoProducer { get; set; }
        public string LanguageDefaultLetter { get; set; }
        /// <summary>The document's languages (two-letter codes).</summary>
        public Dictionary<string, bool> LanguageDictionary { get; private set; }
        public string LanguageLetter { get; set; }
        [field: NonSerialized] public TDDrawLetterLibrary Library { get; private set; }
        [field: NonSerialized] public bool MustSave { get; set; }
        /// <summary>The fields with a background image.</summary>
        public List<TDHelpPageItem> PageImageList { get { return GetPageItems().Where(p => p.ImageMemory != null).ToList(); } }
        /// <summary>The fields by their ID.</summary>
        [field: NonSerialized] public Dictionary<string, TDHelpPageItem> PageItemDictionary { get; private set; }
        public Padding PagePadding { get; set; }
        [field: NonSerialized] public TDColorArgs PlayerColorArgs { get; private set; }
        /// <summary>The preview as stored in a reader file (JPEG unless set otherwise).</summary>
        public byte[] PreviewByteArray { get { if (MyPreviewByteArray == null && MyPreviewLoadImage != null) MyPreviewByteArray = MyPreviewLoadImage.ToArrayJPGImage(80); return MyPreviewByteArray; } set { MyPreviewByteArray = value; } }
        /// <summary>End of the preview in the file: the smallest first part of a split file.</summary>
        [field: NonSerialized] public long PreviewFilePosition { get; private set; }
        /// <summary>The preview as stored in a writer file (PNG).</summary>
        public byte[] PreviewLoadByteArray { get { if (MyPreviewLoadByteArray == null && MyPreviewLoadImage != null) MyPreviewLoadByteArray = MyPreviewLoadImage.ToArrayImage(ImageFormat.Png); return MyPreviewLoadByteArray; } }
        public TDDrawImage PreviewLoadImage { get { return MyPreviewLoadImage; } set { MyPreviewLoadImage = value; MyPreviewByteArray = MyPreviewLoadByteArray = null; } }
        public TDDrawMode PreviewMode { get; set; }
        [field: NonSerialized] public TDColorArgs ShadowColorArgs { get; private set; }
        [field: NonSerialized] public TDColorArgs TextColorArgs { get; private set; }
        [field: NonSerialized] public TDFontArgs TextFontArgs { get; private set; }
        /// <summary>The document can be edited (new, or loaded from a writer file).</summary>
        [field: NonSerialized] public bool UseWriter { get; private set; }
        public uint WindowColor { get; set; }
        /// <summary>Display factor over document factor: document units to pixels.</summary>
        public double ZoomFactor { get; private set; }

        public TDHelpDirectoryItem GetDirectory(ITDHelpPageItem Content) { return GetDirectories().FirstOrDefault(d => d.Page != null && d.Page.GetPageItem(Content) != null); }
        public TDHelpDirectoryItem GetDirectory(TDHelpPageItem PageItem) { return GetDirectories().FirstOrDefault(d => d.Page != null && d.Page.GetPageItem(PageItem) != null); }
        public TDHelpDirectoryItem GetDirectory(string ID) { return ID == null ? null : GetDirectories().FirstOrDefault(d => d.Page != null && d.Page.GetPageItem(ID) != null); }

        public void Install(double DisplayFactor, double DocumentFactor)
        {
            this.DisplayFactor = DisplayFactorReadOnly = DisplayFactorWriteable = DisplayFactor;
            this.DocumentFactor = DocumentFactor;
            ZoomFactor = DisplayFactor / DocumentFactor;
        }

        public void UpdateDisplay(double DisplayFactor)
        {
            this.DisplayFactor = DisplayFactor;
            ZoomFactor = DisplayFactor / DocumentFactor;
        }

        /// <summary>
        /// Changes the document factor: every size of the document (line heights, field widths,
        /// paddings, borders, shadows, curves, image positions, text sizes) is multiplied by new
        /// over old factor and rounded, so the view stays as it was; the outline strips and the
        /// images of fields are scaled with it when asked.
        /// </summary>
        public void UpdateDocument(bool ChangedDocumentDirectoryImages, bool ChangedDocumentFieldImages, double DocumentFactor)
        {
            double Factor = DocumentFactor / this.DocumentFactor;
            Dictionary<TDHelpImageMemory, TDHelpImageMemory> Scaled = new Dictionary<TDHelpImageMemory, TDHelpImageMemory>();
            HashSet<object> Done = new HashSet<object>();
            PagePadding = Zoom(PagePadding, Factor);
            DirectoryPadding = Zoom(DirectoryPadding, Factor);
            TextFontArgs.Font = Zoom(TextFontArgs.Font, Factor);
            DefaultDirectory.UpdateFactor(Factor);
            DefaultPageItem.UpdateFactor(Factor);
            foreach (TDHelpDirectoryItem Item in GetDirectories())
            {
                Item.UpdateFactor(Factor);
                if (Item.Page != null) foreach (TDHelpPageLine Line in Item.Page.ItemList) Line.Height = Zoom(Line.Height, Factor);
            }
            foreach (TDHelpPageItem Item in GetPageItems())
            {
                foreach (TDHelpPageItem Variant in Item.GetVariants()) Variant.UpdateFactor(Factor);
                if (Item.Various != null)
                {
                    Item.Various.HoverX = Zoom(Item.Various.HoverX, Factor);
                    Item.Various.HoverY = Zoom(Item.Various.HoverY, Factor);
                }
                foreach (object Content in Item.GetContents())
                {
                    if (!Done.Add(Content)) continue;
                    TDHelpImage Image = Content as TDHelpImage;
                    if (Image != null) Image.UpdateFactor(Factor);
                    if (Image != null && ChangedDocumentFieldImages && Image.ImageMemory != null && Image.ImageMemory.Url == null) Image.ImageMemory = ScaleImage(Scaled, Image.ImageMemory, Factor);
                    if (Content is TDHelpText) ((TDHelpText)Content).UpdateFactor(Factor);
                    if (Content is TDHelpPlayerItem) ((TDHelpPlayerItem)Content).UpdateFactor(Factor);
                }
            }
            if (ChangedDocumentDirectoryImages)
                foreach (TDHelpDirectoryItem Item in DirectoryImageList)
                {
                    Item.ExpandedItem = ScaleImage(Scaled, Item.ExpandedItem, Factor);
                    TDProgressWindow.Position++;
                }
            if (ChangedDocumentFieldImages)
                foreach (TDHelpPageItem Item in PageImageList)
                {
                    foreach (TDHelpPageItem Variant in Item.GetVariants()) if (Variant.ImageMemory != null) Variant.ImageMemory = ScaleImage(Scaled, Variant.ImageMemory, Factor);
                    TDProgressWindow.Position++;
                }
            if (TDProgressWindow.Visible) TDProgressWindow.Close();
            this.DocumentFactor = DocumentFactor;
            ZoomFactor = DisplayFactor / DocumentFactor;
            RemoveMemory();
        }

        /// <summary>Keeps the present content as the one of LanguageLetter everywhere.</summary>
        public void MakeLanguage(string LanguageLetter)
        {
            if (LanguageLetter == null) return;
            foreach (TDHelpDirectoryItem Item in DirectoryList) Item.MakeLanguage(LanguageLetter, LanguageDictionary);
        }

        /// <summary>Shows the content of Letter everywhere.</summary>
        public void UpdateLanguage(string Letter)
        {
            if (Letter == null) return;
            LanguageLetter = Letter;
            foreach (TDHelpDirectoryItem Item in DirectoryList) Item.UpdateLanguage(Letter);
        }

        /// <summary>Drops the language Letter from the document.</summary>
        public void RemoveLanguage(string Letter)
        {
            if (Letter == null) return;
            LanguageDictionary.Remove(Letter);
            foreach (TDHelpDirectoryItem Item in DirectoryList) Item.RemoveLanguage(Letter);
            if (LanguageDefaultLetter == Letter) LanguageDefaultLetter = null;
            RemoveMemory();
        }

        public TDHelpPage MakePage(int LineCount, int ColumnCount, int Width, int Height)
        {
            TDHelpPage Page = new TDHelpPage();
            for (int Line = 0; Line < LineCount; Line++)
            {
                TDHelpPageLine Item = new TDHelpPageLine();
                Item.Height = Height;
                for (int Column = 0; Column < ColumnCount; Column++) Item.ItemList.Add(MakePageItem(Width, Height));
                Page.ItemList.Add(Item);
            }
            return Page;
        }

        /// <summary>New empty field of the default style, Width wide in a line of Height.</summary>
        public TDHelpPageItem MakePageItem(int WriteablePageItemWidth, int Height)
        {
            TDHelpPageItem Source = DefaultPageItem, Item = new TDHelpPageItem();
            Item.BorderPadding = Source.BorderPadding;
            Item.ItemLeft = Source.ItemLeft;
            Item.ItemRight = Source.ItemRight;
            Item.ItemTop = Source.ItemTop;
            Item.ItemBottom = Source.ItemBottom;
            Item.UseRound = Source.UseRound;
            Item.RoundSize = Source.RoundSize;
            Item.UseBorder = Source.UseBorder;
            Item.BorderColor = Source.BorderColor;
            Item.UseBackground = Source.UseBackground;
            Item.BackColor = Source.BackColor;
            Item.UseShadow = Source.UseShadow;
            Item.ShadowColor = Source.ShadowColor;
            Item.ShadowLocation = Source.ShadowLocation;
            Item.AlignmentHorizontal = Source.AlignmentHorizontal;
            Item.AlignmentVertical = Source.AlignmentVertical;
            Item.ImageShadowColor = Source.ImageShadowColor;
            Item.Width = WriteablePageItemWidth;
            Item.Item = new TDHelpEmpty(new Size(WriteablePageItemWidth - Item.BorderPadding.Horizontal, Height - Item.BorderPadding.Vertical));
            Item.UpdateMain(this);
            return Item;
        }

        public void MakeDirectoryImage(TDHelpDirectoryItem Item, TDDrawMode ImageMode, Size Size, byte[] ImageByteArray, int ItemCount)
        {
            Item.ExpandedItem = MakeImageMemory(null, ImageByteArray, ImageMode, Size, ItemCount);
            // A new strip shows the frame of the entry's state, not one from the middle of the old animation.
            Item.ExpandedIndex = Item.Expanded ? ItemCount - 1 : 0;
            Item.UpdateSize();
        }

        /// <summary>An internet image: kept by its address; a reader file leaves the bytes out and downloads it.</summary>
        public void MakeDownloadImage(TDHelpImage Item, string ImageUrl, TDDrawMode ImageMode, Size Size, byte[] ImageByteArray)
        {
            Item.ImageMemory = MakeImageMemory(ImageUrl, ImageByteArray, ImageMode, Size, 1);
            Item.ImageMemory.Url = ImageUrl;
            Item.OriginalMemory = null;
        }

        public void MakeFieldImage(TDHelpImage Item, TDDrawMode ImageMode, Size Size, byte[] ImageByteArray)
        {
            Item.ImageMemory = MakeImageMemory(null, ImageByteArray, ImageMode, Size, 1);
            Item.OriginalMemory = null;
        }

        /// <summary>The image before recompression, kept only in writer files.</summary>
        public void MakeFieldImageOriginal(TDHelpImage Item, TDDrawMode ImageMode, Size Size, byte[] ImageByteArray)
        {
            TDHelpImageMemory Memory = MakeImageMemory(null, ImageByteArray, ImageMode, Size, 1);
            Item.OriginalMemory = Memory == Item.ImageMemory ? null : Memory;
        }

        /// <summary>Background image strip of ItemCount frames for a field.</summary>
        public void MakePageImage(TDHelpPageItem Item, TDDrawMode ImageMode, Size Size, byte[] ImageByteArray, int ItemCount)
        {
            Item.ImageMemory = MakeImageMemory(null, ImageByteArray, ImageMode, Size, ItemCount);
            if (Item.ImageIndex >= Item.ImageMemory.ItemCount) Item.ImageIndex = 0;
        }

        /// <summary>Media of a player; downloaded or streamed media is kept apart, since a reader file leaves its bytes out.</summary>
        public void MakePlayerMemory(TDHelpPlayerItem MultiItem, TDHelpPlayerType Type, Size PlayerSize, byte[] PlayerByteArray, long PlayerDuration)
        {
            string Key = (MultiItem.UseDownload || MultiItem.UseStreaming ? "U" + MultiItem.Url + ":" : "") + Hash(PlayerByteArray) + ":" + Type + ":" + PlayerSize + ":" + PlayerDuration;
            MultiItem.PlayerMemory = SharePlayer(new TDHelpPlayerMemory(Key, Type, PlayerSize, PlayerByteArray, PlayerDuration));
        }

        /// <summary>What the document holds, grouped by shared data.</summary>
        public TDHelpMemory MakeMemoryItem()
        {
            TDHelpMemory Memory = new TDHelpMemory();
            foreach (TDHelpPageItem Item in GetPageItems())
            {
                foreach (TDHelpPageItem Variant in Item.ItemDictionary == null ? new[] { Item } : Item.ItemDictionary.Values.ToArray())
                    if (Variant.ImageMemory != null) TDHelpMemory.Add(Memory.PageImageDictionary, Variant.ImageMemory.Key, Variant);
                foreach (object Content in Item.GetContents(false))
                {
                    TDHelpImage Image = Content as TDHelpImage;
                    TDHelpPlayerItem Player = Content as TDHelpPlayerItem;
                    if (Image != null && Image.ImageMemory != null) TDHelpMemory.Add(Memory.FieldImageDictionary, Image.ImageMemory.Key, Image);
                    if (Image != null && Image.OriginalMemory != null) TDHelpMemory.Add(Memory.FieldImageOriginalDictionary, Image.OriginalMemory.Key, Image);
                    if (Player != null && Player.PlayerMemory != null) TDHelpMemory.Add(Memory.PlayerMemoryDictionary, Player.PlayerMemory.Key, Player);
                }
            }
            return Memory;
        }

        public void RemoveDirectoryImage() { Collect(); }
        public void RemoveFieldImage() { Collect(); }
        public void RemoveFieldImageOriginal() { Collect(); }
        public void RemovePlayerMemory() { Collect(); }

        /// <summary>Drops the background images of fields that no longer use one.</summary>
        public void RemovePageImage()
        {
            foreach (TDHelpPageItem Item in GetPageItems()) if (!Item.UseImage) Item.ImageMemory = null;
            Collect();
        }

        /// <summary>Forgets the IDs of fields no longer in the document.</summary>
        public void RemovePageItem()
        {
            HashSet<TDHelpPageItem> Items = new HashSet<TDHelpPageItem>(GetPageItems());
            foreach (string Key in PageItemDictionary.Keys.ToList()) if (!Items.Contains(PageItemDictionary[Key])) PageItemDictionary.Remove(Key);
        }

        /// <summary>Forgets all shared data and IDs the document no longer uses.</summary>
        public void RemoveMemory()
        {
            RemovePageItem();
            Collect();
        }

        /// <summary>
        /// Writes the document to SavePath (writer format when UseWriter, else reader format
        /// without originals and without the bytes of downloaded or streamed media), in parts of
        /// SplitSize bytes when it is larger. With UseFileSize and no path only FileSize and
        /// PreviewFilePosition are worked out. 0 = done, 9 = the file cannot be made, 1 = writing failed.
        /// </summary>
        public int Save(bool UseWriter, bool UseFileSize, string SavePath, long SplitSize)
        {
            if (LanguageDictionary.Count > 0) MakeLanguage(LanguageLetter);
            byte[] Preview = (UseWriter ? PreviewLoadByteArray : PreviewByteArray) ?? new byte[0];
            byte[] Payload;
            List<Action> Restore = new List<Action>();
            try
            {
                if (!UseWriter) StripReader(Restore);
                using (MemoryStream Stream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(Stream, this);
                    Payload = Stream.ToArray();
                }
            }
            finally
            {
                foreach (Action Action in Restore) Action();
            }
            byte[] Data;
            using (MemoryStream Stream = new MemoryStream())
            using (BinaryWriter Writer = new BinaryWriter(Stream))
            {
                Writer.Write(FileKey);
                Writer.Write(FileVersion);
                Writer.Write(UseWriter);
                Writer.Write(Preview.Length);
                Writer.Write(Preview);
                PreviewFilePosition = Stream.Position;
                Writer.Write(Payload.LongLength);
                Writer.Write(Payload);
                Writer.Flush();
                Data = Stream.ToArray();
            }
            FileSize = Data.LongLength;
            if (UseFileSize && SavePath == null) return 0;
            long Part = SplitSize > 0 ? SplitSize : Data.LongLength;
            for (int Index = 0; Index * Part < Data.LongLength || Index == 0; Index++)
            {
                string Path = Index == 0 ? SavePath : SavePath + "." + Index;
                FileStream File;
                try { File = new FileStream(Path, FileMode.Create, FileAccess.Write); }
                catch (Exception Error) { IOBinaryWriter.SetLastError(Error); return 9; }
                try
                {
                    using (File) File.Write(Data, (int)(Index * Part), (int)Math.Min(Part, Data.LongLength - Index * Part));
                }
                catch (Exception Error) { IOBinaryWriter.SetLastError(Error); return 1; }
            }
            IOBinaryWriter.SetLastError(null);
            return 0;
        }

        /// <summary>
        /// Reads a document. Error afterwards: 0 done, 10 the file cannot be opened, 11 not a
        /// document of this program, 12 the size does not match, 13 not enough memory, 14 unknown
        /// version, 5 a font of the document is missing (unless ChangedProjectFileFonts lets others stand in).
        /// </summary>
        public static TDHelpMain Load(bool P1, bool ChangedProjectFileFonts, string FilePath)
        {
            TDHelpMain Failed = new TDHelpMain();
            byte[] Data;
            try { Data = new FileInfo(FilePath).Length > int.MaxValue ? null : File.ReadAllBytes(FilePath); }
            catch (OutOfMemoryException) { Failed.Error = 13; return Failed; }
            catch (Exception) { Failed.Error = 10; return Failed; }
            if (Data == null) { Failed.Error = 13; return Failed; }
            try
            {
                using (BinaryReader Reader = new BinaryReader(new MemoryStream(Data)))
                {
                    if (Data.Length < FileKey.Length + 9 || !Reader.ReadBytes(FileKey.Length).SequenceEqual(FileKey)) { Failed.Error = 11; return Failed; }
                    if (Reader.ReadInt32() != FileVersion) { Failed.Error = 14; return Failed; }
                    bool Writer = Reader.ReadBoolean();
                    int PreviewLength = Reader.ReadInt32();
                    if (PreviewLength < 0 || PreviewLength + 8 > Data.Length - Reader.BaseStream.Position) { Failed.Error = 12; return Failed; }
                    byte[] Preview = Reader.ReadBytes(PreviewLength);
                    long PayloadLength = Reader.ReadInt64();
                    long Start = Reader.BaseStream.Position;
                    List<byte> Parts = null;
                    for (int Index = 1; Data.LongLength - Start + (Parts == null ? 0 : Parts.Count) < PayloadLength && File.Exists(FilePath + "." + Index); Index++)
                        (Parts ?? (Parts = new List<byte>())).AddRange(File.ReadAllBytes(FilePath + "." + Index));
                    if (Parts != null) { Data = Data.Concat(Parts).ToArray(); }
                    if (Data.LongLength - Start != PayloadLength) { Failed.Error = 12; return Failed; }
                    TDHelpMain Main;
                    try { Main = (TDHelpMain)new BinaryFormatter().Deserialize(new MemoryStream(Data, (int)Start, (int)PayloadLength)); }
                    catch (OutOfMemoryException) { throw; }
                    catch (Exception) { Failed.Error = 11; return Failed; }
                    Main.Bind();
                    Main.UseWriter = Writer;
                    Main.DisplayFactor = Writer ? Main.DisplayFactorWriteable : Main.DisplayFactorReadOnly;
                    Main.ZoomFactor = Main.DisplayFactor / Main.DocumentFactor;
                    if (PreviewLength > 0) Main.MyPreviewLoadImage = TDDrawImage.FromByteArray(Preview);
                    if (!ChangedProjectFileFonts && Main.HasMissingFont()) { Failed.Error = 5; return Failed; }
                    return Main;
                }
            }
            catch (OutOfMemoryException) { Failed.Error = 13; return Failed; }
            catch (Exception) { Failed.Error = 11; return Failed; }
        }

        [OnSerializing]
        private void OnSerializing(StreamingContext Context)
        {
            MyBorderColor = BorderColorArgs.Color;
            MyDirectoryBackColor = ColorArgsDirectoryBackground.Color;
            MyPlayerColor = PlayerColorArgs.Color;
            MyShadowColor = ShadowColorArgs.Color;
            MyTextColor = TextColorArgs.Color;
            MyTextFont = TextFontArgs.Font;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext Context)
        {
            MyImagePool = new Dictionary<string, TDHelpImageMemory>();
            MyPlayerPool = new Dictionary<string, TDHelpPlayerMemory>();
        }

        /// <summary>Makes the parts that are not stored: pickers, letter library, ID list, shared data.</summary>
        private void Bind()
        {
            BorderColorArgs = new TDColorArgs { Color = MyBorderColor };
            ColorArgsDirectoryBackground = new TDColorArgs { Color = MyDirectoryBackColor };
            PlayerColorArgs = new TDColorArgs { Color = MyPlayerColor };
            ShadowColorArgs = new TDColorArgs { Color = MyShadowColor };
            TextColorArgs = new TDColorArgs { Color = MyTextColor };
            TextFontArgs = new TDFontArgs { Font = MyTextFont };
            Library = new TDDrawLetterLibrary();
            PageItemDictionary = new Dictionary<string, TDHelpPageItem>();
            DefaultDirectory.UpdateMain(this);
            foreach (TDHelpDirectoryItem Item in DirectoryList) Item.UpdateMain(this);
        }

        private bool HasMissingFont()
        {
            HashSet<string> Names = new HashSet<string>(new InstalledFontCollection().Families.Select(f => f.Name), StringComparer.OrdinalIgnoreCase);
            List<Font> Fonts = new List<Font> { MyTextFont };
            foreach (TDHelpDirectoryItem Item in GetDirectories()) if (Item.Font != null) Fonts.Add(Item.Font.Font);
            foreach (TDHelpPageItem Item in GetPageItems()) foreach (object Content in Item.GetContents()) if (Content is TDHelpText) Fonts.AddRange(((TDHelpText)Content).MakeFontArray());
            return Fonts.Any(f => f != null && !Names.Contains(f.OriginalFontName ?? f.Name));
        }

        /// <summary>Leaves out of a reader file what only the writer needs (Restore puts it back).</summary>
        private void StripReader(List<Action> Restore)
        {
            foreach (TDHelpPageItem Item in GetPageItems())
                foreach (object Content in Item.GetContents())
                {
                    TDHelpImage Image = Content as TDHelpImage;
                    TDHelpPlayerItem Player = Content as TDHelpPlayerItem;
                    if (Image != null && Image.OriginalMemory != null)
                    {
                        TDHelpImageMemory Original = Image.OriginalMemory;
                        Image.OriginalMemory = null;
                        Restore.Add(() => Image.OriginalMemory = Original);
                    }
                    if (Image != null && Image.UseDownload && Image.ImageMemory != null && Image.ImageMemory.ImageByteArray != null)
                    {
                        TDHelpImageMemory Memory = Image.ImageMemory;
                        byte[] Bytes = Memory.ImageByteArray;
                        Memory.ImageByteArray = null;
                        Restore.Add(() => Memory.ImageByteArray = Bytes);
                    }
                    if (Player != null && (Player.UseDownload || Player.UseStreaming) && Player.PlayerMemory != null && Player.PlayerMemory.ByteArray != null)
                    {
                        TDHelpPlayerMemory Memory = Player.PlayerMemory;
                        byte[] Bytes = Memory.ByteArray;
                        Memory.ByteArray = null;
                        Restore.Add(() => Memory.ByteArray = Bytes);
                    }
                }
        }

        internal IEnumerable<TDHelpDirectoryItem> GetDirectories()
        {
            Stack<TDHelpDirectoryItem> Stack = new Stack<TDHelpDirectoryItem>(Enumerable.Reverse(DirectoryList));
            while (Stack.Count > 0)
            {
                TDHelpDirectoryItem Item = Stack.Pop();
                yield return Item;
                for (int i = Item.ItemList.Count - 1; i >= 0; i--) Stack.Push(Item.ItemList[i]);
            }
        }

        internal IEnumerable<TDHelpPageItem> GetPageItems()
        {
            foreach (TDHelpDirectoryItem Directory in GetDirectories())
                if (Directory.Page != null)
                    foreach (TDHelpPageLine Line in Directory.Page.ItemList)
                        foreach (TDHelpPageItem Item in Line.ItemList) yield return Item;
        }

        /// <summary>Binds a field's content to the document: shared image and media data, text letters.</summary>
        internal void UpdateContent(object Content)
        {
            TDHelpImage Image = Content as TDHelpImage;
            TDHelpPlayerItem Player = Content as TDHelpPlayerItem;
            if (Image != null && Image.ImageMemory != null) Image.ImageMemory = ShareImage(Image.ImageMemory);
            if (Image != null && Image.OriginalMemory != null) Image.OriginalMemory = ShareImage(Image.OriginalMemory);
            if (Player != null && Player.PlayerMemory != null) Player.PlayerMemory = SharePlayer(Player.PlayerMemory);
            if (Content is TDHelpText) ((TDHelpText)Content).UpdateMain(Library);
        }

        /// <summary>The document's copy of equal image data, or Memory itself when it has none.</summary>
        internal TDHelpImageMemory ShareImage(TDHelpImageMemory Memory)
        {
            TDHelpImageMemory Shared;
            if (MyImagePool.TryGetValue(Memory.Key, out Shared) && SameBytes(Shared.ImageByteArray, Memory.ImageByteArray)) return Shared;
            MyImagePool[Memory.Key] = Memory;
            return Memory;
        }

        private TDHelpPlayerMemory SharePlayer(TDHelpPlayerMemory Memory)
        {
            TDHelpPlayerMemory Shared;
            if (MyPlayerPool.TryGetValue(Memory.Key, out Shared) && SameBytes(Shared.ByteArray, Memory.ByteArray)) return Shared;
            MyPlayerPool[Memory.Key] = Memory;
            return Memory;
        }

        private TDHelpImageMemory MakeImageMemory(string Url, byte[] ImageByteArray, TDDrawMode ImageMode, Size Size, int ItemCount)
        {
            string Key = (Url == null ? "" : "U" + Url + ":") + Hash(ImageByteArray) + ":" + ImageMode + ":" + Size + ":" + ItemCount;
            return ShareImage(new TDHelpImageMemory(Key, ImageByteArray, ImageMode, Size, ItemCount));
        }

        private TDHelpImageMemory ScaleImage(Dictionary<TDHelpImageMemory, TDHelpImageMemory> Scaled, TDHelpImageMemory Memory, double Factor)
        {
            TDHelpImageMemory Result;
            if (Scaled.TryGetValue(Memory, out Result)) return Result;
            Size Size = new Size(Math.Max(1, (int)Math.Round(Memory.ImageSize.Width * Factor)), Math.Max(1, (int)Math.Round(Memory.ImageSize.Height * Factor)));
            byte[] Bytes = ScaleBytes(Memory.ImageByteArray, Size);
            Result = Bytes == null ? Memory : MakeImageMemory(null, Bytes, Memory.ImageMode, Size, Memory.ItemCount);
            Scaled[Memory] = Result;
            return Result;
        }

        /// <summary>Rebuilds the shared data lists from what the document uses.</summary>
        private void Collect()
        {
            MyImagePool.Clear();
            MyPlayerPool.Clear();
            foreach (TDHelpDirectoryItem Item in GetDirectories()) if (Item.ExpandedItem != null) ShareImage(Item.ExpandedItem);
            foreach (TDHelpPageItem Item in GetPageItems()) Item.UpdateMain(this);
        }

        /// <summary>A size multiplied by Factor, rounded to a whole number.</summary>
        internal static int Zoom(int Value, double Factor) { return (int)Math.Round(Value * Factor); }
        internal static Padding Zoom(Padding Value, double Factor) { return new Padding(Zoom(Value.Left, Factor), Zoom(Value.Top, Factor), Zoom(Value.Right, Factor), Zoom(Value.Bottom, Factor)); }
        internal static Point Zoom(Point Value, double Factor) { return new Point(Zoom(Value.X, Factor), Zoom(Value.Y, Factor)); }
        internal static Size Zoom(Size Value, double Factor) { return new Size(Zoom(Value.Width, Factor), Zoom(Value.Height, Factor)); }
        internal static Font Zoom(Font Value, double Factor) { return new Font(Value.FontFamily, Math.Max(1, (float)Math.Round(Value.Size * Factor)), Value.Style, Value.Unit); }

        private static bool SameBytes(byte[] A, byte[] B) { return A == B || (A != null && B != null && A.SequenceEqual(B)); }

        private static string Hash(byte[] Bytes)
        {
            if (Bytes == null) return "-";
            using (MD5 Md5 = MD5.Create()) return BitConverter.ToString(Md5.ComputeHash(Bytes)).Replace("-", "") + Bytes.Length;
        }

        /// <summary>Decodes an image, draws it at Size and encodes it again (JPEG stays JPEG, else PNG).</summary>
        internal static byte[] ScaleBytes(byte[] Bytes, Size Size)
        {
            if (Bytes == null) return null;
            try
            {
                using (Bitmap Scaled = ScaleBitmap(Bytes, Size))
                using (MemoryStream Stream = new MemoryStream())
                {
                    bool Jpeg = Bytes.Length > 2 && Bytes[0] == 0xFF && Bytes[1] == 0xD8;
                    Scaled.Save(Stream, Jpeg ? ImageFormat.Jpeg : ImageFormat.Png);
                    return Stream.ToArray();
                }
            }
            catch (Exception) { return null; }
        }

        /// <summary>Decodes an image and draws it smoothly at Size (32-bit ARGB).</summary>
        internal static Bitmap ScaleBitmap(byte[] Bytes, Size Size)
        {
            using (MemoryStream Stream = new MemoryStream(Bytes, false))
            using (Image Source = Image.FromStream(Stream))
            {
                Bitmap Result = new Bitmap(Math.Max(1, Size.Width), Math.Max(1, Size.Height), PixelFormat.Format32bppArgb);
                using (Graphics Graphics = Graphics.FromImage(Result))
                {
                    Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    Graphics.CompositingMode = CompositingMode.SourceCopy;
                    using (ImageAttributes Attributes = new ImageAttributes())
                    {
                        Attributes.SetWrapMode(WrapMode.TileFlipXY);
                        Graphics.DrawImage(Source, new Rectangle(0, 0, Result.Width, Result.Height), 0, 0, Source.Width, Source.Height, GraphicsUnit.Pixel, Attributes);
                    }
                }
                return Result;
            }
        }
    }
}
