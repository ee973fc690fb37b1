// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;

namespace TDDrawUser
{
    /// <summary>Player field: the media (Item) and an optional still image shown before playing.</summary>
    [Serializable]
    public class TDHelpPlayer : ITDHelpPageItem
    {
        public TDHelpImage Image { get; set; }
        public TDHelpPlayerItem Item { get; set; }
        public int ItemHeight { get { return Image != null ? Image.ItemHeight : Item == null ? 0 : Item.ItemHeight; } }
        public int ItemWidth { get { return Image != null ? Image.ItemWidth : Item == null ? 0 : Item.ItemWidth; } }
        public TDHelpPageType Type { get { return TDHelpPageType.Player; } }
        public bool UseFullscreen { get { return Item != null && Item.UseFullscreen; } }
        public bool UseLanguage { get { return Item != null && Item.UseLanguage; } }

        public void Remove()
        {
            if (Image != null) Image.Remove();
            if (Item != null) Item.Remove();
        }

        internal void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary)
        {
            if (Image != null) Image.MakeLanguage(Letter, LanguageDictionary);
            if (Item != null) Item.MakeLanguage(Letter, LanguageDictionary);
        }

        internal void UpdateLanguage(string Letter)
        {
            if (Image != null && Image.ItemDictionary != null && Image.ItemDictionary.ContainsKey(Letter)) Image = Image.ItemDictionary[Letter];
            if (Item != null && Item.ItemDictionary != null && Item.ItemDictionary.ContainsKey(Letter)) Item = Item.ItemDictionary[Letter];
        }

        internal void RemoveLanguage(string Letter)
        {
            if (Image != null) Image.RemoveLanguage(Letter);
            if (Item != null) Item.RemoveLanguage(Letter);
        }

        internal void UpdateSize(int Width, int Height, double ZoomFactor)
        {
            if (Image != null) Image.UpdateSize(Width, Height, ZoomFactor);
            if (Item != null) Item.UpdateSize(Width, Height);
        }
    }
}
