/*
 * Draws a document's outline as a tree of boxed entries and lets the user either edit the tree
 * (writer mode) or move between pages (read-only mode). UpdateList walks the expanded part of the
 * tree through MakeList and builds two parallel lists: the visible entries, and their boxes in
 * content coordinates. OnPaint, GetHoverIndex and MakeFields all index into those lists, so
 * UpdateList has to run after any change to the tree, the zoom or the mode, and before the next
 * paint or hit test. A left press and release on the same target is sent to a mode-specific
 * handler; the writer buttons change Main.DirectoryList, lay the tree out again and raise
 * SelectEvent or PageEvent. A 15 ms timer steps each entry's expanded symbol one frame at a time,
 * and the setting dialog reports its changes back through SettingArgs_UpdateEvent.
 */
using TDDraw;
using TDDrawUser;
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MiveTix
{
    /// <summary>
    /// The outline of the document, left of the page. Writer mode edits the tree with the buttons
    /// of the selected entry; read-only mode opens an entry's page on a click.
    /// </summary>
    public class MiveTixDirectoryControl : TDDrawControl
    {
        /// <summary>
        /// Every raise in this class passes true, after a selection, an insert, a removal or a
        /// setting change in writer mode.
        /// </summary>
        public delegate void SelectHandle(bool Select);
        /// <summary>
        /// Raised when a writer action changes the shown page: the Open button, removing the shown
        /// entry, or opening or removing a page in the setting dialog. The argument is null after a
        /// page removal and may be null for an entry that has no page.
        /// </summary>
        public delegate void PageHandle(TDHelpPage PageItem);
        /// <summary>
        /// Raised only in read-only mode, after a click on an entry, with that entry's Page, which
        /// may be null.
        /// </summary>
        public delegate void OpenHandle(TDHelpPage PageItem);

        public event SelectHandle SelectEvent;
        public event PageHandle PageEvent;
        public event OpenHandle OpenEvent;

        //----
        //指定
        //----
        // The button IDs are also the symbol indices of the strip and the indices of the tip texts.
        private const int Button_Remove = 0;
        private const int Button_Setting = 1;
        private const int Button_Open = 2;
        private const int Button_InsertChild = 3;
        private const int Button_InsertTop = 4;
        private const int Button_InsertBottom = 5;
        /// <summary>
        /// Button_Count sizes MyFieldArray and sets how much right padding is reserved for the
        /// button row.
        /// </summary>
        private const int Button_Count = 6;

        /// <summary>
        /// HOVERNONE is negative and the two entry targets start at Button_Count, so the test
        /// "index &gt;= 0 and &lt; Button_Count" always means the mouse is over a button.
        /// </summary>
        private const int HOVERNONE = -1;
        private const int HOVERITEM = 6;
        private const int HOVEREXPANDED = 7;

        /// <summary>
        /// Frame indices into MyReadOnlyImageItemStrip: the open symbol marks the shown entry, and
        /// the page symbol marks a hovered entry that has a page.
        /// </summary>
        private const int Symbol_ReadOnlyOpen = 0;
        private const int Symbol_ReadOnlyPage = 1;

        /// <summary>
        /// Opaque selection outline colour; the selection fill in DrawItem uses the same RGB with
        /// alpha 0x40.
        /// </summary>
        private const uint SelectColor = 0xFF3399FF;

        //----
        //値
        //----
        private TDHelpMain MyMainItem;
        /// <summary>
        /// Created once and reused for every dialog; Main is set on install and Item just before
        /// the dialog opens.
        /// </summary>
        private MiveTixDirectorySettingArgs MySettingArgs;
        /// <summary>
        /// Indexed by button ID for the tip texts; the same array also holds the title given to new
        /// entries.
        /// </summary>
        private String[] MyLanguage;

        private bool MyReadOnly;
        private int MyWidth;
        private int MyHeight;

        /// <summary>
        /// The document zoom, applied to entry paddings, fonts, indent and expanded strips.
        /// </summary>
        private double MyZoomFactor;
        /// <summary>
        /// The zoom at which the cached fonts and display strips were made; when it differs from
        /// MyZoomFactor, UpdateDisplay drops both caches.
        /// </summary>
        private double MyImageZoomFactor;
        /// <summary>
        /// The factor the read-only symbol strip was last built at; 0 until it has been built once.
        /// </summary>
        private double MyReadOnlyDisplayFactor;
        /// <summary>
        /// Writer padding, fixed at construction from the global zoom and including the reserve for
        /// the button row.
        /// </summary>
        private Padding MyPadding;
        private Padding MyReadOnlyPadding;
        /// <summary>
        /// Horizontal shift per nesting level, from the document zoom.
        /// </summary>
        private int MyIndent;

        // The visible entries in drawing order, with their boxes in content coordinates.
        private List<TDHelpDirectoryItem> MyItemList = new List<TDHelpDirectoryItem>();
        /// <summary>
        /// Holds the same number of elements as MyItemList; index i in both lists refers to the
        /// same entry.
        /// </summary>
        private List<Rectangle> MyRectList = new List<Rectangle>();
        /// <summary>
        /// Maps an entry's unzoomed font to its zoomed copy.
        /// </summary>
        private Dictionary<Font, Font> MyFontDictionary = new Dictionary<Font, Font>();

        private TDHelpDirectoryItem MySelectItem;
        private TDHelpDirectoryItem MyHoverItem;
        /// <summary>
        /// Either HOVERNONE, a button ID, HOVERITEM or HOVEREXPANDED.
        /// </summary>
        private int MyHoverIndex = HOVERNONE;
        /// <summary>
        /// The target under the mouse at the press; a release acts only if it lands on the same
        /// target.
        /// </summary>
        private int MyDownIndex = HOVERNONE;
        private bool MyMouseDown;
        /// <summary>
        /// Indexed by button ID, not by drawing order; null whenever nothing is selected.
        /// </summary>
        private TDField[] MyFieldArray;
        private TDTipItem MyTipItem;

        private TDDrawImage MyImageStrip;
        private Size MyImageItemSize;
        private TDDrawImage MyReadOnlyImageItemStrip;
        private Size MyReadOnlyImageItemSize;
        private Size MyButtonSize;
        private Point MyButtonSymbolLocation;
        private Point MyButtonRoundLocation;
        private Point MyButtonShadowLocation;
        private int MyButtonDistance;
        private int MyBorderSize;
        private TDDrawColor MyButtonDrawColor;
        private TDDrawColor MyButtonDrawColorHover;
        private TDDrawColor MyButtonDrawColorPress;

        private Timer MyTimer;
        /// <summary>
        /// Entries whose expanded symbol is still moving toward its target frame; each entry
        /// appears at most once.
        /// </summary>
        private List<TDHelpDirectoryItem> MyTimerList = new List<TDHelpDirectoryItem>();

        //########
        //公開プロパティ
        //########
        public bool ReadOnly
        {
            get
            {
                return MyReadOnly;
            }
            set
            {
                // The selection is dropped before the switch because its buttons exist only in
                // writer mode, and the field positions would be stale after relayout.
                RemoveSelect(false);
                MyReadOnly = value;
                // Before a document is installed only the flag is stored, since UpdateDisplay
                // reads MyMainItem.
                if (MyMainItem == null) return;
                UpdateDisplay();
                // UpdateDisplay runs first because the layout uses the zoom and padding it sets,
                // and the padding chosen depends on the new mode.
                UpdateList();
            }
        }
        // The outer padding of the read-only layout, given unzoomed like Main.DirectoryPadding.
        public Padding ReadOnlyBorderPadding
        {
            set
            {
                // Scaled with the current MyZoomFactor. UpdateDisplay later overwrites this value
                // from Main.DirectoryPadding, so it lasts only until the next UpdateDisplay.
                MyReadOnlyPadding = TDGlobalSetting.ZoomPadding(MyZoomFactor, value);
            }
        }
        public TDHelpDirectoryItem SelectItem
        {
            get
            {
                return MySelectItem;
            }
        }

        //##########
        //コンストラクタ
        //##########
        public MiveTixDirectoryControl(TDSpliterScroll Scroll)
            : base(Scroll)
        {
            MyLanguage = MiveTixLanguage.HelpWriterDirectoryControlText;
            // ARGB, fully opaque.
            BackColor = 0xFFF8F8F8;

            MySettingArgs = new MiveTixDirectorySettingArgs();
            // Subscribed once here, so changes made in the setting dialog come back to this
            // control while it is open.
            MySettingArgs.UpdateEvent += SettingArgs_UpdateEvent;

            // Strip of button symbols, one 20x20 frame per button ID before zoom.
            MyImageStrip = TDGlobalSetting.ZoomImage(
                Properties.Resources.ImageDirectoryControlSmall,
                Properties.Resources.ImageDirectoryControlMiddle,
                Properties.Resources.ImageDirectoryControlLarge,
                20,20);
            MyImageItemSize = TDGlobalSetting.ZoomSize(20,20);
            MyButtonSize = TDGlobalSetting.ZoomSize(26,26);
            MyButtonSymbolLocation = TDGlobalSetting.ZoomPoint(3,3);
            MyButtonRoundLocation = TDGlobalSetting.ZoomPoint(5,5);
            MyButtonShadowLocation = TDGlobalSetting.ZoomPoint(3,3);
            MyButtonDistance = TDGlobalSetting.ZoomInt32(4);
            MyBorderSize = TDGlobalSetting.ZoomInt32(1);
            // Gradients for the normal, hover and pressed button states, built for the button
            // height.
            MyButtonDrawColor = new TDDrawColor(TDDrawColorStyle.LeftNormal,MyButtonSize.Height,TDDrawColor.GreenLight);
            MyButtonDrawColorHover = new TDDrawColor(TDDrawColorStyle.LeftHover,MyButtonSize.Height,TDDrawColor.GreenLight);
            MyButtonDrawColorPress = new TDDrawColor(TDDrawColorStyle.LeftPress,MyButtonSize.Height,TDDrawColor.GreenLight);
            // The right padding leaves room for the button row beside the widest entry.
            MyPadding = TDGlobalSetting.ZoomPadding(10,10,10,10);
            // The reserve is six buttons with their gaps plus two extra gaps. For example, with a
            // 26-pixel button and a 4-pixel gap it adds 6 × 30 + 8 = 188 to the right padding.
            MyPadding.Right += Button_Count * (MyButtonSize.Width + MyButtonDistance) + MyButtonDistance * 2;

            // 15 ms per frame, as the setting window's animation time assumes.
            MyTimer = new Timer();
            MyTimer.Interval = 15;
            MyTimer.Tick += Timer_Tick;
        }

        //#####
        //インストール
        //#####
        public void InstallNew(TDHelpMain MainItem)
        {
            // The previous document's selection and animations are cleared first; StopTimer leaves
            // the old entries on their final frames.
            RemoveSelect(false);
            StopTimer();
            MyMainItem = MainItem;
            MySettingArgs.Main = MainItem;
            UpdateDisplay();

            // A new document always gets one entry, so the outline is never empty, which the
            // remove rule in MakeFields also keeps.
            if (MainItem.DirectoryList.Count == 0)
            {
                MainItem.DirectoryList.Add(MakeItem());
            }
            // A new document always shows its first entry.
            MainItem.Directory = MainItem.DirectoryList[0];

            UpdateList();
            // The scroll position is reset after UpdateList has set the new scroll range.
            MyScroll.PosX = 0;
            MyScroll.PosY = 0;
        }
        public void InstallMain(TDHelpMain MainItem)
        {
            RemoveSelect(false);
            StopTimer();
            MyMainItem = MainItem;
            MySettingArgs.Main = MainItem;
            // Assigned directly rather than through ReadOnly so that UpdateDisplay, which runs
            // next, builds the read-only symbol strip when it is needed.
            MyReadOnly = !MainItem.UseWriter;
            UpdateDisplay();

            // The page control reads Main.Directory next, so a document saved without one shows
            // its first entry.
            if (MainItem.Directory == null && MainItem.DirectoryList.Count > 0)
            {
                MainItem.Directory = MainItem.DirectoryList[0];
            }

            UpdateList();
            MyScroll.PosX = 0;
            MyScroll.PosY = 0;
        }
        // Pasted entry: placed before the selected one, or first, and selected.
        public bool InsertItem(TDHelpDirectoryItem Item)
        {
            // Returns false and adds nothing when no document is installed.
            if (MyMainItem == null) return false;

            if (MySelectItem == null)
            {
                MyMainItem.DirectoryList.Insert(0,Item);
            }
            else
            {
                List<TDHelpDirectoryItem> List = GetParentList(MySelectItem);
                // The new entry takes the selected entry's index and pushes it down: with the
                // selection at index 2, the new entry goes to 2 and the old one to 3.
                List.Insert(List.IndexOf(MySelectItem),Item);
            }
            MySelectItem = Item;
            UpdateList();
            // The event fires after layout, so handlers already see the new selection and its
            // buttons.
            if (SelectEvent != null) SelectEvent(true);
            return true;
        }
        // Shows the entry as the current one, with all its parents expanded; raises no event.
        public void ShowDirectory(TDHelpDirectoryItem Item)
        {
            RemoveSelect(false);
            var Path = new List<TDHelpDirectoryItem>();
            // If Item is not in the tree, Path stays empty, no parent is expanded, and
            // Main.Directory is still set.
            GetPath(MyMainItem.DirectoryList,Item,Path);
            // Every element except the last, which is Item itself, is expanded and put straight on
            // its final frame without animation.
            for (int i = 0;i < Path.Count - 1;i++)
            {
                Path[i].Expanded = true;
                Path[i].ExpandedIndex = GetLastIndex(Path[i]);
            }
            MyMainItem.Directory = Item;
            UpdateList();

            int Index = MyItemList.IndexOf(Item);
            // After its parents are expanded the entry is visible, so a negative index only
            // happens when Item is not in the tree.
            if (Index < 0) return;
            Rectangle Rect = MyRectList[Index];
            // Centres the entry vertically. For example, a box at Y 500 with height 30 in a
            // 400-pixel view gives 500 - 185 = 315; entries near the top are clamped to 0.
            MyScroll.PosY = Math.Max(0,Rect.Y - (MyHeight - Rect.Height) / 2);
        }
        public void RemoveSelect(bool Paint)
        {
            // Nothing selected means no change and no repaint.
            if (MySelectItem == null) return;
            MySelectItem = null;
            // Clearing the fields hides the buttons and takes them out of hit testing.
            MyFieldArray = null;
            if (Paint) DrawControl();
        }
        public TDDrawImage MakePreviewImage(TDDrawImage Image,int PosX,int PosY)
        {
            int Width = MyWidth;
            int Height = MyHeight;
            // Returns null while the control has no size, for example before its first resize.
            if (Width == 0 || Height == 0) return null;
            if (Image == null)
            {
                // A new image the size of the control is made only when the caller passes none;
                // otherwise the caller's image is drawn into at PosX, PosY.
                Image = new TDDrawImage(Width,Height,false);
            }
            CopyToImage(0,0,Width,Height,Image,PosX,PosY);
            return Image;
        }
        public void Close()
        {
            // Stops the animations where they stand, unlike StopTimer, which moves them to their
            // final frames.
            MyTimer.Enabled = false;
            MyTimerList.Clear();
        }

        //#####
        //表示
        //#####
        private void UpdateDisplay()
        {
            // Needs a document installed; every caller checks MyMainItem or has just set it.
            MyZoomFactor = MyMainItem.ZoomFactor;
            MyIndent = TDGlobalSetting.ZoomInt32(MyZoomFactor,20);
            MyReadOnlyPadding = TDGlobalSetting.ZoomPadding(MyZoomFactor,MyMainItem.DirectoryPadding);
            // The read-only strip is rebuilt only in read-only mode and only when the display
            // factor changed; writer mode never builds it.
            if (MyReadOnly && MyReadOnlyDisplayFactor != MyMainItem.DisplayFactor)
            {
                MyReadOnlyDisplayFactor = MyMainItem.DisplayFactor;
                MyReadOnlyImageItemStrip = TDGlobalSetting.ZoomImage(MyReadOnlyDisplayFactor,
                    Properties.Resources.ImageDirectoryItemSmall,
                    Properties.Resources.ImageDirectoryItemMiddle,
                    Properties.Resources.ImageDirectoryItemLarge,
                    20,20);
                MyReadOnlyImageItemSize = TDGlobalSetting.ZoomSize(MyReadOnlyDisplayFactor,20,20);
            }
            // Fonts and expanded strips are made again at a new zoom.
            if (MyImageZoomFactor != MyZoomFactor)
            {
                MyImageZoomFactor = MyZoomFactor;
                MyFontDictionary.Clear();
                // Clears the display strips of the whole tree, including collapsed children, so
                // GetExpandedSize rebuilds each one lazily at the new zoom.
                RemoveDisplayImages(MyMainItem.DirectoryList);
            }
        }
        public void UpdateDisplayFactor()
        {
            int PosX = MyScroll.PosX;
            int PosY = MyScroll.PosY;
            // The old zoom is kept so the scroll position can be scaled to keep the same content
            // in view: PosY 200 at zoom 1.0 becomes 300 at zoom 1.5.
            double Factor = MyZoomFactor;

            UpdateDisplay();
            UpdateList();

            // Guards the division when no zoom has been set yet.
            if (Factor <= 0) return;
            MyScroll.PosX = (int)(PosX * MyZoomFactor / Factor);
            MyScroll.PosY = (int)(PosY * MyZoomFactor / Factor);
        }
        // Lays out the entries of expanded parents and sets the scroll range.
        public void UpdateList()
        {
            MyItemList.Clear();
            MyRectList.Clear();
            // With no document the list is empty and the scroll range is zero.
            if (MyMainItem == null)
            {
                MyScroll.MaxX = 0;
                MyScroll.MaxY = 0;
                OnResize();
                return;
            }
            Padding Padding = MyReadOnly ? MyReadOnlyPadding : MyPadding;
            int Right = 0;
            // MakeList returns the bottom of the last entry and widens Right by reference to the
            // rightmost border edge.
            int Bottom = MakeList(MyMainItem.DirectoryList,Padding.Left,Padding.Top,ref Right);
            MyScroll.MaxX = Right + Padding.Right;
            MyScroll.MaxY = Bottom + Padding.Bottom;

            if (MySelectItem != null)
            {
                // The selection survives only while it is visible; collapsing its parent drops it.
                // The fields are rebuilt because the box positions may have moved.
                if (MyItemList.Contains(MySelectItem)) MakeFields();
                else RemoveSelect(false);
            }
            // Refreshes the cached view size used for centring and preview images.
            OnResize();
        }
        private int MakeList(List<TDHelpDirectoryItem> List,int PosX,int PosY,ref int Right)
        {
            foreach (TDHelpDirectoryItem Item in List)
            {
                // The box is the horizontal text padding plus the symbol width plus the text
                // width, and is as tall as the vertical text padding plus the larger of font and
                // symbol height. For example, padding 4 on each side, a 16-pixel symbol and 60
                // pixels of text at font height 15 give 84 x 24. BorderPadding lies outside the
                // box.
                Padding Border = TDGlobalSetting.ZoomPadding(MyZoomFactor,Item.BorderPadding);
                Padding Text = TDGlobalSetting.ZoomPadding(MyZoomFactor,Item.TextPadding);
                Font Font = GetFont(Item);
                Size ImageSize = GetExpandedSize(Item);
                int TextWidth = GetTextWidth(Font,Item.TextString);
                var Rect = new Rectangle(PosX + Border.Left,PosY + Border.Top,
                    Text.Horizontal + ImageSize.Width + TextWidth,
                    Text.Vertical + Math.Max(Font.Height,ImageSize.Height));
                MyItemList.Add(Item);
                MyRectList.Add(Rect);
                if (Right < Rect.Right + Border.Right) Right = Rect.Right + Border.Right;
                // The next entry starts below this box's bottom border margin.
                PosY = Rect.Bottom + Border.Bottom;
                if (Item.Expanded)
                {
                    // Children are indented one level from this level's X and continue at the same
                    // Y; collapsed children are skipped, so they are neither drawn nor
                    // hit-testable.
                    PosY = MakeList(Item.ItemList,PosX + MyIndent,PosY,ref Right);
                }
            }
            return PosY;
        }
        // The buttons of the selected entry, in a row right of its box.
        private void MakeFields()
        {
            // Requires the selection to be in MyItemList; UpdateList checks this before calling.
            Rectangle Rect = MyRectList[MyItemList.IndexOf(MySelectItem)];
            MyFieldArray = new TDField[Button_Count];
            int PosX = Rect.Right + MyButtonDistance * 2;
            // The buttons are centred vertically on the box.
            int PosY = Rect.Y + (Rect.Height - MyButtonSize.Height) / 2;
            // The last entry of the outline can't be removed, so Main.Directory always stays valid.
            bool UseRemove = MyMainItem.DirectoryList.Count > 1 || MyMainItem.DirectoryList.Contains(MySelectItem) == false;
            // This is the left-to-right drawing order, while the array slot stays the button ID,
            // so Remove is stored at slot 0 but drawn last, at the far right.
            int[] Order = { Button_Open,Button_Setting,Button_InsertChild,Button_InsertTop,Button_InsertBottom,Button_Remove };
            foreach (int Button in Order)
            {
                // The first argument is false only for Remove when UseRemove is false; OnPaint and
                // GetHoverIndex skip fields whose Visible is false.
                MyFieldArray[Button] = new TDField(Button != Button_Remove || UseRemove,true,false,Button,
                    PosX,PosY,MyButtonSize.Width,MyButtonSize.Height,Button);
                PosX += MyButtonSize.Width + MyButtonDistance;
            }
        }
        private Font GetFont(TDHelpDirectoryItem Item)
        {
            // Entries without their own font use the system default font.
            Font Font = Item.Font == null ? SystemFonts.DefaultFont : Item.Font.Font;
            Font Zoom;
            // Keyed by the source font instance, so entries that share one Font object also share
            // one zoomed copy.
            if (MyFontDictionary.TryGetValue(Font,out Zoom)) return Zoom;
            Zoom = new Font(Font.FontFamily,(float)(Font.Size * MyZoomFactor),Font.Style,Font.Unit);
            MyFontDictionary[Font] = Zoom;
            return Zoom;
        }
        private Size GetExpandedSize(TDHelpDirectoryItem Item)
        {
            TDHelpImageMemory Memory = Item.ExpandedItem;
            // Without strip data the entry reserves no space for a symbol.
            if (Memory == null || Memory.ImageByteArray == null) return Size.Empty;
            if (Memory.DisplayImage == null) MakeExpandedImage(Memory);
            // The width of one frame, not the whole strip.
            return new Size(Memory.DisplayItemWidth,Memory.DisplayImage.Height);
        }
        // The display strip of the expanded symbol, at the zoom of the outline.
        private void MakeExpandedImage(TDHelpImageMemory Memory)
        {
            // The strip holds ItemCount frames side by side; Count is at least 1 so the division
            // below can't be by zero.
            int Count = Math.Max(1,Memory.ItemCount);
            int ItemWidth = Memory.ImageSize.Width / Count;
            // For example, a 160-pixel strip with 10 frames gives ItemWidth 16; at zoom 1.5 each
            // frame is 24 pixels, and the image is 240 pixels wide.
            int Width = Math.Max(1,(int)(ItemWidth * MyZoomFactor));
            int Height = Math.Max(1,(int)(Memory.ImageSize.Height * MyZoomFactor));
            var Image = new TDDrawImage(Width * Count,Height,false);
            using (var Stream = new MemoryStream(Memory.ImageByteArray))
            using (var Source = new Bitmap(Stream))
            using (var Surface = Graphics.FromImage(Image.Bitmap))
            {
                for (int i = 0;i < Count;i++)
                {
                    // Each frame is scaled into its own slot so that frame index ×
                    // DisplayItemWidth always addresses it.
                    Surface.DrawImage(Source,new Rectangle(i * Width,0,Width,Height),
                        new Rectangle(i * ItemWidth,0,ItemWidth,Source.Height),GraphicsUnit.Pixel);
                }
            }
            Memory.DisplayImage = Image;
            Memory.DisplayItemWidth = Width;
            // Records which image mode the display strip was built from.
            Memory.DisplayImageMode = Memory.ImageMode;
        }
        private void RemoveDisplayImages(List<TDHelpDirectoryItem> List)
        {
            foreach (TDHelpDirectoryItem Item in List)
            {
                if (Item.ExpandedItem != null) Item.ExpandedItem.DisplayImage = null;
                RemoveDisplayImages(Item.ItemList);
            }
        }

        //#####
        //描画
        //#####
        protected override void OnResize()
        {
            // Cached because layout centring and MakePreviewImage read these sizes outside
            // painting.
            MyWidth = MyDisplayRect.Width;
            MyHeight = MyDisplayRect.Height;
        }
        protected override void OnPaint()
        {
            FillBackground(BackColor);
            for (int i = 0;i < MyItemList.Count;i++)
            {
                Rectangle Rect = MyRectList[i];
                // Moves the box from content to view coordinates.
                Rect.Offset(-MyScroll.PosX,-MyScroll.PosY);
                DrawItem(MyItemList[i],Rect);
            }
            // Buttons are drawn only in writer mode and only while something is selected.
            if (MyReadOnly || MyFieldArray == null) return;
            foreach (TDField Field in MyFieldArray)
            {
                // Field.ID picks the hover and press state colours, and Field.Symbol picks the
                // frame in the strip.
                if (Field.Visible) DrawButton(Field.ID,Field.PosX - MyScroll.PosX,Field.PosY - MyScroll.PosY,Field.Symbol);
            }
        }
        private void DrawItem(TDHelpDirectoryItem Item,Rectangle Rect)
        {
            // The corner size is zero when rounding is off, which is what FillBox and DrawBox test
            // to choose square drawing.
            Size Round = Item.UseRound ? TDGlobalSetting.ZoomSize(MyZoomFactor,Item.RoundSize.Width,Item.RoundSize.Height) : Size.Empty;
            if (Item.UseShadow)
            {
                Point Shadow = TDGlobalSetting.ZoomPoint(MyZoomFactor,Item.ShadowLocation.X,Item.ShadowLocation.Y);
                // The shadow is the box offset by ShadowLocation; it is drawn first so the box
                // covers it.
                FillBox(new Rectangle(Rect.X + Shadow.X,Rect.Y + Shadow.Y,Rect.Width,Rect.Height),Round,Item.ShadowColor);
            }
            if (Item.UseBackground)
            {
                if (Item.UseBackgroundStyle)
                {
                    // One colour per row; the rounded fill takes the whole array, and the square
                    // case draws the rows one line at a time.
                    uint[] ColorArray = GetColorArray(Item.BackColorBegin,Item.BackColorMiddle,Item.BackColorEnd,Rect.Height);
                    if (Round.Width > 0 && Round.Height > 0) FillRectangleRoundXColorArray(Rect.X,Rect.Y,Rect.Width,Rect.Height,Round.Width,Round.Height,ColorArray);
                    else for (int i = 0;i < Rect.Height;i++) DrawLineXAlpha(Rect.X,Rect.Y + i,Rect.Width,ColorArray[i]);
                }
                else FillBox(Rect,Round,Item.BackColorMiddle);
            }
            // The selection in writer mode, the shown entry in read-only mode.
            if (Item == MySelectItem || (MyReadOnly && Item == MyMainItem.Directory)) FillBox(Rect,Round,0x403399FF);
            else if (Item == MyHoverItem) FillBox(Rect,Round,0x18000000);
            // The entry's own border is drawn over the fills.
            if (Item.UseBorder) DrawBox(Rect,Round,MyBorderSize,Item.BorderColor);
            // The selection outline is twice the border width and is drawn on top of the entry's
            // border.
            if (Item == MySelectItem) DrawBox(Rect,Round,MyBorderSize * 2,SelectColor);

            Padding Text = TDGlobalSetting.ZoomPadding(MyZoomFactor,Item.TextPadding);
            int PosX = Rect.X + Text.Left;
            // The inner height, used to centre the symbol and the text.
            int Height = Rect.Height - Text.Vertical;
            TDHelpImageMemory Memory = Item.ExpandedItem;
            if (Memory != null && Memory.DisplayImage != null)
            {
                if (Item.Expandable)
                {
                    Point Location = TDGlobalSetting.ZoomPoint(MyZoomFactor,Item.ExpandedLocation.X,Item.ExpandedLocation.Y);
                    // Clamped because ExpandedIndex can exceed the frame count after the strip
                    // changes.
                    int Index = Math.Min(Item.ExpandedIndex,GetLastIndex(Item));
                    DrawImageAlpha(PosX + Location.X,Rect.Y + Text.Top + (Height - Memory.DisplayImage.Height) / 2 + Location.Y,
                        Memory.DisplayItemWidth,Memory.DisplayImage.Height,Memory.DisplayImage,Index * Memory.DisplayItemWidth,0);
                }
                // The text shifts by one frame width whenever a display strip exists, even when no
                // symbol is drawn, which matches the width MakeList reserved.
                PosX += Memory.DisplayItemWidth;
            }
            Font Font = GetFont(Item);
            DrawTextLine(Font,Item.TextString,PosX,Rect.Y + Text.Top + (Height - Font.Height) / 2,Item.TextColor);

            if (MyReadOnly == false) return;
            // The shown entry gets the open symbol, a hovered entry with a page gets the page
            // symbol, and any other entry gets none. The symbol sits right of the box, inside the
            // right padding.
            int Symbol = Item == MyMainItem.Directory ? Symbol_ReadOnlyOpen : Item == MyHoverItem && Item.Page != null ? Symbol_ReadOnlyPage : -1;
            if (Symbol < 0) return;
            DrawImageAlpha(Rect.Right + MyReadOnlyImageItemSize.Width / 4,Rect.Y + (Rect.Height - MyReadOnlyImageItemSize.Height) / 2,
                MyReadOnlyImageItemSize.Width,MyReadOnlyImageItemSize.Height,MyReadOnlyImageItemStrip,Symbol * MyReadOnlyImageItemSize.Width,0);
        }
        private void FillBox(Rectangle Rect,Size Round,uint Color)
        {
            if (Round.Width > 0 && Round.Height > 0) FillRectangleRoundAlpha(Rect.X,Rect.Y,Rect.Width,Rect.Height,Round.Width,Round.Height,Color);
            else FillRectangleAlpha(Rect.X,Rect.Y,Rect.Width,Rect.Height,Color);
        }
        private void DrawBox(Rectangle Rect,Size Round,int Size,uint Color)
        {
            if (Round.Width > 0 && Round.Height > 0) DrawRectangleRoundSize(Rect.X,Rect.Y,Rect.Width,Rect.Height,Round.Width,Round.Height,Size,Color);
            else DrawBorderLine(Rect.X,Rect.Y,Rect.Width,Rect.Height,Size,Size,Size,Size,Color);
        }
        // Vertical gradient from the top over the middle to the bottom colour, one colour a row.
        private static uint[] GetColorArray(uint Begin,uint Middle,uint End,int Height)
        {
            // At least one row, so a zero-height box still gets a colour.
            var ColorArray = new uint[Math.Max(1,Height)];
            int Half = Math.Max(1,Height / 2);
            for (int i = 0;i < ColorArray.Length;i++)
            {
                uint From = i < Half ? Begin : Middle;
                uint To = i < Half ? Middle : End;
                // Step runs from 0 toward 1 in each half. With height 10 and Half 5, rows 0–4 go
                // from Begin to Middle with steps 0, 0.2 … 0.8, and rows 5–9 go from Middle to End
                // with steps 0, 0.25 … 1.
                double Step = i < Half ? (double)i / Half : (double)(i - Half) / Math.Max(1,Height - Half - 1);
                uint Color = 0;
                // Each 8-bit channel of the ARGB value, alpha included, is interpolated on its
                // own.
                for (int Shift = 0;Shift < 32;Shift += 8)
                {
                    double A = (From >> Shift) & 0xFF;
                    double B = (To >> Shift) & 0xFF;
                    Color |= (uint)(A + (B - A) * Step) << Shift;
                }
                ColorArray[i] = Color;
            }
            return ColorArray;
        }
        private void DrawButton(int HoverIndex,int PosX,int PosY,int Symbol)
        {
            int Width = MyButtonSize.Width;
            int Height = MyButtonSize.Height;
            // Normal unless this button is the hover target; pressed while the mouse is held down
            // over it.
            TDDrawColor DrawColor = MyHoverIndex != HoverIndex ? MyButtonDrawColor : MyMouseDown ? MyButtonDrawColorPress : MyButtonDrawColorHover;
            // A translucent shadow offset behind the button.
            FillRectangleRoundAlpha(PosX + MyButtonShadowLocation.X,PosY + MyButtonShadowLocation.Y,Width,Height,MyButtonRoundLocation.X,MyButtonRoundLocation.Y,0x20000000);
            FillRectangleRoundXColorArray(PosX,PosY,Width,Height,MyButtonRoundLocation.X,MyButtonRoundLocation.Y,DrawColor.ColorArray);
            DrawRectangleRoundSize(PosX,PosY,Width,Height,MyButtonRoundLocation.X,MyButtonRoundLocation.Y,MyBorderSize,DrawColor.End);
            DrawImageAlpha(PosX + MyButtonSymbolLocation.X,PosY + MyButtonSymbolLocation.Y,MyImageItemSize.Width,MyImageItemSize.Height,MyImageStrip,MyImageItemSize.Width * Symbol,0);
        }

        //#####
        //マウス
        //#####
        // The button, the expanded symbol or the entry under the mouse; sets MyHoverItem.
        private int GetHoverIndex()
        {
            // Converts the mouse position from view to content coordinates.
            int PosX = MyMouseLocation.X + MyScroll.PosX;
            int PosY = MyMouseLocation.Y + MyScroll.PosY;
            MyHoverItem = null;
            // Buttons are tested first and take precedence over the entries; in read-only mode
            // they are ignored.
            if (MyFieldArray != null && MyReadOnly == false)
            {
                foreach (TDField Field in MyFieldArray)
                {
                    if (Field.Visible && PosX >= Field.PosX && PosX < Field.Right && PosY >= Field.PosY && PosY < Field.Bottom) return Field.ID;
                }
            }
            for (int i = 0;i < MyRectList.Count;i++)
            {
                if (MyRectList[i].Contains(PosX,PosY) == false) continue;
                TDHelpDirectoryItem Item = MyItemList[i];
                MyHoverItem = Item;
                Padding Text = TDGlobalSetting.ZoomPadding(MyZoomFactor,Item.TextPadding);
                // The left part of the box, up to the end of the symbol frame, counts as the
                // expander. For example, left padding 4 and a 16-pixel frame make the first 20
                // pixels toggle expansion.
                if (Item.Expandable && PosX < MyRectList[i].X + Text.Left + GetExpandedSize(Item).Width) return HOVEREXPANDED;
                return HOVERITEM;
            }
            return HOVERNONE;
        }
        protected override void OnMouseMove(bool Activated)
        {
            TDHelpDirectoryItem Item = MyHoverItem;
            int Index = MyHoverIndex;
            MyHoverIndex = GetHoverIndex();
            // Tips, cursor and repaint are updated only when the target changes.
            if (Item == MyHoverItem && Index == MyHoverIndex) return;

            if (MyHoverIndex >= 0 && MyHoverIndex < Button_Count) ShowCursorTipField(MyHoverIndex);
            else
            {
                TDTipWindow.HideTip();
                // The hand cursor shows over any entry in read-only mode, since a click opens it,
                // and over the expander in writer mode.
                MyDevice.Cursor = MyHoverItem != null && (MyReadOnly || MyHoverIndex == HOVEREXPANDED) ? Cursors.Hand : Cursors.Default;
            }
            DrawControl();
        }
        protected override void OnMouseLeave()
        {
            // Cancels a pending press so that a release outside the control does nothing.
            MyMouseDown = false;
            if (MyHoverItem == null && MyHoverIndex == HOVERNONE) return;
            MyHoverItem = null;
            MyHoverIndex = HOVERNONE;
            TDTipWindow.HideTip();
            DrawControl();
        }
        protected override void OnMouseDown(MouseButtons Button)
        {
            if (Button != MouseButtons.Left) return;
            MyMouseDown = true;
            // Remembered so the release can be compared with it.
            MyDownIndex = MyHoverIndex = GetHoverIndex();
            DrawControl();
        }
        protected override void OnMouseUp(MouseButtons Button)
        {
            if (Button != MouseButtons.Left || MyMouseDown == false) return;
            MyMouseDown = false;
            // Recomputed at release, because the tree or scroll position may have moved since the
            // last mouse move.
            MyHoverIndex = GetHoverIndex();
            // A press that ends elsewhere does nothing.
            if (MyHoverIndex != MyDownIndex)
            {
                DrawControl();
                return;
            }
            if (MyReadOnly) MouseUpReadOnly();
            else MouseUpWriteable();
        }
        private void MouseUpReadOnly()
        {
            if (MyHoverItem == null) return;
            TDHelpDirectoryItem Item = MyHoverItem;
            // The clicked entry becomes the shown entry, and the same click also toggles its
            // expansion.
            MyMainItem.Directory = Item;
            if (Item.Expandable) PlayExpanded(Item,!Item.Expanded);
            // The layout is refreshed before OpenEvent, so handlers see the children shown or
            // hidden.
            UpdateList();
            if (OpenEvent != null) OpenEvent(Item.Page);
            DrawControl();
        }
        private void MouseUpWriteable()
        {
            switch (MyHoverIndex)
            {
                // A click on empty space clears the selection.
                case HOVERNONE:RemoveSelect(true);return;
                // Toggling the expander doesn't select the entry.
                case HOVEREXPANDED:PlayExpanded(MyHoverItem,!MyHoverItem.Expanded);UpdateList();DrawControl();return;
                case HOVERITEM:
                    MySelectItem = MyHoverItem;
                    MakeFields();
                    DrawControl();
                    if (SelectEvent != null) SelectEvent(true);
                    return;
                case Button_Remove:ButtonRemove();return;
                case Button_Setting:ButtonSetting();return;
                case Button_Open:
                    // Makes the selected entry the shown one before telling the page view.
                    MyMainItem.Directory = MySelectItem;
                    DrawControl();
                    if (PageEvent != null) PageEvent(MySelectItem.Page);
                    return;
                // The remaining IDs are the three insert buttons.
                default:ButtonInsert(MyHoverIndex);return;
            }
        }
        protected override void OnMouseWheelX()
        {
            // Horizontal wheel steps are 10 pixels per unit, vertical steps 20.
            MyScroll.PosX += MyMouseWheelXDelta * 10;
            UpdatePaint(false);
        }
        protected override void OnMouseWheelY()
        {
            MyScroll.PosY += MyMouseWheelYDelta * 20;
            UpdatePaint(false);
        }
        private void ShowCursorTipField(int Index)
        {
            if (MyTipItem == null)
            {
                MyTipItem = new TDTipItem();
            }
            TDField Item = MyFieldArray[Index];
            // Converts the field's content position into screen coordinates for the tip.
            MyTipItem.ScreenPoint = MyDevice.PointToScreen(MyDisplayRect.X + Item.PosX - MyScroll.PosX,MyDisplayRect.Y + Item.PosY - MyScroll.PosY);
            MyTipItem.ScreenSize = Item.Size;
            MyTipItem.Text = MyLanguage[Index];
            TDTipWindow.ShowTip(MyTipItem,1000);
            MyDevice.Cursor = Cursors.Hand;
        }

        //#####
        //ボタン
        //#####
        private void ButtonInsert(int Button)
        {
            TDHelpDirectoryItem Item = MakeItem();
            if (Button == Button_InsertChild)
            {
                // A child is appended at the end. PlayExpanded sets Expanded at once, so the next
                // UpdateList shows the new child while the symbol animates.
                MySelectItem.ItemList.Add(Item);
                if (MySelectItem.Expanded == false) PlayExpanded(MySelectItem,true);
            }
            else
            {
                List<TDHelpDirectoryItem> List = GetParentList(MySelectItem);
                // InsertTop places the new entry before the selection, InsertBottom right after
                // it.
                List.Insert(List.IndexOf(MySelectItem) + (Button == Button_InsertBottom ? 1 : 0),Item);
            }
            MySelectItem = Item;
            UpdateList();
            DrawControl();
            if (SelectEvent != null) SelectEvent(true);
        }
        // Removes the selected entry with its children and selects its neighbour. When the shown
        // page goes with it, the neighbour's page is shown instead.
        private void ButtonRemove()
        {
            var Path = new List<TDHelpDirectoryItem>();
            GetPath(MyMainItem.DirectoryList,MySelectItem,Path);
            // Parent is null for a top-level entry.
            TDHelpDirectoryItem Parent = Path.Count > 1 ? Path[Path.Count - 2] : null;
            List<TDHelpDirectoryItem> List = Parent == null ? MyMainItem.DirectoryList : Parent.ItemList;
            // True when the shown entry is the selection itself or one of its descendants, found
            // by searching only inside the selected subtree.
            bool Shown = GetPath(new List<TDHelpDirectoryItem> { MySelectItem },MyMainItem.Directory,new List<TDHelpDirectoryItem>());

            int Index = List.IndexOf(MySelectItem);
            List.RemoveAt(Index);
            // Selects the next sibling, or the new last one if the removed entry was last. With
            // siblings A, B, C, removing C (index 2) selects B; if no sibling is left, the parent
            // is selected.
            MySelectItem = List.Count == 0 ? Parent : List[Math.Min(Index,List.Count - 1)];
            MyMainItem.RemoveMemory();
            UpdateList();
            DrawControl();
            // The page is switched after relayout, to the entry that is now selected.
            if (Shown)
            {
                MyMainItem.Directory = MySelectItem;
                if (PageEvent != null) PageEvent(MySelectItem.Page);
            }
            if (SelectEvent != null) SelectEvent(true);
        }
        private void ButtonSetting()
        {
            MySettingArgs.Item = MySelectItem;
            // Hover and tip are cleared before the dialog opens, so no stale button highlight
            // remains.
            MyHoverIndex = HOVERNONE;
            TDTipWindow.HideTip();
            MiveTixDirectorySettingWindow.ShowDialog(MySettingArgs);
            // The layout and selection events are refreshed after the dialog call returns.
            UpdateList();
            DrawControl();
            if (SelectEvent != null) SelectEvent(true);
        }
        // A new entry in the default style, titled "New Outline", with the built-in expanded strip.
        private TDHelpDirectoryItem MakeItem()
        {
            var Item = new TDHelpDirectoryItem();
            // Needs DefaultDirectory with a non-null Font, since its Font.Font is read below.
            TDHelpDirectoryItem DefaultItem = MyMainItem.DefaultDirectory;
            Item.UpdateMain(MyMainItem);
            Item.Flags = DefaultItem.Flags;
            Item.BorderColor = DefaultItem.BorderColor;
            Item.BorderPadding = DefaultItem.BorderPadding;
            Item.BackColorBegin = DefaultItem.BackColorBegin;
            Item.BackColorMiddle = DefaultItem.BackColorMiddle;
            Item.BackColorEnd = DefaultItem.BackColorEnd;
            Item.TextPadding = DefaultItem.TextPadding;
            Item.RoundSize = DefaultItem.RoundSize;
            Item.ShadowColor = DefaultItem.ShadowColor;
            Item.ShadowLocation = DefaultItem.ShadowLocation;
            Item.TextColor = DefaultItem.TextColor;
            Item.UpdateText(MyLanguage[MiveTixLanguage.HelpWriterDirectoryControlTextNewOutline],DefaultItem.Font.Font);

            // The built-in expander strip is scaled by DocumentFactor, with 16x16 frames before
            // scaling.
            var IconImage = TDGlobalSetting.ZoomImage(
                MyMainItem.DocumentFactor,
                Properties.Resources.ImageExpandedSmall,
                Properties.Resources.ImageExpandedMiddle,
                Properties.Resources.ImageExpandedLarge,
                16,16);
            MyMainItem.MakeDirectoryImage(Item,IconImage.GetDrawMode(),IconImage.Size,IconImage.ToArrayImage(ImageFormat.Png),10);
            return Item;
        }

        //#####
        //展開
        //#####
        private int GetLastIndex(TDHelpDirectoryItem Item)
        {
            // The last frame index, or 0 when there is no strip or only one frame.
            return Item.ExpandedItem == null ? 0 : Math.Max(0,Item.ExpandedItem.ItemCount - 1);
        }
        private void PlayExpanded(TDHelpDirectoryItem Item,bool Expanded)
        {
            // Expanded changes at once, so children appear or vanish at the next layout; only the
            // symbol animates.
            Item.Expanded = Expanded;
            // Not added twice, so a fast double toggle just reverses the direction of the same
            // animation.
            if (MyTimerList.Contains(Item) == false) MyTimerList.Add(Item);
            MyTimer.Enabled = true;
        }
        // Ends every running animation at once, on its last frame.
        private void StopTimer()
        {
            MyTimer.Enabled = false;
            foreach (TDHelpDirectoryItem Item in MyTimerList)
            {
                Item.ExpandedIndex = Item.Expanded ? GetLastIndex(Item) : 0;
            }
            MyTimerList.Clear();
        }
        private void Timer_Tick(object Sender,EventArgs e)
        {
            // Runs backwards so that RemoveAt doesn't skip entries.
            for (int i = MyTimerList.Count - 1;i >= 0;i--)
            {
                TDHelpDirectoryItem Item = MyTimerList[i];
                int Last = Item.Expanded ? GetLastIndex(Item) : 0;
                // Clamped in case the strip shrank since the last frame.
                int Index = Math.Min(Item.ExpandedIndex,GetLastIndex(Item));
                // Moves one frame per tick toward the target. For example, opening a 10-frame
                // strip from frame 0 takes 9 ticks, about 135 ms at 15 ms per tick.
                Item.ExpandedIndex = Index < Last ? Index + 1 : Index > Last ? Index - 1 : Index;
                if (Item.ExpandedIndex == Last) MyTimerList.RemoveAt(i);
            }
            // The timer stops once every animation has reached its target frame.
            if (MyTimerList.Count == 0) MyTimer.Enabled = false;
            DrawControl();
        }

        //#####
        //検索
        //#####
        // Fills Path with the parents of Item from the top down, and Item last.
        private bool GetPath(List<TDHelpDirectoryItem> List,TDHelpDirectoryItem Item,List<TDHelpDirectoryItem> Path)
        {
            // Depth-first search; failed branches are removed again, so Path is left unchanged
            // when the result is false.
            foreach (TDHelpDirectoryItem Child in List)
            {
                Path.Add(Child);
                if (Child == Item || GetPath(Child.ItemList,Item,Path)) return true;
                Path.RemoveAt(Path.Count - 1);
            }
            return false;
        }
        private List<TDHelpDirectoryItem> GetParentList(TDHelpDirectoryItem Item)
        {
            var Path = new List<TDHelpDirectoryItem>();
            GetPath(MyMainItem.DirectoryList,Item,Path);
            // Top-level entries, and entries not found in the tree, give DirectoryList.
            return Path.Count > 1 ? Path[Path.Count - 2].ItemList : MyMainItem.DirectoryList;
        }

        //##########
        //イベント
        //##########
        private void SettingArgs_UpdateEvent(MiveTixDirectorySettingUpdate Type)
        {
            // The entry whose settings the dialog is showing.
            TDHelpDirectoryItem Item = MySettingArgs.Item;
            switch (Type)
            {
                // A strip shared with other entries comes with its display image, so only a
                // repaint is asked for, but its frame width may have changed.
                case MiveTixDirectorySettingUpdate.Paint:
                    UpdateList();
                    break;
                case MiveTixDirectorySettingUpdate.Size:
                    // Recomputes the entry's size before relayout.
                    Item.UpdateSize();
                    UpdateList();
                    break;
                case MiveTixDirectorySettingUpdate.Play:
                    // Replays the animation toward the entry's current state.
                    PlayExpanded(Item,Item.Expanded);
                    UpdateList();
                    break;
                case MiveTixDirectorySettingUpdate.Stop:
                    StopTimer();
                    break;
                case MiveTixDirectorySettingUpdate.PageNew:
                    // A new page of 300 x 200, scaled by the display factor.
                    Size Size = TDGlobalSetting.ZoomSize(MyMainItem.DisplayFactor,300,200);
                    Item.Page = MyMainItem.MakePage(1,1,Size.Width,Size.Height);
                    break;
                case MiveTixDirectorySettingUpdate.PageOpen:
                    MyMainItem.Directory = Item;
                    if (PageEvent != null) PageEvent(Item.Page);
                    break;
                case MiveTixDirectorySettingUpdate.PageRemove:
                    Item.Page = null;
                    MyMainItem.RemoveMemory();
                    // The page view is cleared only when the entry whose page was removed is the
                    // shown one.
                    if (Item == MyMainItem.Directory && PageEvent != null) PageEvent(null);
                    break;
                case MiveTixDirectorySettingUpdate.ExpandedImage:
                    // The old display strip is dropped so GetExpandedSize rebuilds it from the new
                    // data.
                    Item.ExpandedItem.DisplayImage = null;
                    UpdateList();
                    break;
            }
            // Every update type ends with a repaint.
            DrawControl();
        }
    }
}
