// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TDDrawUser
{
    /// <summary>
    /// Field of a page line: a box (padding, border, round corners, shadow, background, optional
    /// background image strip) holding the content Item. Sizes are in document units. With
    /// translations, ItemDictionary holds the field of each language.
    /// </summary>
    [Serializable]
    public class TDHelpPageItem
    {
        [NonSerialized] private TDHelpMain MyMain;
        [NonSerialized] private int MyImageIndex;
        [NonSerialized] private long MyImageTime;

        public Padding BorderPadding;

        public TDHelpPagePosition AlignmentHorizontal { get; set; }
        public TDHelpPagePosition AlignmentVertical { get; set; }
        public uint BackColor { get; set; }
        public uint BorderColor { get; set; }
        /// <summary>Name other fields jump to (null when the field has none).</summary>
        public string ID { get; set; }
        /// <summary>Milliseconds each frame of the background strip is shown.</summary>
        public long ImageDisplayTime { get; set; }
        public int ImageIndex { get { return MyImageIndex; } set { MyImageIndex = value; } }
        /// <summary>Background image strip.</summary>
        public TDHelpImageMemory ImageMemory { get; internal set; }
        public int ImagePosX { get; set; }
        public int ImagePosY { get; set; }
        public uint ImageShadowColor { get; set; }
        public Point ImageShadowLocation { get; set; }
        /// <summary>Milliseconds the first frame waits before the strip runs again.</summary>
        public long ImageStartTime { get; set; }
        public long ImageTime { get { return MyImageTime; } set { MyImageTime = value; } }
        public ITDHelpPageItem Item { get; set; }
        public int ItemBottom { get; set; }
        public Dictionary<string, TDHelpPageItem> ItemDictionary { get; private set; }
        public int ItemHeight { get { return Item == null ? 0 : Item.ItemHeight; } }
        public int ItemLeft { get; set; }
        public int ItemRight { get; set; }
        public int ItemTop { get; set; }
        public int ItemWidth { get { return Item == null ? 0 : Item.ItemWidth; } }
        public Size RoundSize { get; set; }
        public uint ShadowColor { get; set; }
        public Point ShadowLocation { get; set; }
        /// <summary>A click does something (link, jump, full screen or player).</summary>
        public bool UseAction { get { return UseFullscreen || (Item != null && Item.Type == TDHelpPageType.Player) || (Various != null && (Various.UseLinkPath || Various.ShowField || Various.UseTipText)); } }
        public bool UseBackground { get; set; }
        public bool UseBorder { get; set; }
        public bool UseFullscreen { get { return Item != null && Item.UseFullscreen; } }
        public bool UseImage { get; set; }
        public bool UseImageAnimate { get { return UseImage && ImageMemory != null && ImageMemory.ItemCount > 1 && ImageDisplayTime > 0; } }
        public bool UseImageForeground { get; set; }
        public bool UseImageShadow { get; set; }
        public bool UseRound { get; set; }
        public bool UseShadow { get; set; }
        public bool UseVarious { get; set; }
        public TDHelpPageVarious Various { get; set; }
        public int Width { get; set; }

        /// <summary>The image to make for the current zoom: the image field's or the player's still image.</summary>
        public TDHelpImage GetImageItem()
        {
            if (Item is TDHelpImage) return (TDHelpImage)Item;
            TDHelpPlayer Player = Item as TDHelpPlayer;
            return Player == null ? null : Player.Image;
        }

        /// <summary>The box of the content at ZoomFactor, for a field drawn at DrawX, DrawY in a line of Height (document units).</summary>
        public Rectangle GetItemRectangle(double ZoomFactor, int DrawX, int DrawY, int Height)
        {
            int Left = (int)(BorderPadding.Left * ZoomFactor), Right = (int)(BorderPadding.Right * ZoomFactor);
            int Top = (int)(BorderPadding.Top * ZoomFactor), Bottom = (int)(BorderPadding.Bottom * ZoomFactor);
            int CellWidth = (int)(Width * ZoomFactor), CellHeight = (int)(Height * ZoomFactor);
            int BoxWidth = Math.Max((int)(ItemWidth * ZoomFactor), 1) + (int)(ItemLeft * ZoomFactor) + (int)(ItemRight * ZoomFactor);
            int BoxHeight = Math.Max((int)(ItemHeight * ZoomFactor), 1) + (int)(ItemTop * ZoomFactor) + (int)(ItemBottom * ZoomFactor);
            int X = DrawX + Left, Y = DrawY + Top;
            if (AlignmentHorizontal == TDHelpPagePosition.Center) X = DrawX + Left + (CellWidth - Left - Right - BoxWidth) / 2;
            else if (AlignmentHorizontal == TDHelpPagePosition.Right) X = DrawX + CellWidth - Right - BoxWidth;
            if (AlignmentVertical == TDHelpPagePosition.Center) Y = DrawY + Top + (CellHeight - Top - Bottom - BoxHeight) / 2;
            else if (AlignmentVertical == TDHelpPagePosition.Bottom) Y = DrawY + CellHeight - Bottom - BoxHeight;
            return new Rectangle(X, Y, BoxWidth, BoxHeight);
        }

        /// <summary>Keeps the present field as the one of Letter (when its content is translated) and the tip and link texts.</summary>
        public void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary)
        {
            if (Letter == null) return;
            if (Various != null) Various.MakeLanguage(Letter, LanguageDictionary);
            if (Item == null) return;
            MakeContentLanguage(Item, Letter, LanguageDictionary);
            if (!Item.UseLanguage) return;
            if (ItemDictionary == null) ItemDictionary = new Dictionary<string, TDHelpPageItem>();
            ItemDictionary[Letter] = Copy(ContentOf(Item, Letter));
            foreach (string Key in LanguageDictionary.Keys)
                if (!ItemDictionary.ContainsKey(Key)) ItemDictionary[Key] = Copy(ContentOf(Item, Key));
        }

        /// <summary>Gives the content back (a text its library letters).</summary>
        public void Remove()
        {
            if (Item != null) Item.Remove();
        }

        /// <summary>Drops the language Key, or all languages when Key is null.</summary>
        public void RemoveLanguage(string Key)
        {
            if (Various != null) Various.RemoveLanguage(Key);
            foreach (TDHelpPageItem Variant in GetVariants()) RemoveContentLanguage(Variant.Item, Key);
            ItemDictionary = RemoveKey(ItemDictionary, Key);
        }

        /// <summary>Grows the field's width to its content for a line of Height (document units).</summary>
        public void UpdateHeight(int Height) { UpdateHeight(Height, MyMain == null ? 1 : MyMain.ZoomFactor); }

        /// <summary>Shows the field of LanguageLetter.</summary>
        public void UpdateLanguage(string LanguageLetter)
        {
            if (LanguageLetter == null) return;
            TDHelpPageItem Variant;
            if (ItemDictionary != null && ItemDictionary.TryGetValue(LanguageLetter, out Variant) && Variant != this) Assign(Variant);
            if (Item is TDHelpPlayer) ((TDHelpPlayer)Item).UpdateLanguage(LanguageLetter);
            if (Various != null) Various.UpdateLanguage(LanguageLetter);
        }

        /// <summary>Binds the field to the document (after a paste or a load): field ID, shared images, text letters.</summary>
        public void UpdateMain(TDHelpMain MainItem)
        {
            MyMain = MainItem;
            if (ID != null)
            {
                TDHelpPageItem Other;
                if (MainItem.PageItemDictionary.TryGetValue(ID, out Other) && Other != this) ID = null;
                else MainItem.PageItemDictionary[ID] = this;
            }
            foreach (TDHelpPageItem Variant in GetVariants()) if (Variant.ImageMemory != null) Variant.ImageMemory = MainItem.ShareImage(Variant.ImageMemory);
            foreach (object Content in GetContents()) MainItem.UpdateContent(Content);
        }

        /// <summary>Multiplies the field's width, paddings, border, shadow, curve and image position by Factor.</summary>
        internal void UpdateFactor(double Factor)
        {
            Width = TDHelpMain.Zoom(Width, Factor);
            BorderPadding = TDHelpMain.Zoom(BorderPadding, Factor);
            ItemLeft = TDHelpMain.Zoom(ItemLeft, Factor);
            ItemRight = TDHelpMain.Zoom(ItemRight, Factor);
            ItemTop = TDHelpMain.Zoom(ItemTop, Factor);
            ItemBottom = TDHelpMain.Zoom(ItemBottom, Factor);
            RoundSize = TDHelpMain.Zoom(RoundSize, Factor);
            ShadowLocation = TDHelpMain.Zoom(ShadowLocation, Factor);
            ImagePosX = TDHelpMain.Zoom(ImagePosX, Factor);
            ImagePosY = TDHelpMain.Zoom(ImagePosY, Factor);
            ImageShadowLocation = TDHelpMain.Zoom(ImageShadowLocation, Factor);
        }

        internal void UpdateHeight(int Height, double ZoomFactor)
        {
            int Width = this.Width - BorderPadding.Horizontal - ItemLeft - ItemRight;
            int Rest = Height - BorderPadding.Vertical - ItemTop - ItemBottom;
            if (Item is TDHelpImage) ((TDHelpImage)Item).UpdateSize(Width, Rest, ZoomFactor);
            else if (Item is TDHelpPlayer) ((TDHelpPlayer)Item).UpdateSize(Width, Rest, ZoomFactor);
            else if (Item is TDHelpText) ((TDHelpText)Item).UpdateSize(Width, Rest, ZoomFactor);
            else if (Item is TDHelpEmpty) ((TDHelpEmpty)Item).UpdateSize(Width, Rest);
            int Need = BorderPadding.Horizontal + ItemLeft + ItemRight + ItemWidth;
            if (this.Width < Need) this.Width = Need;
        }

        /// <summary>Height the field needs in its line.</summary>
        internal int NeedHeight { get { return BorderPadding.Vertical + ItemTop + ItemBottom + ItemHeight; } }

        /// <summary>Every content object of the field: the shown one, those kept for the languages, a player's parts.</summary>
        internal List<object> GetContents() { return GetContents(true); }

        /// <summary>The content objects; without Shown only those kept for the languages (when the field is translated).</summary>
        internal List<object> GetContents(bool Shown)
        {
            List<object> List = new List<object>();
            if (ItemDictionary != null) foreach (TDHelpPageItem Variant in ItemDictionary.Values) AddContent(List, Variant.Item, Shown);
            if (Shown || ItemDictionary == null) AddContent(List, Item, Shown);
            return List;
        }

        /// <summary>The field and the fields of the other languages.</summary>
        internal IEnumerable<TDHelpPageItem> GetVariants()
        {
            yield return this;
            if (ItemDictionary != null) foreach (TDHelpPageItem Variant in ItemDictionary.Values) if (Variant != this) yield return Variant;
        }

        private static void AddContent(List<object> List, object Content, bool Shown)
        {
            if (Content == null || List.Contains(Content)) return;
            System.Collections.IEnumerable Kept = null;
            if (Content is TDHelpImage && ((TDHelpImage)Content).ItemDictionary != null) Kept = ((TDHelpImage)Content).ItemDictionary.Values;
            else if (Content is TDHelpPlayerItem && ((TDHelpPlayerItem)Content).ItemDictionary != null) Kept = ((TDHelpPlayerItem)Content).ItemDictionary.Values;
            else if (Content is TDHelpText && ((TDHelpText)Content).ItemDictionary != null) Kept = ((TDHelpText)Content).ItemDictionary.Values;
            if (Shown || Kept == null) List.Add(Content);
            if (Kept != null) foreach (object Item in Kept) if (!List.Contains(Item)) List.Add(Item);
            if (Content is TDHelpPlayer)
            {
                AddContent(List, ((TDHelpPlayer)Content).Image, Shown);
                AddContent(List, ((TDHelpPlayer)Content).Item, Shown);
            }
        }

        private static void MakeContentLanguage(ITDHelpPageItem Item, string Letter, Dictionary<string, bool> LanguageDictionary)
        {
            if (Item is TDHelpImage) ((TDHelpImage)Item).MakeLanguage(Letter, LanguageDictionary);
            else if (Item is TDHelpText) ((TDHelpText)Item).MakeLanguage(Letter, LanguageDictionary);
            else if (Item is TDHelpPlayer) ((TDHelpPlayer)Item).MakeLanguage(Letter, LanguageDictionary);
        }

        private static void RemoveContentLanguage(ITDHelpPageItem Item, string Key)
        {
            if (Item is TDHelpImage) ((TDHelpImage)Item).RemoveLanguage(Key);
            else if (Item is TDHelpText) ((TDHelpText)Item).RemoveLanguage(Key);
            else if (Item is TDHelpPlayer) ((TDHelpPlayer)Item).RemoveLanguage(Key);
        }

        /// <summary>The content of language Key (a player keeps one object and swaps its parts).</summary>
        private static ITDHelpPageItem ContentOf(ITDHelpPageItem Item, string Key)
        {
            TDHelpImage Image;
            TDHelpText Text;
            if (Item is TDHelpImage && ((TDHelpImage)Item).ItemDictionary != null && ((TDHelpImage)Item).ItemDictionary.TryGetValue(Key, out Image)) return Image;
            if (Item is TDHelpText && ((TDHelpText)Item).ItemDictionary != null && ((TDHelpText)Item).ItemDictionary.TryGetValue(Key, out Text)) return Text;
            return Item;
        }

        private TDHelpPageItem Copy(ITDHelpPageItem Content)
        {
            TDHelpPageItem Variant = (TDHelpPageItem)MemberwiseClone();
            Variant.Item = Content;
            return Variant;
        }

        private void Assign(TDHelpPageItem Variant)
        {
            Item = Variant.Item;
            Width = Variant.Width;
            BorderPadding = Variant.BorderPadding;
            AlignmentHorizontal = Variant.AlignmentHorizontal;
            AlignmentVertical = Variant.AlignmentVertical;
            BackColor = Variant.BackColor;
            BorderColor = Variant.BorderColor;
            ShadowColor = Variant.ShadowColor;
            ShadowLocation = Variant.ShadowLocation;
            RoundSize = Variant.RoundSize;
            ItemLeft = Variant.ItemLeft;
            ItemRight = Variant.ItemRight;
            ItemTop = Variant.ItemTop;
            ItemBottom = Variant.ItemBottom;
            UseBackground = Variant.UseBackground;
            UseBorder = Variant.UseBorder;
            UseRound = Variant.UseRound;
            UseShadow = Variant.UseShadow;
            UseImage = Variant.UseImage;
            UseImageForeground = Variant.UseImageForeground;
            UseImageShadow = Variant.UseImageShadow;
            ImageMemory = Variant.ImageMemory;
            ImagePosX = Variant.ImagePosX;
            ImagePosY = Variant.ImagePosY;
            ImageShadowColor = Variant.ImageShadowColor;
            ImageShadowLocation = Variant.ImageShadowLocation;
            ImageStartTime = Variant.ImageStartTime;
            ImageDisplayTime = Variant.ImageDisplayTime;
        }

        internal static Dictionary<string, T> RemoveKey<T>(Dictionary<string, T> Dictionary, string Key)
        {
            if (Dictionary == null || Key == null) return null;
            Dictionary.Remove(Key);
            return Dictionary.Count == 0 ? null : Dictionary;
        }

        /// <summary>Size of content of natural size Natural in a room of Width x Height: fixed (FixedSize), or fitted to the room keeping its shape (larger than natural only when Expanded).</summary>
        internal static Size FitSize(Size Natural, bool Sizeable, bool Expanded, Size FixedSize, int Width, int Height)
        {
            if (!Sizeable) return new Size(Math.Max(FixedSize.Width, 1), Math.Max(FixedSize.Height, 1));
            if (Natural.Width <= 0 || Natural.Height <= 0) return new Size(Math.Max(Width, 1), Math.Max(Height, 1));
            double Scale = Math.Min((double)Width / Natural.Width, (double)Height / Natural.Height);
            if (!Expanded && Scale > 1) Scale = 1;
            return new Size(Math.Max((int)(Natural.Width * Scale), 1), Math.Max((int)(Natural.Height * Scale), 1));
        }
    }
}
