// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TDDrawUser
{
    /// <summary>Page of an outline entry: its lines from top to bottom.</summary>
    [Serializable]
    public class TDHelpPage
    {
        public TDHelpPage() { ItemList = new List<TDHelpPageLine>(); }

        public List<TDHelpPageLine> ItemList { get; private set; }

        /// <summary>The images of all fields (image fields and players' still images).</summary>
        public List<TDHelpImage> GetImageList()
        {
            List<TDHelpImage> List = new List<TDHelpImage>();
            foreach (TDHelpPageLine Line in ItemList) Line.AddImageItem(List);
            return List;
        }

        /// <summary>The fields with a background image.</summary>
        public List<TDHelpPageItem> GetPageImageList()
        {
            List<TDHelpPageItem> List = new List<TDHelpPageItem>();
            foreach (TDHelpPageLine Line in ItemList) foreach (TDHelpPageItem Item in Line.ItemList) if (Item.ImageMemory != null) List.Add(Item);
            return List;
        }

        /// <summary>The field showing Content (in any language, or as a player's part).</summary>
        public TDHelpPageItem GetPageItem(ITDHelpPageItem Content) { return Find(Item => Item.GetContents().Contains(Content)); }

        /// <summary>The field itself or the field whose language variant PageItem is.</summary>
        public TDHelpPageItem GetPageItem(TDHelpPageItem PageItem) { return Find(Item => Item == PageItem || (Item.ItemDictionary != null && Item.ItemDictionary.ContainsValue(PageItem))); }

        public TDHelpPageItem GetPageItem(string ID) { return ID == null ? null : Find(Item => Item.ID == ID); }

        public void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary) { foreach (TDHelpPageLine Line in ItemList) Line.MakeLanguage(Letter, LanguageDictionary); }

        /// <summary>Takes the line out and gives its fields' contents back.</summary>
        public void Remove(TDHelpPageLine SelectLine)
        {
            if (!ItemList.Remove(SelectLine)) return;
            foreach (TDHelpPageItem Item in SelectLine.ItemList) Item.Remove();
        }

        public void RemoveLanguage(string Key) { foreach (TDHelpPageLine Line in ItemList) Line.RemoveLanguage(Key); }
        public void UpdateLanguage(string LanguageLetter) { foreach (TDHelpPageLine Line in ItemList) Line.UpdateLanguage(LanguageLetter); }
        public void UpdateMain(TDHelpMain MainItem) { foreach (TDHelpPageLine Line in ItemList) Line.UpdateMain(MainItem); }

        /// <summary>Lays all lines out and returns the page size at ReadOnlyZoomFactor.</summary>
        public Size UpdateSize(double ReadOnlyZoomFactor)
        {
            int Width = 0, Height = 0;
            foreach (TDHelpPageLine Line in ItemList)
            {
                Line.UpdateSize(ReadOnlyZoomFactor);
                int LineWidth = 0;
                foreach (TDHelpPageItem Item in Line.ItemList) LineWidth += (int)(Item.Width * ReadOnlyZoomFactor);
                Width = Math.Max(Width, LineWidth);
                Height += (int)(Line.Height * ReadOnlyZoomFactor);
            }
            return new Size(Width, Height);
        }

        private TDHelpPageItem Find(Predicate<TDHelpPageItem> Match)
        {
            foreach (TDHelpPageLine Line in ItemList) foreach (TDHelpPageItem Item in Line.ItemList) if (Match(Item)) return Item;
            return null;
        }
    }
}
