// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TDDrawUser
{
    /// <summary>Media of a player field with its playing options.</summary>
    [Serializable]
    public class TDHelpPlayerItem : ITDHelpPageItem
    {
        [NonSerialized] private string MyFilePath;
        [NonSerialized] private bool MyError;
        private Size MyFieldSize;

        public TDHelpPlayerItem(Size FieldSize)
        {
            MyFieldSize = FieldSize;
            Width = ItemWidth = FieldSize.Width;
            Height = ItemHeight = FieldSize.Height;
            UseSizeable = true;
            Color = 0xFF000000u;
        }

        public uint Color { get; set; }
        public bool Error { get { return MyError; } set { MyError = value; } }
        /// <summary>Local copy of downloaded media (reader mode).</summary>
        public string FilePath { get { return MyFilePath; } set { MyFilePath = value; } }
        public int Height { get; set; }
        public Dictionary<string, TDHelpPlayerItem> ItemDictionary { get; private set; }
        public int ItemHeight { get; private set; }
        public int ItemWidth { get; private set; }
        public TDHelpPlayerMemory PlayerMemory { get; internal set; }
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
        public TDHelpPageType Type { get { return TDHelpPageType.Player; } }

        public void Remove() { MyFilePath = null; }

        public void RemoveLanguage(string Letter) { ItemDictionary = TDHelpPageItem.RemoveKey(ItemDictionary, Letter); }

        internal void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary)
        {
            if (!UseLanguage) return;
            if (ItemDictionary == null) ItemDictionary = new Dictionary<string, TDHelpPlayerItem>();
            ItemDictionary[Letter] = (TDHelpPlayerItem)MemberwiseClone();
            foreach (string Key in LanguageDictionary.Keys)
                if (!ItemDictionary.ContainsKey(Key)) ItemDictionary[Key] = (TDHelpPlayerItem)MemberwiseClone();
        }

        /// <summary>Multiplies the field sizes by Factor.</summary>
        internal void UpdateFactor(double Factor)
        {
            MyFieldSize = TDHelpMain.Zoom(MyFieldSize, Factor);
            Width = TDHelpMain.Zoom(Width, Factor);
            Height = TDHelpMain.Zoom(Height, Factor);
        }

        internal void UpdateSize(int Width, int Height)
        {
            Size Natural = PlayerMemory == null || PlayerMemory.Size.Width <= 0 ? MyFieldSize : PlayerMemory.Size;
            Size Result = TDHelpPageItem.FitSize(Natural, UseSizeable, UseExpanded, new Size(this.Width, this.Height), Width, Height);
            ItemWidth = Result.Width;
            ItemHeight = Result.Height;
        }
    }
}
