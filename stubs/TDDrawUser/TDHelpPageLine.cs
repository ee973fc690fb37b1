// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;

namespace TDDrawUser
{
    /// <summary>Line of a page: its fields side by side and its height (document units).</summary>
    [Serializable]
    public class TDHelpPageLine
    {
        public TDHelpPageLine() { ItemList = new List<TDHelpPageItem>(); }

        public int Height { get; set; }
        public List<TDHelpPageItem> ItemList { get; private set; }

        /// <summary>Adds the images of the line's fields (image fields and players' still images).</summary>
        public void AddImageItem(List<TDHelpImage> ImageList)
        {
            foreach (TDHelpPageItem Item in ItemList)
            {
                TDHelpImage Image = Item.GetImageItem();
                if (Image != null) ImageList.Add(Image);
            }
        }

        public void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary) { foreach (TDHelpPageItem Item in ItemList) Item.MakeLanguage(Letter, LanguageDictionary); }
        public void RemoveLanguage(string Key) { foreach (TDHelpPageItem Item in ItemList) Item.RemoveLanguage(Key); }
        public void UpdateLanguage(string L) { foreach (TDHelpPageItem Item in ItemList) Item.UpdateLanguage(L); }
        public void UpdateMain(TDHelpMain MainItem) { foreach (TDHelpPageItem Item in ItemList) Item.UpdateMain(MainItem); }

        /// <summary>Fits every field's content and grows fields and the line to what their contents need.</summary>
        public void UpdateSize(double WriteableZoomFactor)
        {
            for (int Pass = 0; Pass < 2; Pass++)
            {
                int Need = Height;
                foreach (TDHelpPageItem Item in ItemList)
                {
                    Item.UpdateHeight(Height, WriteableZoomFactor);
                    Need = Math.Max(Need, Item.NeedHeight);
                }
                if (Need == Height) break;
                Height = Need;
            }
        }
    }
}
