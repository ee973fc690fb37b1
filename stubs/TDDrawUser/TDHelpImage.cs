// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>Image field: the stored image (and its original before recompression), drawn at the field size.</summary>
    [Serializable]
    public class TDHelpImage : ITDHelpPageItem
    {
        [NonSerialized] private TDDrawImage MyImage;
        [NonSerialized] internal double MyZoomFactor = 1;
        private Size MyFieldSize;

        public TDHelpImage(Size FieldSize)
        {
            MyFieldSize = FieldSize;
            Width = ItemWidth = FieldSize.Width;
            Height = ItemHeight = FieldSize.Height;
            UseSizeable = true;
            Quality = 60;
        }

        public int Height { get; set; }
        /// <summary>The image made for the current zoom (null while it is being made or downloaded).</summary>
        public TDDrawImage Image { get { return MyImage; } set { MyImage = value; } }
        public TDHelpImageMemory ImageMemory { get; internal set; }
        public TDDrawMode ImageMode { get; set; }
        public Dictionary<string, TDHelpImage> ItemDictionary { get; private set; }
        public int ItemHeight { get; private set; }
        public int ItemWidth { get; private set; }
        public TDHelpImageMemory OriginalMemory { get; internal set; }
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
        public TDHelpPageType Type { get { return TDHelpPageType.Image; } }

        public void Remove() { MyImage = null; }

        public void RemoveLanguage(string Letter) { ItemDictionary = TDHelpPageItem.RemoveKey(ItemDictionary, Letter); }

        internal void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary)
        {
            if (!UseLanguage) return;
            if (ItemDictionary == null) ItemDictionary = new Dictionary<string, TDHelpImage>();
            ItemDictionary[Letter] = Copy();
            foreach (string Key in LanguageDictionary.Keys)
                if (!ItemDictionary.ContainsKey(Key)) ItemDictionary[Key] = Copy();
        }

        internal TDHelpImage Copy()
        {
            TDHelpImage Item = (TDHelpImage)MemberwiseClone();
            Item.MyImage = null;
            return Item;
        }

        /// <summary>Multiplies the field sizes by Factor.</summary>
        internal void UpdateFactor(double Factor)
        {
            MyFieldSize = TDHelpMain.Zoom(MyFieldSize, Factor);
            Width = TDHelpMain.Zoom(Width, Factor);
            Height = TDHelpMain.Zoom(Height, Factor);
        }

        internal void UpdateSize(int Width, int Height, double ZoomFactor)
        {
            MyZoomFactor = ZoomFactor;
            Size Natural = ImageMemory == null ? MyFieldSize : ImageMemory.ImageSize;
            Size Result = TDHelpPageItem.FitSize(Natural, UseSizeable, UseExpanded, new Size(this.Width, this.Height), Width, Height);
            ItemWidth = Result.Width;
            ItemHeight = Result.Height;
        }
    }
}
