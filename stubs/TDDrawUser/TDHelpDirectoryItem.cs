// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TDDraw;

namespace TDDrawUser
{
    /// <summary>
    /// Entry of the outline: text in a box (border, round corners, shadow, background), an
    /// expand-animation image strip, its page and its child entries; the text per language.
    /// </summary>
    [Serializable]
    public class TDHelpDirectoryItem
    {
        private const int FlagRound = 1, FlagShadow = 2, FlagBorder = 4, FlagBackground = 8, FlagBackgroundStyle = 16;
        [NonSerialized] private TDDrawLetterFont MyFont;
        [NonSerialized] private TDDrawLetterLibrary MyLibrary;
        private Font MyFontValue;

        public Padding BorderPadding;
        public Point ExpandedLocation;
        public Size RoundSize;
        public Point ShadowLocation;
        public Padding TextPadding;

        public TDHelpDirectoryItem()
        {
            ItemList = new List<TDHelpDirectoryItem>();
            TextString = string.Empty;
        }

        public uint BackColorBegin { get; set; }
        public uint BackColorEnd { get; set; }
        public uint BackColorMiddle { get; set; }
        public uint BorderColor { get; set; }
        /// <summary>The entry has child entries to show or hide.</summary>
        public bool Expandable { get { return ItemList.Count > 0; } }
        public bool Expanded { get; set; }
        /// <summary>Frame of ExpandedItem shown.</summary>
        public int ExpandedIndex { get; set; }
        /// <summary>Image strip of the expand animation.</summary>
        public TDHelpImageMemory ExpandedItem { get; internal set; }
        /// <summary>The on/off switches (round, shadow, border, background, background style) together.</summary>
        public int Flags { get; set; }
        public TDDrawLetterFont Font { get { return MyFont; } }
        public Dictionary<string, TDHelpDirectoryItem> ItemDictionary { get; private set; }
        public List<TDHelpDirectoryItem> ItemList { get; private set; }
        public TDDrawLetterLibrary Library { get { return MyLibrary; } }
        public TDHelpPage Page { get; set; }
        public uint ShadowColor { get; set; }
        public uint TextColor { get; set; }
        public string TextString { get; private set; }
        public bool UseBackground { get { return Get(FlagBackground); } set { Set(FlagBackground, value); } }
        public bool UseBackgroundStyle { get { return Get(FlagBackgroundStyle); } set { Set(FlagBackgroundStyle, value); } }
        public bool UseBorder { get { return Get(FlagBorder); } set { Set(FlagBorder, value); } }
        public bool UseLanguage { get; set; }
        public bool UseRound { get { return Get(FlagRound); } set { Set(FlagRound, value); } }
        public bool UseShadow { get { return Get(FlagShadow); } set { Set(FlagShadow, value); } }

        private bool Get(int Flag) { return (Flags & Flag) != 0; }
        private void Set(int Flag, bool Value) { Flags = Value ? Flags | Flag : Flags & ~Flag; }

        /// <summary>Turns translations on: every language starts with the present text.</summary>
        public void MakeLanguage(Dictionary<string, bool> LanguageDictionary)
        {
            if (!UseLanguage) return;
            ItemDictionary = new Dictionary<string, TDHelpDirectoryItem>();
            foreach (string Key in LanguageDictionary.Keys) ItemDictionary[Key] = Copy();
        }

        /// <summary>Keeps the present text as the one of Letter, here and in the children and pages.</summary>
        public void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary)
        {
            if (UseLanguage && Letter != null)
            {
                if (ItemDictionary == null) ItemDictionary = new Dictionary<string, TDHelpDirectoryItem>();
                ItemDictionary[Letter] = Copy();
                foreach (string Key in LanguageDictionary.Keys)
                    if (!ItemDictionary.ContainsKey(Key)) ItemDictionary[Key] = Copy();
            }
            if (Page != null) Page.MakeLanguage(Letter, LanguageDictionary);
            foreach (TDHelpDirectoryItem Item in ItemList) Item.MakeLanguage(Letter, LanguageDictionary);
        }

