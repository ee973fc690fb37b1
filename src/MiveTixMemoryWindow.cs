/*
 * Builds and runs a reusable dialog that lists the byte sizes of a help document's fonts, preview,
 * images, players and page backgrounds in one of three views: writer sizes, reader sizes, or
 * per-page in-memory sizes. The constructor builds the column list, then the panel around it, then
 * the dialog frame, and finally the window, and it must keep that order because each step uses
 * sizes or controls from the one before. Install takes the caller's arguments, measures the font
 * and preview images, builds a memory item, and fills the view chosen last time. Clicking a row,
 * the navigation buttons or the field ID box sends the chosen item back through Arguments.Update.
 * Closing the dialog saves the window size and the view, then drops the data references.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

using TDDraw;
using TDDrawUser;

using MiveTix.Properties;

namespace MiveTix
{
    public class MiveTixMemoryWindow
    {
        /// <summary>
        /// Symbol values are used both as the image index passed to each button and as the button
        /// Index that Button_ClickEvent switches on.
        /// </summary>
        private const int Symbol_Next = 0;
        private const int Symbol_Open = 0;
        private const int Symbol_OK = 1;
        private const int Symbol_Last = 2;
        private const int Symbol_Reader = 3;
        private const int Symbol_Writer = 4;
        private const int Symbol_Memory = 5;

        private const int Checked_Reader = 0;
        private const int Checked_Writer = 1;
        private const int Checked_Memory = 2;

        /// <summary>
        /// Row kinds for selection: the three list kinds are the Tags of writer and reader rows,
        /// and the three item kinds are the Tags of memory rows; MyTypeDictionary maps each runtime
        /// Tag type to one of these.
        /// </summary>
        private const int Type_ImageList = 0;
        private const int Type_PlayerList = 1;
        private const int Type_PageList = 2;
        private const int Type_Image = 3;
        private const int Type_Player = 4;
        private const int Type_Page = 5;

        /// <summary>
        /// View numbers; the current one is kept in MyInstallIndex and saved under the InstallIndex
        /// setting, so these values must stay stable between runs.
        /// </summary>
        private const int Install_Reader = 0;
        private const int Install_Writer = 1;
        private const int Install_Memory = 2;

        /// <summary>
        /// Stored as the group Index so Group_ClickEvent can tell the top view group from the
        /// bottom field ID group.
        /// </summary>
        private const int Group_Memory = 0;
        private const int Group_FieldID = 1;

        // MyMemoryWindow
        private static MiveTixMemoryWindow MyMemoryWindow;

        // MyWindow
        private TDWindowUser MyWindow;
        /// <summary>
        /// Dialog frame whose border is added to the panel's size in InstallMainControl; its
        /// ClientControl is MyPanel.
        /// </summary>
        private TDMainDialogControl MyMainControl;
        private Size MyWindowSize;
        private Size MyWindowMinimumSize;

        private TDPanelControl MyPanel;
        private TDColumnControl MyColumn;
        private TDLabelControl MyLabelCount;
        private TDLabelControl MyLabelID;
        private TDButtonControl MyButtonLast;
        private TDButtonControl MyButtonNext;
        private TDButtonControl MyButtonReader;
        private TDButtonControl MyButtonWriter;
        private TDButtonControl MyButtonMemory;
        private TDGroupControl MyGroup;
        private TDValueControl MyValueID;

        // MyPanel
        private int MyGroupY;
        /// <summary>
        /// Layout cursors: MyLineX is the x position for the next control in a row, MyLineY the y
        /// position for top-anchored controls, and MyGroupY the top of the group that SetGroupSize
        /// opened.
        /// </summary>
        private int MyLineX;
        private int MyLineY;
        private Padding MyPadding;

        /// <summary>
        /// Running totals shown in the summary rows; each is reset when its view is rebuilt and
        /// grows as the detail rows are made, so summary rows have to be built last.
        /// </summary>
        private long MyReaderByteSize;
        private long MyWriterByteSize;
        private long MyMemoryByteSize;
        /// <summary>
        /// Length of the font image encoded as PNG, counted as the stored font size in the writer
        /// and reader views.
        /// </summary>
        private long MyFontByteSize;
        /// <summary>
        /// In-memory size of the font image, shown in the memory view's font row and added to every
        /// page summary.
        /// </summary>
        private long MyFontImageByteSize;
        private Size MyFontImageSize;
        private Size MyPreviewImageSize;
        /// <summary>
        /// Stored preview sizes: the writer view uses the length of PreviewLoadByteArray and the
        /// reader view the length of PreviewByteArray.
        /// </summary>
        private long MyPreviewImageWriterByteSize;
        private long MyPreviewImageReaderByteSize;

        private TDDrawImage MySymbolImage;
        private Size MySymbolSize;

        /// <summary>
        /// Current view, one of the Install_ values; Column_SelectEvent and Column_SortEvent read
        /// it to pick how rows are handled.
        /// </summary>
        private int MyInstallIndex;
        /// <summary>
        /// Type_ value of the last selected row, set from MyTypeDictionary before the Column
        /// handlers run.
        /// </summary>
        private int MySelectIndex;
        /// <summary>
        /// Zero-based position inside the selected list; EnabledButton resets it to 0 and
        /// ButtonLast/ButtonNext move it by one.
        /// </summary>
        private int MyItemIndex;

        /// <summary>
        /// Lists taken from the selected row's Tag, stepped through with the Last and Next buttons.
        /// </summary>
        private List<TDHelpImage> MyImageList;
        private List<TDHelpPlayerItem> MyPlayerList;
        private List<TDHelpPageItem> MyPageList;

        /// <summary>
        /// Setting module for this window: InstallIndex, WindowWidth and WindowHeight are read at
        /// start-up and written back on close.
        /// </summary>
        private TDSetting MySetting;

        /// <summary>
        /// Localized texts looked up by fixed index: tips, column headers and the row names at
        /// indexes 17 to 23.
        /// </summary>
        private string[] MyLanguage;
        /// <summary>
        /// Lets a row's Tag be turned into a Type_ value by its runtime type instead of a chain of
        /// type checks.
        /// </summary>
        private Dictionary<Type, int> MyTypeDictionary;

        private string MyRowTextImage;
        private string MyRowTextPlayerSound;
        private string MyRowTextPlayerVideo;
        private string MyRowTextPlayerAnimation;
        private string MyRowTextBackground;
        private string MyRowTextFont;
        private string MyRowTextPreview;

        /// <summary>
        /// The window built in the constructor.
        /// </summary>
        public TDWindowUser WindowUser
        {
            get { return MyWindow; }
        }

        /// <summary>
        /// Set by Install on each show and set to null when the dialog closes; the event handlers
        /// reach the help data and send updates through it.
        /// </summary>
        public MiveTixMemoryArgs Arguments
        {
            set;
            get;
        }

        /// <summary>
        /// Grouped image, page and player lists built in Install; the writer and reader views list
        /// one row per list in its dictionaries.
        /// </summary>
        private TDHelpMemory MyMemoryItem;

        /// <summary>
        /// Reads the saved view and the row names, fills the type map, then builds controls from
        /// the inside out: column list, panel, dialog frame. InstallPanelControl needs MyColumn's
        /// row heights and adds it to the panel, and InstallMainControl adds its border to the
        /// sizes the panel step produced.
        /// </summary>
        public MiveTixMemoryWindow()
        {
            MyLanguage = MiveTixLanguage.HelpWriterMemoryWindowText;
            MySetting = TDSetting.GetModuleAlways("MiveTixMemoryWindow");

            MyInstallIndex = MySetting.GetInt32("InstallIndex", 0, 2, 0);

            MyRowTextImage = MyLanguage[17];
            MyRowTextPlayerSound = MyLanguage[18];
            MyRowTextPlayerVideo = MyLanguage[19];
            MyRowTextPlayerAnimation = MyLanguage[20];
            MyRowTextBackground = MyLanguage[21];
            MyRowTextFont = MyLanguage[22];
            MyRowTextPreview = MyLanguage[23];

            // The keys are the exact runtime types of row Tags; a derived type would not match
            // here.
            MyTypeDictionary = new Dictionary<Type, int>();

            MyTypeDictionary[typeof(List<TDHelpImage>)] = Type_ImageList;
            MyTypeDictionary[typeof(List<TDHelpPlayerItem>)] = Type_PlayerList;
            MyTypeDictionary[typeof(List<TDHelpPageItem>)] = Type_PageList;

            MyTypeDictionary[typeof(TDHelpImage)] = Type_Image;
            MyTypeDictionary[typeof(TDHelpPlayerItem)] = Type_Player;
            MyTypeDictionary[typeof(TDHelpPageItem)] = Type_Page;

            InstallColumnControl();
            InstallPanelControl();
            InstallMainControl();

            // The window gets the frame's region and minimum size, then is sized to the saved or
            // default size worked out in InstallMainControl.
            MyWindow = new TDWindowUser("");
            MyWindow.ShowIcon = false;
            MyWindow.ShowInTaskbar = false;
            MyWindow.Device.MainControl = MyMainControl;
            MyWindow.Device.MinimumSize = MyWindowMinimumSize;
            MyWindow.Device.Region = MyMainControl.Region;

            MyWindow.Device.ResizeWindow(0, 0, MyWindowSize.Width, MyWindowSize.Height);
        }

        /// <summary>
        /// Formats a byte count with 1024-based units and up to one decimal in the current culture,
        /// e.g. 1536 gives 1.5 KB, 1048576 gives 1 MB and 20000 gives 19.5 KB; zero or negative
        /// counts give the fixed zero text.
        /// </summary>
        private string GetByteString(long ByteSize)
        {
            if (ByteSize <= 0)
                return "0 Byte";

            if (ByteSize < 1024)
                return ByteSize + " Bytes";

            // Values here are at least 1024, so the quotient is at least 1.0 and the format never
            // prints a bare decimal point.
            if (ByteSize < 1048576)
            {
                double Size = ByteSize / 1024.0;
                return Size.ToString("#,#.#") + " KB";
            }

            if (ByteSize < 1073741824)
            {
                double Size = ByteSize / 1048576.0;
                return Size.ToString("#,#.#") + " MB";
            }

            return (ByteSize / 1073741824.0).ToString("#,#.#") + " GB";
        }

        /// <summary>
        /// Opens a top-anchored group at the current MyLineY and keeps its top in MyGroupY for
        /// SetGroupSizeEnd. MyLineX moves past the group's width plus 5 zoomed pixels, and the
        /// return value is the first y inside the group's top border.
        /// </summary>
        private int SetGroupSize(int LanguageIndex, int Index)
        {
            MyGroup = new TDGroupControl(true, MyPadding.Left, MyLanguage[LanguageIndex], null, TDDrawColorStyle.Click, TDDrawColor.GreenLight);
            MyGroup.TextColor = 0xFF004000;

            MyGroupY = MyLineY;
            MyGroup.ClickEvent += new TDGroupControl.ClickHandler(Group_ClickEvent);
            MyGroup.Index = Index;

            MyLineX = MyGroup.Width + TDGlobalSetting.ZoomInt32(5);
            return MyLineY + MyGroup.BorderPadding.Top;
        }

        /// <summary>
        /// Closes the group opened by SetGroupSize, spanning from MyGroupY down to Bottom pixels
        /// above the panel's bottom edge so it stretches with the window.
        /// </summary>
        private int SetGroupSizeEnd(int Bottom)
        {
            MyPanel.AddControl(true, 0, MyGroupY, 0, Bottom, MyGroup);

            return MyLineY;
        }

        /// <summary>
        /// Makes a group for the bottom area without placing it yet; the return value is the
        /// group's bottom border, which the caller adds to the padding to get the distance from the
        /// panel bottom to the control row.
        /// </summary>
        private int MakeGroupBottom(int LanguageIndex, int Index)
        {
            MyGroup = new TDGroupControl(true, MyPadding.Left, MyLanguage[LanguageIndex], null, TDDrawColorStyle.Click, TDDrawColor.GreenLight);
            MyGroup.TextColor = 0xFF004000;

            MyGroup.ClickEvent += new TDGroupControl.ClickHandler(Group_ClickEvent);
            MyGroup.Index = Index;

            MyLineX = MyGroup.Width + TDGlobalSetting.ZoomInt32(5);
            return MyGroup.BorderPadding.Bottom;
        }

        /// <summary>
        /// Grows the bottom group by Height, anchors it to the panel's bottom and stretches it to
        /// the right, and returns its height plus Bottom, which is the distance from the panel's
        /// bottom edge to the group's top.
        /// </summary>
        private int MakeGroupBottomEnd(int Bottom, int Height)
        {
            MyGroup.Height += Height;

            MyPanel.AddControl(true, TDHorizontalAlignment.Left, TDVerticalAlignment.Bottom, TDHorizontalAlignment.Right, TDVerticalAlignment.None, 0, MyGroup.Height + Bottom, 0, 0, MyGroup, MyGroup.Size);

            return MyGroup.Height + Bottom;
        }

        /// <summary>
        /// Places a label in the bottom row, anchored to the panel's bottom with its offset
        /// measured from Bottom plus the label's own height, and moves MyLineX past it.
        /// </summary>
        private TDLabelControl MakeLabelBottom(int Bottom, string Text)
        {
            TDLabelControl Control = new TDLabelControl(true, TDControlStyle.None, Text, null);

            MyPanel.AddControl(true, TDHorizontalAlignment.Left, TDVerticalAlignment.Bottom, MyLineX, Bottom + Control.Height, Control, Control.Size);

            MyLineX += Control.Width;
            return Control;
        }

        private TDLabelControl MakeLabelBottom(int Bottom, int LanguageIndex)
        {
            TDLabelControl Control = new TDLabelControl(true, TDControlStyle.None, MyLanguage[LanguageIndex], null);

            MyPanel.AddControl(true, TDHorizontalAlignment.Left, TDVerticalAlignment.Bottom, MyLineX, Bottom + Control.Height, Control, Control.Size);

            MyLineX += Control.Width;
            return Control;
        }

        /// <summary>
        /// Makes a single-line string box for the field ID, with its width taken from the sample
        /// Text. It is wired to ValueID_ChangedEvent for checking and ValueID_ValueEvent for
        /// sending the value.
        /// </summary>
        private TDValueControl MakeValueBottomSize(int Bottom, string Text)
        {
            TDValueControl Control = new TDValueControl(true, false, false, false, TypeCode.String, Text, null, 200, null, null);

            Control.ValueEvent += new TDValueControl.ValueHandler(ValueID_ValueEvent);
            Control.ChangedEvent += new TDValueControl.ChangedHandler(ValueID_ChangedEvent);

            // Anchored both left and right, so the box widens with the window and keeps
            // MyPadding.Right to the panel's right edge.
            MyPanel.AddControl(true, TDHorizontalAlignment.Left, TDVerticalAlignment.Bottom, TDHorizontalAlignment.Right, TDVerticalAlignment.None, MyLineX, Bottom + Control.Height, MyPadding.Right, 0, Control, Control.Size);

            MyLineX += Control.Width;
            return Control;
        }

        /// <summary>
        /// Places a symbol button at the absolute point (MyLineX, MyLineY); Symbol picks both its
        /// image and its Index for Button_ClickEvent.
        /// </summary>
        private TDButtonControl MakeButtonTop(int Symbol, int TipLanguageIndex)
        {
            TDButtonControl Control = new TDButtonControl(true, MySymbolImage, MySymbolSize, Symbol);

            Control.TipText = MyLanguage[TipLanguageIndex];
            Control.Index = Symbol;
            Control.ClickEvent += new TDButtonControl.ClickHandler(Button_ClickEvent);

            MyPanel.AddControl(true, Control, new Point(MyLineX, MyLineY), Control.Size);

            MyLineX += Control.Width;
            return Control;
        }

        /// <summary>
        /// Same as MakeButtonTop but anchored to the panel's bottom, at Bottom plus the button's
        /// height above the bottom edge.
        /// </summary>
        private TDButtonControl MakeButtonBottom(int Bottom, int Symbol, int TipLanguageIndex)
        {
            TDButtonControl Control = new TDButtonControl(true, MySymbolImage, MySymbolSize, Symbol);

            Control.TipText = MyLanguage[TipLanguageIndex];
            Control.Index = Symbol;
            Control.ClickEvent += new TDButtonControl.ClickHandler(Button_ClickEvent);

            MyPanel.AddControl(true, TDHorizontalAlignment.Left, TDVerticalAlignment.Bottom, MyLineX, Bottom + Control.Height, Control, Control.Size);

            MyLineX += Control.Width;
            return Control;
        }

        /// <summary>
        /// Summary row for the writer view: strip image 0 and the total in cell 4. It reads
        /// MyWriterByteSize, so it must be made after all writer detail rows, and its null Tag
        /// makes selecting it clear the navigation.
        /// </summary>
        private TDRowItem MakeRowWriter()
        {
            TDRowItem Row = new TDRowItem(null);

            Row.AddRowSelectableImage(null, 0);
            Row.AddRowSelectableText("");
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(GetByteString(MyWriterByteSize));
            Row.AddRowSelectableEmpty();
            Row.AddEmpty();

            // Every writer row keeps its byte count as a long in cell 4's Tag, because
            // SortWriterByteSize casts that Tag to long.
            Row.ItemList[4].Tag = MyWriterByteSize;
            return Row;
        }

        /// <summary>
        /// Writer row for images that share one stored image: the first list entry gives the size
        /// and bytes, the list length the count. A missing byte array shows an empty cell and sorts
        /// as 0 bytes.
        /// </summary>
        private TDRowItem MakeRowWriterFieldImage(List<TDHelpImage> ItemList)
        {
            TDHelpImage Image = ItemList[0];
            TDRowItem Row = new TDRowItem(ItemList);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextImage);
            Row.AddRowSelectableText(ItemList.Count.ToString());
            Row.AddRowSelectableText(Image.ImageMemory.ImageSize.Width + " x " + Image.ImageMemory.ImageSize.Height);
            if (Image.ImageMemory.ImageByteArray == null)
            {
                Row.AddRowSelectableEmpty();
                Row.ItemList[4].Tag = (long)0;
            }
            else
            {
                Row.AddRowSelectableText(GetByteString(Image.ImageMemory.ImageByteArray.LongLength));
                MyWriterByteSize += Image.ImageMemory.ImageByteArray.LongLength;
                Row.ItemList[4].Tag = Image.ImageMemory.ImageByteArray.LongLength;
            }

            // Cell 5 shows strip image 1 for download images and is left empty otherwise.
            if (Image.UseDownload)
                Row.AddRowSelectableImage(null, 1);
            else
                Row.AddRowSelectableEmpty();

            Row.AddEmpty();
            return Row;
        }

        /// <summary>
        /// Writer row for the original images, marked with an asterisk after the name. This row
        /// reads OriginalMemory.ImageByteArray with no null check, so callers must only pass lists
        /// whose first image has one.
        /// </summary>
        private TDRowItem MakeRowWriterFieldImageOriginal(List<TDHelpImage> ItemList)
        {
            TDHelpImage Image = ItemList[0];
            TDRowItem Row = new TDRowItem(ItemList);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextImage + " *");
            Row.AddRowSelectableText(ItemList.Count.ToString());
            Row.AddRowSelectableText(Image.OriginalMemory.ImageSize.Width + " x " + Image.OriginalMemory.ImageSize.Height);
            Row.AddRowSelectableText(GetByteString(Image.OriginalMemory.ImageByteArray.LongLength));
            MyWriterByteSize += Image.OriginalMemory.ImageByteArray.LongLength;
            Row.ItemList[4].Tag = Image.OriginalMemory.ImageByteArray.LongLength;

            Row.AddRowSelectableEmpty();
            Row.AddEmpty();
            return Row;
        }

        /// <summary>
        /// The switch names both players of the same media kind alike. Every player type has a
        /// case, GIF included, so each row gets its name cell and the byte size stays in column 4.
        /// </summary>
        private TDRowItem MakeRowWriterPlayer(List<TDHelpPlayerItem> ItemList)
        {
            TDHelpPlayerItem Player = ItemList[0];
            TDRowItem Row = new TDRowItem(ItemList);

            Row.AddRowSelectableEmpty();
            switch (Player.PlayerMemory.Type)
            {
            case TDHelpPlayerType.AudioImage:
                Row.AddRowSelectableText(MyRowTextPlayerSound);
                break;
            case TDHelpPlayerType.Audio:
                Row.AddRowSelectableText(MyRowTextPlayerSound);
                break;
            case TDHelpPlayerType.VideoAudio:
                Row.AddRowSelectableText(MyRowTextPlayerVideo);
                break;
            case TDHelpPlayerType.Video:
                Row.AddRowSelectableText(MyRowTextPlayerVideo);
                break;
            case TDHelpPlayerType.Gif:
                Row.AddRowSelectableText(MyRowTextPlayerAnimation);
                break;
            case TDHelpPlayerType.PictureAnimation:
                Row.AddRowSelectableText(MyRowTextPlayerAnimation);
                break;
            }
            Row.AddRowSelectableText(ItemList.Count.ToString());
            Row.AddRowSelectableText(Player.PlayerMemory.Size.Width + " x " + Player.PlayerMemory.Size.Height);
            // As in the image rows, a player without bytes shows an empty size cell and sorts as 0
            // bytes.
            if (Player.PlayerMemory.ByteArray == null)
            {
                Row.AddRowSelectableEmpty();
                Row.ItemList[4].Tag = (long)0;
            }
            else
            {
                Row.AddRowSelectableText(GetByteString(Player.PlayerMemory.ByteArray.LongLength));
                MyWriterByteSize += Player.PlayerMemory.ByteArray.LongLength;
                Row.ItemList[4].Tag = Player.PlayerMemory.ByteArray.LongLength;
            }

            // A player marked for download or streaming gets strip image 1 in cell 5.
            if (Player.UseDownload || Player.UseStreaming)
                Row.AddRowSelectableImage(null, 1);
            else
                Row.AddRowSelectableEmpty();

            Row.AddEmpty();
            return Row;
        }

        /// <summary>
        /// Writer row for page backgrounds sharing one image; the byte array is read without a null
        /// check, so the first page item must have one.
        /// </summary>
        private TDRowItem MakeRowWriterPageImage(List<TDHelpPageItem> ItemList)
        {
            TDHelpPageItem Page = ItemList[0];
            TDRowItem Row = new TDRowItem(ItemList);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextBackground);
            Row.AddRowSelectableText(ItemList.Count.ToString());
            Row.AddRowSelectableText(Page.ImageMemory.ImageSize.Width + " x " + Page.ImageMemory.ImageSize.Height);
            Row.AddRowSelectableText(GetByteString(Page.ImageMemory.ImageByteArray.LongLength));
            MyWriterByteSize += Page.ImageMemory.ImageByteArray.LongLength;
            Row.AddRowSelectableEmpty();
            Row.AddEmpty();
            Row.ItemList[4].Tag = Page.ImageMemory.ImageByteArray.LongLength;

            return Row;
        }

        /// <summary>
        /// Font row for the writer view, with no count cell and a null Tag; its PNG size is added
        /// to the writer total.
        /// </summary>
        private TDRowItem MakeRowWriterFont()
        {
            TDRowItem Row = new TDRowItem(null);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextFont);
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyFontImageSize.Width + " x " + MyFontImageSize.Height);
            Row.AddRowSelectableText(GetByteString(MyFontByteSize));
            MyWriterByteSize += MyFontByteSize;
            Row.AddRowSelectableEmpty();
            Row.AddEmpty();
            Row.ItemList[4].Tag = MyFontByteSize;
            return Row;
        }

        /// <summary>
        /// Preview row for the writer view; its stored size comes from the preview load bytes
        /// measured in Install.
        /// </summary>
        private TDRowItem MakeRowWriterPreview()
        {
            TDRowItem Row = new TDRowItem(null);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextPreview);
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyPreviewImageSize.Width + " x " + MyPreviewImageSize.Height);
            Row.AddRowSelectableText(GetByteString(MyPreviewImageWriterByteSize));
            MyWriterByteSize += MyPreviewImageWriterByteSize;
            Row.AddRowSelectableEmpty();
            Row.AddEmpty();
            Row.ItemList[4].Tag = MyPreviewImageWriterByteSize;

            return Row;
        }

        /// <summary>
        /// Reader summary row; like MakeRowWriter it reads the running total and must be made after
        /// all reader detail rows. It has one cell fewer than the writer rows because the reader
        /// view has no download column.
        /// </summary>
        private TDRowItem MakeRowReader()
        {
            TDRowItem Row = new TDRowItem(null);

            Row.AddRowSelectableImage(null, 0);
            Row.AddRowSelectableText("");
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(GetByteString(MyReaderByteSize));
            Row.ItemList[4].Tag = MyReaderByteSize;
            Row.AddEmpty();

            return Row;
        }

        /// <summary>
        /// Reader row for shared images; unlike the writer version, download images count as 0
        /// bytes and show an empty size cell, and there is no download marker cell.
        /// </summary>
        private TDRowItem MakeRowReaderFieldImage(List<TDHelpImage> ItemList)
        {
            TDHelpImage Image = ItemList[0];
            TDRowItem Row = new TDRowItem(ItemList);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextImage);
            Row.AddRowSelectableText(ItemList.Count.ToString());
            Row.AddRowSelectableText(Image.ImageMemory.ImageSize.Width + " x " + Image.ImageMemory.ImageSize.Height);
            // For non-download images the byte array is read without a null check.
            if (Image.UseDownload)
            {
                Row.AddRowSelectableEmpty();
                Row.ItemList[4].Tag = (long)0;
            }
            else
            {
                Row.AddRowSelectableText(GetByteString(Image.ImageMemory.ImageByteArray.LongLength));
                MyReaderByteSize += Image.ImageMemory.ImageByteArray.LongLength;
                Row.ItemList[4].Tag = Image.ImageMemory.ImageByteArray.LongLength;
            }

            Row.AddEmpty();
            return Row;

        }

        /// <summary>
        /// Reader row for page backgrounds: same cells as the writer row minus the download cell,
        /// adding its bytes to the reader total.
        /// </summary>
        private TDRowItem MakeRowReaderPageImage(List<TDHelpPageItem> ItemList)
        {
            TDHelpPageItem Page = ItemList[0];
            TDRowItem Row = new TDRowItem(ItemList);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextBackground);
            Row.AddRowSelectableText(ItemList.Count.ToString());
            Row.AddRowSelectableText(Page.ImageMemory.ImageSize.Width + " x " + Page.ImageMemory.ImageSize.Height);
            Row.AddRowSelectableText(GetByteString(Page.ImageMemory.ImageByteArray.LongLength));
            MyReaderByteSize += Page.ImageMemory.ImageByteArray.LongLength;
            Row.AddEmpty();
            Row.ItemList[4].Tag = Page.ImageMemory.ImageByteArray.LongLength;

            return Row;
        }

        /// <summary>
        /// Reader row for shared players, named by media kind like the writer row; a player without
        /// bytes counts as 0.
        /// </summary>
        private TDRowItem MakeRowReaderPlayer(List<TDHelpPlayerItem> ItemList)
        {
            TDHelpPlayerItem Player = ItemList[0];
            TDRowItem Row = new TDRowItem(ItemList);

            Row.AddRowSelectableEmpty();
            switch (Player.PlayerMemory.Type)
            {
            case TDHelpPlayerType.AudioImage:
                Row.AddRowSelectableText(MyRowTextPlayerSound);
                break;
            case TDHelpPlayerType.Audio:
                Row.AddRowSelectableText(MyRowTextPlayerSound);
                break;
            case TDHelpPlayerType.VideoAudio:
                Row.AddRowSelectableText(MyRowTextPlayerVideo);
                break;
            case TDHelpPlayerType.Video:
                Row.AddRowSelectableText(MyRowTextPlayerVideo);
                break;
            case TDHelpPlayerType.Gif:
                Row.AddRowSelectableText(MyRowTextPlayerAnimation);
                break;
            case TDHelpPlayerType.PictureAnimation:
                Row.AddRowSelectableText(MyRowTextPlayerAnimation);
                break;
            }
            Row.AddRowSelectableText(ItemList.Count.ToString());
            Row.AddRowSelectableText(Player.PlayerMemory.Size.Width + " x " + Player.PlayerMemory.Size.Height);
            if (Player.PlayerMemory.ByteArray == null)
            {
                Row.AddRowSelectableEmpty();
                Row.ItemList[4].Tag = (long)0;
            }
            else
            {
                Row.AddRowSelectableText(GetByteString(Player.PlayerMemory.ByteArray.LongLength));
                MyReaderByteSize += Player.PlayerMemory.ByteArray.LongLength;
                Row.ItemList[4].Tag = Player.PlayerMemory.ByteArray.LongLength;
            }

            Row.AddEmpty();
            return Row;
        }

        /// <summary>
        /// Font row for the reader view, using the same PNG size as the writer view.
        /// </summary>
        private TDRowItem MakeRowReaderFont()
        {
            TDRowItem Row = new TDRowItem(null);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextFont);
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyFontImageSize.Width + " x " + MyFontImageSize.Height);
            Row.AddRowSelectableText(GetByteString(MyFontByteSize));
            MyReaderByteSize += MyFontByteSize;
            Row.ItemList[4].Tag = MyFontByteSize;
            Row.AddEmpty();
            return Row;
        }

        /// <summary>
        /// Preview row for the reader view, using the reader preview byte count from Install.
        /// </summary>
        private TDRowItem MakeRowReaderPreview()
        {
            TDRowItem Row = new TDRowItem(null);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextPreview);
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyPreviewImageSize.Width + " x " + MyPreviewImageSize.Height);
            Row.AddRowSelectableText(GetByteString(MyPreviewImageReaderByteSize));
            MyReaderByteSize += MyPreviewImageReaderByteSize;
            Row.ItemList[4].Tag = MyPreviewImageReaderByteSize;
            Row.AddEmpty();

            return Row;
        }

        /// <summary>
        /// Summary row for one page and language letter, in the memory view's ten-cell layout. Its
        /// total is the page's in-memory bytes plus the font image's in-memory bytes, so the font
        /// is counted again in every page summary. Its Tag is null, so selecting it clears the
        /// navigation.
        /// </summary>
        private TDRowItem MakeRowMemory(int PageIndex, string Letter)
        {
            TDRowItem Row = new TDRowItem(null);

            Row.AddRowSelectableImage(null, 0);
            Row.AddRowSelectableText(PageIndex.ToString());
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(Letter);
            Row.AddRowSelectableText("");
            Row.AddRowSelectableEmpty();
            // MyMemoryByteSize holds only the current page and letter, because InstallMemoryPage
            // resets it before each pass.
            Row.AddRowSelectableText(GetByteString(MyMemoryByteSize + MyFontImageByteSize));
            Row.AddRowSelectableEmpty();
            Row.AddEmpty();

            Row.ItemList[7].Tag = MyMemoryByteSize + MyFontImageByteSize;
            return Row;
        }

        /// <summary>
        /// Memory row for one image on a page, sized as 4 bytes per pixel of the item's Width and
        /// Height, e.g. 100 x 50 gives 20000 bytes. The multiplication is done in long so large
        /// images do not overflow int.
        /// </summary>
        private TDRowItem MakeRowMemoryImage(int PageIndex, int LineIndex, int ColumnIndex, string Letter, TDHelpImage Image)
        {
            TDRowItem Row = new TDRowItem(Image);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(PageIndex.ToString());
            Row.AddRowSelectableText(LineIndex.ToString());
            Row.AddRowSelectableText(ColumnIndex.ToString());
            Row.AddRowSelectableText(Letter);
            Row.AddRowSelectableText(MyRowTextImage);
            Row.AddRowSelectableText(Image.Width + " x " + Image.Height);
            // The same 4-bytes-per-pixel product is shown here, added to the page total and stored
            // as the sort key in cell 7.
            Row.AddRowSelectableText(GetByteString((long)Image.Width * (long)Image.Height * 4));
            MyMemoryByteSize += (long)Image.Width * (long)Image.Height * 4;
            if (Image.UseDownload)
                Row.AddRowSelectableImage(null, 1);
            else
                Row.AddRowSelectableEmpty();

            Row.AddEmpty();
            Row.ItemList[7].Tag = (long)Image.Width * (long)Image.Height * 4;
            return Row;
        }

        /// <summary>
        /// Memory row for one player, named by media kind and sized at 4 bytes per pixel of the
        /// player's Width and Height, computed in long.
        /// </summary>
        private TDRowItem MakeRowMemoryPlayer(int PageIndex, int LineIndex, int ColumnIndex, string Letter, TDHelpPlayerItem Player)
        {
            TDRowItem Row = new TDRowItem(Player);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(PageIndex.ToString());
            Row.AddRowSelectableText(LineIndex.ToString());
            Row.AddRowSelectableText(ColumnIndex.ToString());
            Row.AddRowSelectableText(Letter);
            switch (Player.PlayerMemory.Type)
            {
            case TDHelpPlayerType.AudioImage:
                Row.AddRowSelectableText(MyRowTextPlayerSound);
                break;
            case TDHelpPlayerType.Audio:
                Row.AddRowSelectableText(MyRowTextPlayerSound);
                break;
            case TDHelpPlayerType.VideoAudio:
                Row.AddRowSelectableText(MyRowTextPlayerVideo);
                break;
            case TDHelpPlayerType.Video:
                Row.AddRowSelectableText(MyRowTextPlayerVideo);
                break;
            case TDHelpPlayerType.Gif:
                Row.AddRowSelectableText(MyRowTextPlayerAnimation);
                break;
            case TDHelpPlayerType.PictureAnimation:
                Row.AddRowSelectableText(MyRowTextPlayerAnimation);
                break;
            }
            // The displayed size is the player item's own Width and Height, not the PlayerMemory
            // size used in the writer and reader views.
            Row.AddRowSelectableText(Player.Width + " x " + Player.Height);
            Row.AddRowSelectableText(GetByteString((long)Player.Width * (long)Player.Height * 4));
            MyMemoryByteSize += (long)Player.Width * (long)Player.Height * 4;

            if (Player.UseDownload || Player.UseStreaming)
                Row.AddRowSelectableImage(null, 1);
            else
                Row.AddRowSelectableEmpty();

            Row.AddEmpty();
            Row.ItemList[7].Tag = (long)Player.Width * (long)Player.Height * 4;
            return Row;
        }

        /// <summary>
        /// Memory row for a page item's background, sized at 4 bytes per pixel of the background
        /// image's stored ImageSize.
        /// </summary>
        private TDRowItem MakeRowMemoryPage(int PageIndex, int LineIndex, int ColumnIndex, string Letter, TDHelpPageItem Page)
        {
            TDRowItem Row = new TDRowItem(Page);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(PageIndex.ToString());
            Row.AddRowSelectableText(LineIndex.ToString());
            Row.AddRowSelectableText(ColumnIndex.ToString());
            Row.AddRowSelectableText(Letter);
            Row.AddRowSelectableText(MyRowTextBackground);
            Row.AddRowSelectableText(Page.ImageMemory.ImageSize.Width + " x " + Page.ImageMemory.ImageSize.Height);
            Row.AddRowSelectableText(GetByteString((long)Page.ImageMemory.ImageSize.Width * (long)Page.ImageMemory.ImageSize.Height * 4));
            MyMemoryByteSize += (long)Page.ImageMemory.ImageSize.Width * (long)Page.ImageMemory.ImageSize.Height * 4;
            Row.AddRowSelectableEmpty();
            Row.AddEmpty();
            Row.ItemList[7].Tag = (long)Page.ImageMemory.ImageSize.Width * (long)Page.ImageMemory.ImageSize.Height * 4;
            return Row;
        }

        /// <summary>
        /// Font row at the top of the memory view; page, line, column and letter cells are empty
        /// and only the font's in-memory size fills cell 7.
        /// </summary>
        private TDRowItem MakeRowMemoryFont()
        {
            TDRowItem Row = new TDRowItem(null);

            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableEmpty();
            Row.AddRowSelectableText(MyRowTextFont);
            Row.AddRowSelectableText(MyFontImageSize.Width + " x " + MyFontImageSize.Height);
            Row.AddRowSelectableText(GetByteString(MyFontImageByteSize));
            Row.AddRowSelectableEmpty();
            Row.AddEmpty();
            Row.ItemList[7].Tag = MyFontImageByteSize;
            return Row;
        }

        /// <summary>
        /// Resets navigation for a new selection: the index goes back to 0, Last is disabled, and
        /// Next is enabled only when enabled and Count is at least 2. For a list of 3 the label
        /// reads 1 / 3; when disabled it reads 0 / 0.
        /// </summary>
        private void EnabledButton(bool Enabled, int Count)
        {
            MyButtonLast.Enabled = false;
            MyButtonNext.Enabled = (Count < 2 ? false : Enabled);
            MyLabelCount.Enabled = Enabled;
            MyItemIndex = 0;

            if (Enabled)
                MyLabelCount.Text = "1 / " + Count;
            else
                MyLabelCount.Text = "0 / 0";
        }

        /// <summary>
        /// Name cell 1 sorted ascending with string.CompareTo, which compares by culture.
        /// </summary>
        private int SortWriterName(TDRowItem X, TDRowItem Y)
        {
            return X.ItemList[1].Text.CompareTo(Y.ItemList[1].Text);
        }

        /// <summary>
        /// Sorts largest first: comparing Y to X reverses the order. Every row needs a long Tag in
        /// cell 4 or the cast fails.
        /// </summary>
        private int SortWriterByteSize(TDRowItem X, TDRowItem Y)
        {
            long ByteSizeX = (long)X.ItemList[4].Tag;
            long ByteSizeY = (long)Y.ItemList[4].Tag;

            // List.Sort is not stable, so rows with equal sizes may change order between sorts.
            return ByteSizeY.CompareTo(ByteSizeX);
        }

        private int SortReaderName(TDRowItem X, TDRowItem Y)
        {
            return X.ItemList[1].Text.CompareTo(Y.ItemList[1].Text);
        }

        private int SortReaderByteSize(TDRowItem X, TDRowItem Y)
        {
            long ByteSizeX = (long)X.ItemList[4].Tag;
            long ByteSizeY = (long)Y.ItemList[4].Tag;

            return ByteSizeY.CompareTo(ByteSizeX);
        }

        /// <summary>
        /// The memory view keeps its name in cell 5, after the page, line, column and letter cells.
        /// </summary>
        private int SortMemoryName(TDRowItem X, TDRowItem Y)
        {
            return X.ItemList[5].Text.CompareTo(Y.ItemList[5].Text);
        }

        /// <summary>
        /// Largest first by the long Tag in cell 7, which every memory row, summaries included,
        /// sets.
        /// </summary>
        private int SortMemoryByteSize(TDRowItem X, TDRowItem Y)
        {
            long ByteSizeX = (long)X.ItemList[7].Tag;
            long ByteSizeY = (long)Y.ItemList[7].Tag;

            return ByteSizeY.CompareTo(ByteSizeX);
        }

        /// <summary>
        /// Adds the frame's border to the sizes the panel step produced, then takes the saved
        /// window size, bounded below by the minimum and above by 16000, and passes it through
        /// GetReferenceWindowSize with the minimum.
        /// </summary>
        private void InstallMainControl()
        {
            MyMainControl = new TDMainDialogControl(true, true, false, false, true, true);
            MyMainControl.CloseEvent += new TDMainDialogControl.CloseHandle(MainControl_CloseEvent);
            MyMainControl.ClickEvent += new TDMainDialogControl.ClickHandle(MainControl_ClickEvent);

            MyWindowSize.Width += MyMainControl.BorderSize.Width;
            MyWindowSize.Height += MyMainControl.BorderSize.Height;

            MyWindowMinimumSize.Width += MyMainControl.BorderSize.Width;
            MyWindowMinimumSize.Height += MyMainControl.BorderSize.Height;

            // The client height is set from the minimum size after the frame has worked out its
            // own minimum.
            MyWindowMinimumSize = MyMainControl.GetMinimumSize(MyWindowMinimumSize);
            MyMainControl.ClientHeight = MyWindowMinimumSize.Height;

            MyWindowSize.Width = MySetting.GetInt32("WindowWidth", MyWindowMinimumSize.Width, 16000, MyWindowSize.Width);
            MyWindowSize.Height = MySetting.GetInt32("WindowHeight", MyWindowMinimumSize.Height, 16000, MyWindowSize.Height);

            MyWindowSize = TDWindowUser.GetReferenceWindowSize(MyWindowSize, MyWindowMinimumSize, 20);
            MyMainControl.ClientControl = MyPanel;
        }

        /// <summary>
        /// Lays out the panel bottom-up. The field ID group is built first, anchored to the bottom,
        /// with Last, Next, the count label, the ID label and the ID box. Its height sets Bottom,
        /// the space left below the column list. The top group then gets the three view buttons,
        /// and the column list fills the space between them.
        /// </summary>
        private void InstallPanelControl()
        {
            MyPanel = new TDPanelControl();

            // Column header plus three rows, so the minimum window height always leaves room for
            // three list rows.
            int BorderSize = MyColumn.ColumnHeight + MyColumn.RowHeight * 3;
            MyPadding = TDGlobalSetting.ZoomPadding(10, 0, 10, 5);
            MyLineX = MyPadding.Left;

            int SymbolLine = TDGlobalSetting.ZoomInt32(5);
            int GroupLine = TDGlobalSetting.ZoomInt32(10);
            int ColumnLine = TDGlobalSetting.ZoomInt32(15);

            // Bottom starts as the group's bottom border plus padding, the distance from the
            // panel's bottom to the control row.
            int Bottom = MakeGroupBottom(1, Group_FieldID) + MyPadding.Bottom;

            MyButtonLast = MakeButtonBottom(Bottom, Symbol_Last, 2);
            MyButtonNext = MakeButtonBottom(Bottom, Symbol_Next, 3);
            // The placeholder text sizes the count label for counts up to four digits.
            MyLabelCount = MakeLabelBottom(Bottom, "1000 / 1000");

            MyLineX += GroupLine;

            MyLabelID = MakeLabelBottom(Bottom, 7);
            // The sample digits set the box's starting width; it then stretches with the window.
            MyValueID = MakeValueBottomSize(Bottom, "1234567890");

            // The minimum width is the width of the bottom row, where MyLineX now stands.
            int WindowMinimumSizeWidth = MyLineX + MyPadding.Right;

            // From here on, Bottom is the full height of the bottom group plus padding, which is
            // where the column list and top group end.
            Bottom = MakeGroupBottomEnd(MyPadding.Bottom, 0);

            MyLineX = MyPadding.Left;
            MyLineY = MyPadding.Top;

            // MyLineY moves inside the top group's border, so the view buttons sit in the group.
            MyLineY = SetGroupSize(0, Group_Memory);

            MyLineX += SymbolLine;

            MyButtonReader = MakeButtonTop(Symbol_Reader, 4);
            MyButtonWriter = MakeButtonTop(Symbol_Writer, 5);
            MyButtonMemory = MakeButtonTop(Symbol_Memory, 6);

            MyLineY += MyButtonLast.Height + SymbolLine;
            // The column list is anchored on all sides: it starts below the buttons and ends
            // ColumnLine above the bottom group, so it takes up all the height that grows with the
            // window.
            MyPanel.AddControl(true, MyPadding.Left, MyLineY, MyPadding.Right, Bottom + ColumnLine, MyColumn);

            MyLineY += ColumnLine;

            SetGroupSizeEnd(Bottom + SymbolLine);

            MyWindowSize = TDGlobalSetting.ZoomSize(600, 600);
            // The default size is 600 x 600 zoomed; the minimum height adds the top area, the
            // bottom group and room for three rows.
            MyWindowMinimumSize = new Size(WindowMinimumSizeWidth, MyLineY + Bottom + BorderSize);
        }

        /// <summary>
        /// Loads the zoomed symbol strip shared by the buttons and the list; the list draws 20 x 20
        /// cells from the same strip, which gives the strip images 0 and 1 used in the rows.
        /// </summary>
        private void InstallColumnControl()
        {
            MySymbolImage = TDGlobalSetting.ZoomImage(Resources.ImageWriterMemoryWindowSmall, Resources.ImageWriterMemoryWindowMiddle, Resources.ImageWriterMemoryWindowLarge, 20, 20);
            MySymbolSize = TDGlobalSetting.ZoomSize(20, 20);

            MyColumn = new TDColumnControl();
            MyColumn.ImageStrip = MySymbolImage;
            MyColumn.ImageStripMode = TDDrawMode.MaskCopy;
            MyColumn.ImageStripRect = TDGlobalSetting.ZoomRectangle(0, 0, 20, 20);
            MyColumn.UseNoUnselected = true;
            MyColumn.SortEvent += new TDColumnControl.SortHandler(Column_SortEvent);
            MyColumn.SelectEvent += new TDColumnControl.ClickHandler(Column_SelectEvent);
            MyColumn.ColumnAutoSize();
            MyColumn.UpdateList();
        }

        /// <summary>
        /// Adds memory rows for one page item and returns its 1-based column number. Image items
        /// give one image row, player items give an optional still image row plus a player row, and
        /// any item whose background image exists gives a background row. Items with an
        /// ItemDictionary are first swapped for the variant stored under Letter.
        /// </summary>
        private int InstallMemoryPageItem(int PageIndex, int LineIndex, int ColumnIndex, string Letter, TDHelpPageItem PageItem)
        {
            // Incremented first, so the first item on a line is column 1.
            ColumnIndex++;

            switch (PageItem.Item.Type)
            {
            case TDHelpPageType.Image:
                TDHelpImage Image = (TDHelpImage)PageItem.Item;
                // Language variants: with an ItemDictionary the row shows the variant for the
                // current letter instead of the base image.
                if (Image.ItemDictionary != null)
                    Image = Image.ItemDictionary[Letter];

                MyColumn.AddRowItem(MakeRowMemoryImage(PageIndex, LineIndex, ColumnIndex, Letter, Image));
                break;

            // A player can have a still image; when present it gets its own image row before the
            // player row, both with the same position cells.
            case TDHelpPageType.Player:
                Image = ((TDHelpPlayer)PageItem.Item).Image;
                if (Image != null)
                {
                    if (Image.ItemDictionary != null)
                        Image = Image.ItemDictionary[Letter];

                    MyColumn.AddRowItem(MakeRowMemoryImage(PageIndex, LineIndex, ColumnIndex, Letter, Image));
                }

                TDHelpPlayerItem Player = ((TDHelpPlayer)PageItem.Item).Item;
                
                if (Player.ItemDictionary != null)
                    Player = Player.ItemDictionary[Letter];

                MyColumn.AddRowItem(MakeRowMemoryPlayer(PageIndex, LineIndex, ColumnIndex, Letter, Player));
                break;
            }

            // The background lookup happens after the switch and uses the page item's own language
            // variant, even when the switch has already added rows.
            if (PageItem.ItemDictionary != null)
                PageItem = PageItem.ItemDictionary[Letter];

            if (PageItem.ImageMemory != null)
                MyColumn.AddRowItem(MakeRowMemoryPage(PageIndex, LineIndex, ColumnIndex, Letter, PageItem));

            return ColumnIndex;
        }

        /// <summary>
        /// Returns the 1-based line number; empty lines still take a number, so line numbers match
        /// the page's line positions.
        /// </summary>
        private int InstallMemoryLine(int PageIndex, int LineIndex, string Letter, TDHelpPageLine Line)
        {
            LineIndex++;

            if (Line.ItemList.Count == 0)
                return LineIndex;

            int ColumnIndex = 0;

            foreach (TDHelpPageItem Item in Line.ItemList)
                ColumnIndex = InstallMemoryPageItem(PageIndex, LineIndex, ColumnIndex, Letter, Item);

            return LineIndex;
        }

        /// <summary>
        /// Adds the memory rows of one page and returns its 1-based number; a null page still takes
        /// a number. With no languages there is one pass with an empty letter, otherwise one pass
        /// per language key, each reset to a zero total.
        /// </summary>
        private int InstallMemoryPage(int PageIndex, TDHelpPage Page)
        {
            PageIndex++;

            if (Page == null)
                return PageIndex;

            // Line numbering starts again for each pass, so every language's rows are numbered the
            // same way.
            if (Arguments.Main.LanguageDictionary.Count == 0)
            {
                int LineIndex = 0;

                MyMemoryByteSize = 0;
                foreach (TDHelpPageLine Line in Page.ItemList)
                    LineIndex = InstallMemoryLine(PageIndex, LineIndex, "", Line);

                // A page or language whose items add no bytes gets no summary row, even though its
                // detail rows, if any, are already in the list.
                if (MyMemoryByteSize == 0)
                    return PageIndex;

                MyColumn.AddRowItem(MakeRowMemory(PageIndex, ""));

                return PageIndex;
            }

            // One summary row per language that has bytes, added right after that language's
            // detail rows.
            foreach (string Letter in Arguments.Main.LanguageDictionary.Keys)
            {
                int LineIndex = 0;

                MyMemoryByteSize = 0;
                foreach (TDHelpPageLine Line in Page.ItemList)
                    LineIndex = InstallMemoryLine(PageIndex, LineIndex, Letter, Line);

                if (MyMemoryByteSize == 0)
                    continue;

                MyColumn.AddRowItem(MakeRowMemory(PageIndex, Letter));
            }

            return PageIndex;
        }

        /// <summary>
        /// Walks the directory tree depth first, each node's page before its children, so page
        /// numbers follow the tree order: for A with child B, then C, the pages are 1, 2 and 3.
        /// Null or empty lists leave the number unchanged.
        /// </summary>
        private int InstallMemoryDirectory(int PageIndex, List<TDHelpDirectoryItem> ItemList)
        {
            if (ItemList == null)
                return PageIndex;

            if (ItemList.Count == 0)
                return PageIndex;

            foreach (TDHelpDirectoryItem Item in ItemList)
            {
                PageIndex = InstallMemoryPage(PageIndex, Item.Page);
                PageIndex = InstallMemoryDirectory(PageIndex, Item.ItemList);
            }

            return PageIndex;
        }

        /// <summary>
        /// Prepares the window for one showing. With languages, the current language letter is
        /// applied and memory removed before the font and memory item are measured. Then the font
        /// and preview sizes are taken, the memory item is built, the saved view is filled, and the
        /// field ID box is reset.
        /// </summary>
        private void Install(MiveTixMemoryArgs Args)
        {
            Arguments = Args;

            if (Args.Main.LanguageDictionary.Count > 0)
            {
                Args.Main.MakeLanguage(Args.Main.LanguageLetter);
                Args.Main.RemoveMemory();
            }

            // The font image gives two sizes: SLargeByteSize for memory and the PNG length for the
            // writer and reader views; with no image all three values are zero.
            TDDrawImage FontImage = Args.Main.Library.MakeImage();

            if (FontImage != null)
            {
                MyFontImageSize = FontImage.Size;
                MyFontImageByteSize = FontImage.SLargeByteSize;
                MyFontByteSize = FontImage.ToArrayImage(ImageFormat.Png).LongLength;
            }
            else
            {
                MyFontImageSize = new Size();
                MyFontImageByteSize = 0;
                MyFontByteSize = 0;
            }

            // Reads PreviewByteArray and PreviewLoadByteArray whenever PreviewLoadImage is set, so
            // both arrays must then be present.
            if (Args.Main.PreviewLoadImage != null)
            {
                MyPreviewImageSize = Args.Main.PreviewLoadImage.Size;
                MyPreviewImageReaderByteSize = Args.Main.PreviewByteArray.LongLength;
                MyPreviewImageWriterByteSize = Args.Main.PreviewLoadByteArray.LongLength;
            }
            else
            {
                MyPreviewImageSize = new Size();
                MyPreviewImageReaderByteSize = 0;
                MyPreviewImageWriterByteSize = 0;
            }

            // Must come before the view is filled, because ButtonWriter and ButtonReader walk the
            // memory item's dictionaries.
            MyMemoryItem = Args.Main.MakeMemoryItem();

            // Refills whichever view was active last, so a reused dialog opens on the same view.
            switch (MyInstallIndex)
            {
            case Install_Writer:
                ButtonWriter();
                break;

            case Install_Reader:
                ButtonReader();
                break;

            case Install_Memory:
                ButtonMemory();
                break;
            }

            // The field ID box is enabled only when the document has page items;
            // ValueID_ChangedEvent checks IDs against the same dictionary.
            bool Enabled = (Args.Main.PageItemDictionary.Count == 0 ? false : true);

            MyLabelID.Enabled = Enabled;
            MyValueID.Enabled = Enabled;
            MyValueID.Value = string.Empty;

            MyMainControl.DrawControl();
        }

        /// <summary>
        /// Handles a writer row that has a Tag: casts it to the list type found in MySelectIndex,
        /// sets up navigation for its length, and sends the first entry. A list must have at least
        /// one entry since index 0 is read.
        /// </summary>
        private void ColumnWriter(object Tag)
        {
            switch (MySelectIndex)
            {
            case Type_ImageList:
                MyImageList = (List<TDHelpImage>)Tag;
                EnabledButton(true, MyImageList.Count);
                Arguments.Update(MiveTixMemoryUpdate.Image, MyImageList[0]);
                break;

            case Type_PlayerList:
                MyPlayerList = (List<TDHelpPlayerItem>)Tag;
                EnabledButton(true, MyPlayerList.Count);
                Arguments.Update(MiveTixMemoryUpdate.Player, MyPlayerList[0]);
                break;

            case Type_PageList:
                MyPageList = (List<TDHelpPageItem>)Tag;
                EnabledButton(true, MyPageList.Count);
                Arguments.Update(MiveTixMemoryUpdate.Page, MyPageList[0]);
                break;
            }

            MyPanel.DrawControl();
        }

        /// <summary>
        /// Same handling as ColumnWriter for reader rows, which have the same Tag kinds.
        /// </summary>
        private void ColumnReader(object Tag)
        {
            switch (MySelectIndex)
            {
            case Type_ImageList:
                MyImageList = (List<TDHelpImage>)Tag;
                EnabledButton(true, MyImageList.Count);
                Arguments.Update(MiveTixMemoryUpdate.Image, MyImageList[0]);
                break;

            case Type_PlayerList:
                MyPlayerList = (List<TDHelpPlayerItem>)Tag;
                EnabledButton(true, MyPlayerList.Count);
                Arguments.Update(MiveTixMemoryUpdate.Player, MyPlayerList[0]);
                break;

            case Type_PageList:
                MyPageList = (List<TDHelpPageItem>)Tag;
                EnabledButton(true, MyPageList.Count);
                Arguments.Update(MiveTixMemoryUpdate.Page, MyPageList[0]);
                break;
            }

            MyPanel.DrawControl();
        }

        /// <summary>
        /// Memory rows carry single items, so the Tag is sent as it is and navigation stays off.
        /// </summary>
        private void ColumnMemory(object Tag)
        {
            switch (MySelectIndex)
            {
            case Type_Image:
                Arguments.Update(MiveTixMemoryUpdate.Image, Tag);
                break;

            case Type_Player:
                Arguments.Update(MiveTixMemoryUpdate.Player, Tag);
                break;

            case Type_Page:
                Arguments.Update(MiveTixMemoryUpdate.Page, Tag);
                break;
            }
        }

        /// <summary>
        /// Steps back one entry and sends it. This relies on the Last button being disabled at
        /// index 0, which keeps the index from going negative; reaching 0 disables Last again.
        /// </summary>
        private void ButtonLast()
        {
            switch (MySelectIndex)
            {
            case Type_ImageList:
                MyItemIndex--;
                Arguments.Update(MiveTixMemoryUpdate.Image, MyImageList[MyItemIndex]);
                MyLabelCount.Text = (MyItemIndex + 1) + " / " + MyImageList.Count;
                MyButtonNext.Enabled = true;

                // Reaching the first entry disables Last, e.g. going from 2 / 3 to 1 / 3.
                if (MyItemIndex == 0)
                {
                    MyButtonLast.Enabled = false;
                    break;
                }
                break;

            case Type_PlayerList:
                MyItemIndex--;
                Arguments.Update(MiveTixMemoryUpdate.Player, MyPlayerList[MyItemIndex]);
                MyLabelCount.Text = (MyItemIndex + 1) + " / " + MyPlayerList.Count;
                MyButtonNext.Enabled = true;

                if (MyItemIndex == 0)
                {
                    MyButtonLast.Enabled = false;
                    break;
                }
                break;

            case Type_PageList:
                MyItemIndex--;
                Arguments.Update(MiveTixMemoryUpdate.Page, MyPageList[MyItemIndex]);
                MyLabelCount.Text = (MyItemIndex + 1) + " / " + MyPageList.Count;
                MyButtonNext.Enabled = true;

                if (MyItemIndex == 0)
                    MyButtonLast.Enabled = false;

                break;
            }
        }

        /// <summary>
        /// Steps forward one entry and sends it; Next is disabled when the last entry is reached,
        /// which keeps the index in range.
        /// </summary>
        private void ButtonNext()
        {
            switch (MySelectIndex)
            {
            case Type_ImageList:
                MyItemIndex++;
                Arguments.Update(MiveTixMemoryUpdate.Image, MyImageList[MyItemIndex]);
                MyLabelCount.Text = (MyItemIndex + 1) + " / " + MyImageList.Count;
                MyButtonLast.Enabled = true;

                // In a list of 3, going from 2 / 3 to 3 / 3 reaches index 2, which equals Count -
                // 1 and disables Next.
                if (MyItemIndex == MyImageList.Count - 1)
                {
                    MyButtonNext.Enabled = false;
                    break;
                }
                break;

            case Type_PlayerList:
                MyItemIndex++;
                Arguments.Update(MiveTixMemoryUpdate.Player, MyPlayerList[MyItemIndex]);
                MyLabelCount.Text = (MyItemIndex + 1) + " / " + MyPlayerList.Count;
                MyButtonLast.Enabled = true;

                if (MyItemIndex == MyPlayerList.Count - 1)
                {
                    MyButtonNext.Enabled = false;
                    break;
                }
                break;

            case Type_PageList:
                MyItemIndex++;
                Arguments.Update(MiveTixMemoryUpdate.Page, MyPageList[MyItemIndex]);
                MyLabelCount.Text = (MyItemIndex + 1) + " / " + MyPageList.Count;
                MyButtonLast.Enabled = true;

                if (MyItemIndex == MyPageList.Count - 1)
                    MyButtonNext.Enabled = false;

                break;
            }
        }

        /// <summary>
        /// Shows the writer view: the toggle buttons are set, navigation cleared, the total reset,
        /// seven columns defined, and one row added per list in the memory item. The summary row
        /// comes last so it can show the full total.
        /// </summary>
        private void ButtonWriter()
        {
            MyButtonReader.Selected = false;
            MyButtonWriter.Selected = true;
            MyButtonMemory.Selected = false;
            EnabledButton(false, 0);

            MyInstallIndex = Install_Writer;
            // The total is reset before any row is made, because the Make methods add to it.
            MyWriterByteSize = 0;

            MyColumn.ClearList();

            // Narrow first column sized to 30 zoomed pixels minus the text padding, holding the
            // centered summary image.
            TDColumnItem ColumnItem = new TDColumnItem(TDGlobalSetting.ZoomInt32(30) - MyColumn.ColumnTextPadding.Horizontal, null);
            ColumnItem.ImageHorizontalAlignment = TDHorizontalAlignment.Center;
            ColumnItem.ImageVerticalAlignment = TDVerticalAlignment.Middle;
            MyColumn.AddColumnItem(ColumnItem);

            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.Small, MyLanguage[8], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[9], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[10], MyLanguage[11], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.Fixed | TDColumnStyleFlags.Long, " ", null));
            ColumnItem = new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[12], null);
            ColumnItem.ImageHorizontalAlignment = TDHorizontalAlignment.Center;
            ColumnItem.ImageVerticalAlignment = TDVerticalAlignment.Middle;
            MyColumn.AddColumnItem(ColumnItem);
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, "", null));

            // Font and preview rows come first, so their sizes are in the total before the summary
            // row.
            MyColumn.AddRowItem(MakeRowWriterFont());
            MyColumn.AddRowItem(MakeRowWriterPreview());

            foreach (List<TDHelpImage> ItemList in MyMemoryItem.FieldImageDictionary.Values)
                MyColumn.AddRowItem(MakeRowWriterFieldImage(ItemList));

            foreach (List<TDHelpImage> ItemList in MyMemoryItem.FieldImageOriginalDictionary.Values)
                MyColumn.AddRowItem(MakeRowWriterFieldImageOriginal(ItemList));

            foreach (List<TDHelpPageItem> ItemList in MyMemoryItem.PageImageDictionary.Values)
                MyColumn.AddRowItem(MakeRowWriterPageImage(ItemList));

            foreach (List<TDHelpPlayerItem> ItemList in MyMemoryItem.PlayerMemoryDictionary.Values)
                MyColumn.AddRowItem(MakeRowWriterPlayer(ItemList));

            // Added after all the rows that add to MyWriterByteSize.
            MyColumn.AddRowItem(MakeRowWriter());
            MyColumn.ColumnAutoSize();
            MyColumn.UpdateAutoSize();
            MyColumn.UpdateList();
        }

        /// <summary>
        /// Shows the reader view: same shape as the writer view but with six columns, no download
        /// column, and no original-image rows.
        /// </summary>
        private void ButtonReader()
        {
            MyButtonReader.Selected = true;
            MyButtonWriter.Selected = false;
            MyButtonMemory.Selected = false;
            EnabledButton(false, 0);

            MyInstallIndex = Install_Reader;
            MyReaderByteSize = 0;

            MyColumn.ClearList();

            TDColumnItem ColumnItem = new TDColumnItem(TDGlobalSetting.ZoomInt32(30) - MyColumn.ColumnTextPadding.Horizontal, null);
            ColumnItem.ImageHorizontalAlignment = TDHorizontalAlignment.Center;
            ColumnItem.ImageVerticalAlignment = TDVerticalAlignment.Middle;
            MyColumn.AddColumnItem(ColumnItem);

            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.Small, MyLanguage[8], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[9], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[10], MyLanguage[11], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.Fixed | TDColumnStyleFlags.Long, " ", null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, "", null));

            MyColumn.AddRowItem(MakeRowReaderFont());
            MyColumn.AddRowItem(MakeRowReaderPreview());

            // Only the memory item's field, page and player lists are listed here; the original
            // images are left out of the reader view.
            foreach (List<TDHelpImage> ItemList in MyMemoryItem.FieldImageDictionary.Values)
                MyColumn.AddRowItem(MakeRowReaderFieldImage(ItemList));

            foreach (List<TDHelpPageItem> ItemList in MyMemoryItem.PageImageDictionary.Values)
                MyColumn.AddRowItem(MakeRowReaderPageImage(ItemList));

            foreach (List<TDHelpPlayerItem> ItemList in MyMemoryItem.PlayerMemoryDictionary.Values)
                MyColumn.AddRowItem(MakeRowReaderPlayer(ItemList));

            MyColumn.AddRowItem(MakeRowReader());
            MyColumn.ColumnAutoSize();
            MyColumn.UpdateAutoSize();
            MyColumn.UpdateList();
        }

        /// <summary>
        /// Shows the memory view with ten columns: the leading image, page, line, column, letter,
        /// name, size, bytes, download and a blank column. Rows come from walking the whole
        /// directory tree; MyMemoryByteSize is reset per page inside InstallMemoryPage.
        /// </summary>
        private void ButtonMemory()
        {
            TDHelpMain Main = Arguments.Main;

            MyButtonReader.Selected = false;
            MyButtonWriter.Selected = false;
            MyButtonMemory.Selected = true;
            EnabledButton(false, 0);

            MyInstallIndex = Install_Memory;

            MyColumn.ClearList();

            TDColumnItem ColumnItem = new TDColumnItem(TDGlobalSetting.ZoomInt32(30) - MyColumn.ColumnTextPadding.Horizontal, null);
            ColumnItem.ImageHorizontalAlignment = TDHorizontalAlignment.Center;
            ColumnItem.ImageVerticalAlignment = TDVerticalAlignment.Middle;
            MyColumn.AddColumnItem(ColumnItem);

            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[13], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[14], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[15], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[16], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.Small, MyLanguage[8], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.Medium, MyLanguage[10], null));
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.Fixed | TDColumnStyleFlags.Long, " ", null));
            ColumnItem = new TDColumnItem(TDColumnStyleFlags.None, MyLanguage[12], null);
            ColumnItem.ImageHorizontalAlignment = TDHorizontalAlignment.Center;
            ColumnItem.ImageVerticalAlignment = TDVerticalAlignment.Middle;
            MyColumn.AddColumnItem(ColumnItem);
            MyColumn.AddColumnItem(new TDColumnItem(TDColumnStyleFlags.None, "", null));

            // The font row is added once at the top; its bytes also go into every page summary.
            MyColumn.AddRowItem(MakeRowMemoryFont());
            // Page numbering starts at 0 here and InstallMemoryPage increments first, so the first
            // page is 1.
            InstallMemoryDirectory(0, Main.DirectoryList);
            MyColumn.ColumnAutoSize();
            MyColumn.UpdateAutoSize();
            MyColumn.UpdateList();
        }

        /// <summary>
        /// Saves the window size and active view for the next run, then clears the list and drops
        /// the references to the shown data; Install sets them again on the next show.
        /// </summary>
        private void MainControl_CloseEvent()
        {
            MySetting.SetInt32("WindowWidth", MyWindow.Width);
            MySetting.SetInt32("WindowHeight", MyWindow.Height);
            MySetting.SetInt32("InstallIndex", MyInstallIndex);
            MyColumn.ClearList();

            MyImageList = null;
            MyPlayerList = null;
            MyPageList = null;
            MyMemoryItem = null;
            Arguments = null;
        }

        /// <summary>
        /// Acts on release only; the help field opens the window's help topic.
        /// </summary>
        private void MainControl_ClickEvent(bool Down, TDWindowFieldType FieldType)
        {
            if (Down)
                return;

            if (FieldType == TDWindowFieldType.Help)
                TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "InfoWindow");
        }

        /// <summary>
        /// Clicking a group title opens the help topic for that group; for the view group the topic
        /// follows whichever view button is selected.
        /// </summary>
        private void Group_ClickEvent(TDGroupControl Sender)
        {
            switch (Sender.Index)
            {
            case Group_Memory:
                if (MyButtonReader.Selected)
                    TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "InfoReader");

                if (MyButtonWriter.Selected)
                    TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "InfoWriter");

                if (MyButtonMemory.Selected)
                    TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "InfoMemory");

                break;

            case Group_FieldID:
                TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "InfoField");
                break;
            }
        }

        /// <summary>
        /// Acts on release only. Rows with a null Tag (font, preview and summary rows) clear the
        /// navigation; other rows are handled by the active view's Column method.
        /// </summary>
        private void Column_SelectEvent(TDColumnControl Control, bool Down, MouseButtons Button, int RowIndex, TDRowItem RowItem, int SubIndex, TDRowSubItem SubItem)
        {
            if (Down)
                return;

            if (RowItem.Tag == null)
            {
                EnabledButton(false, 0);
                MyPanel.DrawControl();
                return;
            }

            // Every non-null Tag must be one of the six registered types; the dictionary indexer
            // throws for any other type.
            MySelectIndex = MyTypeDictionary[RowItem.Tag.GetType()];

            switch (MyInstallIndex)
            {
            case Install_Writer:
                ColumnWriter(RowItem.Tag);
                break;

            case Install_Reader:
                ColumnReader(RowItem.Tag);
                break;

            case Install_Memory:
                ColumnMemory(RowItem.Tag);
                break;
            }
        }

        /// <summary>
        /// The sort kind depends on the view: the name column sorts by name, and any other column
        /// sorts by byte size, largest first. RowList is sorted in place.
        /// </summary>
        private void Column_SortEvent(TDColumnControl Control, ref bool UserSort, int ColumnIndex, List<TDRowItem> RowList)
        {
            UserSort = true;

            switch (MyInstallIndex)
            {
            case Install_Writer:
                if (ColumnIndex == 1)
                    RowList.Sort(SortWriterName);
                else
                    RowList.Sort(SortWriterByteSize);

                break;

            case Install_Reader:
                if (ColumnIndex == 1)
                    RowList.Sort(SortReaderName);
                else
                    RowList.Sort(SortReaderByteSize);

                break;

            case Install_Memory:
                // In the memory view the name is in column 5, so clicking the page, line, column,
                // letter or size headers also sorts by bytes.
                if (ColumnIndex == 5)
                    RowList.Sort(SortMemoryName);
                else
                    RowList.Sort(SortMemoryByteSize);

                break;
            }
        }

        /// <summary>
        /// Runs the action for the button's Index and then redraws the panel, since every action
        /// can change button states or the list.
        /// </summary>
        private void Button_ClickEvent(TDButtonControl Sender)
        {
            switch (Sender.Index)
            {
            case Symbol_Last:
                ButtonLast();
                break;

            case Symbol_Next:
                ButtonNext();
                break;

            case Symbol_Reader:
                ButtonReader();
                break;

            case Symbol_Writer:
                ButtonWriter();
                break;

            case Symbol_Memory:
                ButtonMemory();
                break;
            }

            MyPanel.DrawControl();
        }

        /// <summary>
        /// Marks the entered text as an error unless it is a key of the document's page item
        /// dictionary.
        /// </summary>
        private void ValueID_ChangedEvent(object Value, ref bool Error)
        {
            string FieldID = (string)Value;

            Error = !Arguments.Main.PageItemDictionary.ContainsKey(FieldID);
        }

        /// <summary>
        /// Sends the accepted field ID to the caller through Arguments.
        /// </summary>
        private void ValueID_ValueEvent(TDValueControl Sender, object Value)
        {
            Arguments.Update(MiveTixMemoryUpdate.FieldID, Value);
        }

        /// <summary>
        /// Drops the shared instance, so the next ShowDialog builds a new window.
        /// </summary>
        public static void RemoveDialog()
        {
            MyMemoryWindow = null;
        }

        /// <summary>
        /// Shows the dialog modally, reusing one shared instance between calls, and returns true
        /// only when it closes with DialogResult.OK.
        /// </summary>
        public static bool ShowDialog(MiveTixMemoryArgs Args)
        {
            if (MyMemoryWindow != null)
            {
                // For a reused window, Manual start position makes WinForms use its current
                // Location, so it opens where it was last shown.
                MyMemoryWindow.MyWindow.StartPosition = FormStartPosition.Manual;
                MyMemoryWindow.Install(Args);
            }
            else
            {
                MyMemoryWindow = new MiveTixMemoryWindow();
                MyMemoryWindow.MyWindow.KeepAlive = true;
                MyMemoryWindow.Install(Args);
            }

            // Blocks until the window closes, and any result other than OK returns false.
            if (MyMemoryWindow.MyWindow.ShowDialog() == DialogResult.OK)
                return true;
            else
                return false;
        }
    }
}