        /// <summary>Turns translations of this entry off.</summary>
        public void RemoveLanguage() { ItemDictionary = null; }

        /// <summary>Drops the language Key (all languages when null) here and in the children and pages.</summary>
        public void RemoveLanguage(string Key)
        {
            ItemDictionary = TDHelpPageItem.RemoveKey(ItemDictionary, Key);
            if (Page != null) Page.RemoveLanguage(Key);
            foreach (TDHelpDirectoryItem Item in ItemList) Item.RemoveLanguage(Key);
        }

        /// <summary>Shows the text of LanguageLetter, here and in the children and pages.</summary>
        public void UpdateLanguage(string LanguageLetter)
        {
            TDHelpDirectoryItem Item;
            if (LanguageLetter != null && ItemDictionary != null && ItemDictionary.TryGetValue(LanguageLetter, out Item))
            {
                TextColor = Item.TextColor;
                UpdateText(Item.TextString, Item.MyFontValue);
            }
            if (Page != null) Page.UpdateLanguage(LanguageLetter);
            foreach (TDHelpDirectoryItem Child in ItemList) Child.UpdateLanguage(LanguageLetter);
        }

        /// <summary>Binds the entry, its children and pages to the document (after a paste or a load).</summary>
        public void UpdateMain(TDHelpMain MainItem)
        {
            if (MyLibrary != MainItem.Library)
            {
                MyLibrary = MainItem.Library;
                MyFont = MyFontValue == null ? null : MyLibrary.MakeFont(MyFontValue);
            }
            if (ExpandedItem != null) ExpandedItem = MainItem.ShareImage(ExpandedItem);
            if (Page != null) Page.UpdateMain(MainItem);
            foreach (TDHelpDirectoryItem Item in ItemList) Item.UpdateMain(MainItem);
        }

        /// <summary>Multiplies the entry's sizes and text size (and those of its languages) by Factor.</summary>
        internal void UpdateFactor(double Factor)
        {
            BorderPadding = TDHelpMain.Zoom(BorderPadding, Factor);
            TextPadding = TDHelpMain.Zoom(TextPadding, Factor);
            RoundSize = TDHelpMain.Zoom(RoundSize, Factor);
            ShadowLocation = TDHelpMain.Zoom(ShadowLocation, Factor);
            ExpandedLocation = TDHelpMain.Zoom(ExpandedLocation, Factor);
            if (MyFontValue != null) UpdateText(TextString, TDHelpMain.Zoom(MyFontValue, Factor));
            if (ItemDictionary != null) foreach (TDHelpDirectoryItem Item in ItemDictionary.Values) Item.UpdateFactor(Factor);
        }

        /// <summary>Keeps the frame index inside the strip after the text or padding changed.</summary>
        public void UpdateSize()
        {
            int Count = ExpandedItem == null ? 1 : ExpandedItem.ItemCount;
            if (ExpandedIndex >= Count) ExpandedIndex = Count - 1;
            if (ExpandedIndex < 0) ExpandedIndex = 0;
        }

        public void UpdateText(string TextString, Font Font)
        {
            this.TextString = TextString ?? string.Empty;
            if (Font == null) return;
            if (MyFont != null && MyFont.Font.Equals(Font)) return;
            if (MyFont != null) MyFont.Reference--;
            MyFontValue = (Font)Font.Clone();
            if (MyLibrary != null) MyFont = MyLibrary.MakeFont(Font);
        }

        private TDHelpDirectoryItem Copy()
        {
            TDHelpDirectoryItem Item = (TDHelpDirectoryItem)MemberwiseClone();
            Item.ItemDictionary = null;
            Item.ItemList = new List<TDHelpDirectoryItem>();
            Item.Page = null;
            return Item;
        }
    }
}
