/*
 * Holds the state of a page control, a TDDrawControl built on a TDMainScroll, that edits or shows
 * a page of lines and items. It has a writer mode, a read-only mode, a language list, a
 * full-screen view and a media player. Hover codes are plain Int32 values that repeat from one
 * mode to the next, so each one has meaning only within its mode. The constructor builds the list
 * of installable languages from the neutral cultures and then runs the install steps in a fixed
 * order. It starts the two image threads last. The ReadOnly and UseLanguage setters switch mode
 * and then rebuild the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using TDMedia;

namespace MiveTix
{
    public partial class MiveTixPageControl : TDDrawControl
    {
        // 호버 코드 (writer mode; the field IDs of MakeLineFields and MakeItemFields)
        private const Int32 HOVERNONE = 0;
        /// <summary>
        /// Codes are distinct inside this writer group, but the same numbers return in the
        /// read-only and language groups below, so a code must always be read together with the
        /// mode that produced it.
        /// </summary>
        private const Int32 HOVERLINE = 1;
        private const Int32 HOVERLINEREMOVE = 2;
        private const Int32 HOVERLINEINSERTITEM = 3;
        private const Int32 HOVERLINEINSERTTOP = 4;
        private const Int32 HOVERLINEINSERTBOTTOM = 5;
        private const Int32 HOVERLINESIZETOP = 6;
        private const Int32 HOVERLINESIZEBOTTOM = 7;
        private const Int32 HOVERLINEHEIGHT = 8;
        private const Int32 HOVERITEM = 9;
        private const Int32 HOVERITEMREMOVE = 10;
        private const Int32 HOVERITEMSETTING = 11;
        private const Int32 HOVERITEMOPEN = 12;
        private const Int32 HOVERITEMEXTRA = 13;
        private const Int32 HOVERITEMEDIT = 14;
        private const Int32 HOVERITEMINSERTLEFT = 15;
        private const Int32 HOVERITEMINSERTRIGHT = 16;
        private const Int32 HOVERITEMSIZELEFT = 17;
        private const Int32 HOVERITEMSIZERIGHT = 18;
        private const Int32 HOVERITEMBORDERLEFT = 19;
        private const Int32 HOVERITEMBORDERRIGHT = 20;
        private const Int32 HOVERITEMBORDERTOP = 21;
        private const Int32 HOVERITEMBORDERBOTTOM = 22;

        // 호버 코드 (read-only mode; 4-10 are the player field IDs)
        private const Int32 HOVERREADLINK = 1;
        private const Int32 HOVERREADKEEP = 2;

        // 호버 코드 (language view; 1-4 are the buttons)
        private const Int32 HOVERLANGUAGENONE = 0;
        /// <summary>
        /// HOVERLANGUAGENONE is the value the UseLanguage setter resets the hover index to.
        /// HOVERLANGUAGEINSTALL and HOVERLANGUAGEITEMCHOOSE also serve there as the third argument
        /// of UpdateLanguageList.
        /// </summary>
        private const Int32 HOVERLANGUAGEINSTALL = 1;
        private const Int32 HOVERLANGUAGEITEMCHOOSE = 2;
        private const Int32 HOVERLANGUAGEITEMDEFAULT = 3;
        private const Int32 HOVERLANGUAGEITEMREMOVE = 4;
        private const Int32 HOVERLANGUAGEITEM = 5;

        // 항목 필드 ID
        private const Int32 Item_Edit = 14;
        /// <summary>
        /// These IDs have the same values as HOVERITEMEDIT through HOVERITEMBORDERBOTTOM (14-22),
        /// so an item field ID can be compared directly with a writer hover code; change both sets
        /// together.
        /// </summary>
        private const Int32 Item_InsertLeft = 15;
        private const Int32 Item_InsertRight = 16;
        private const Int32 Item_SizeLeft = 17;
        private const Int32 Item_SizeRight = 18;
        private const Int32 Item_BorderLeft = 19;
        private const Int32 Item_BorderRight = 20;
        private const Int32 Item_BorderTop = 21;
        private const Int32 Item_BorderBottom = 22;

        // 이벤트
        public event SelectHandle SelectEvent;
        public event ShowFieldHandle ShowFieldEvent;
        public event LanguageHandle LanguageChooseEvent;
        public event LanguageHandle LanguageDisplayEvent;
        public event LanguageHandle LanguageRemoveEvent;

        // 컨트롤 상태
        private uint MyBackColor;
        private int MyWidth;
        private int MyHeight;
        private bool MyMouseDown;

        private int MyBorderSize;
        private int MyButtonDistance;
        private TDDrawColor MyButtonDrawColor;
        private TDDrawColor MyButtonDrawColorHover;
        private TDDrawColor MyButtonDrawColorPress;
        private Point MyButtonRoundLocation;
        private Point MyButtonShadowLocation;
        private Size MyButtonSize;
        private Point MyButtonSymbolLocation;
        private TDHelpDownloadImage MyDownloadImage;
        private List<TDHelpDownloadImage> MyDownloadImageList;
        private TDHelpDownloadImageThread MyDownloadImageThread;
        private TDField[] MyFieldArray;
        private TDHelpFieldImageThread MyFieldImageThread;
        private TDDrawImage MyFullScreenImage;
        private int MyFullScreenIndex;
        private TDHelpPageItem MyFullScreenItem;
        private TDDrawMode MyFullScreenMode;
        private Padding MyFullScreenPadding;
        private ITDHelpPageItem MyFullScreenPageItem;
        private Rectangle MyFullScreenRect;
        private Point MyFullScreenScroll;
        private bool MyFullScreenZoom;
        private TDGifThread MyGifThread;
        private uint MyHoverAlphaColor;
        private uint MyHoverBorderColor;
        private uint MyHoverColor;
        private int MyHoverIndex;
        private TDHelpPageItem MyHoverItem;
        private TDHelpPageLine MyHoverLine;
        private int MyHoverPageIndex;
        private TDHelpPageItem MyHoverPageItem;
        private int MyHoverPosX;
        private int MyHoverPosY;
        private Rectangle MyHoverRect;
        private TDHelpPageVarious MyHoverVarious;
        private TDInternetThread MyImageInternet;
        private Size MyImageItemSize;
        private TDDrawImage MyImageStrip;
        /// <summary>
        /// Text table for this control, indexed by MiveTixLanguage constants and filled from
        /// HelpWriterPageControlText in the constructor.
        /// </summary>
        private string[] MyLanguage;
        private uint MyLanguageBackColor;
        private uint MyLanguageBorderColor;
        private int MyLanguageButtonDistance;
        private int MyLanguageButtonHeight;
        private Padding MyLanguageButtonPadding;
        private Size MyLanguageButtonRound;
        private int[] MyLanguageButtonSymbolArray;
        private Point MyLanguageButtonSymbolLocation;
        private string[] MyLanguageButtonTextArray;
        private int[] MyLanguageButtonWidthArray;
        private int MyLanguageColumnHeight;
        private Padding MyLanguageColumnPadding;
        private string MyLanguageColumnText;
        private int MyLanguageColumnWidth;
        private MiveTixLanguageItem MyLanguageDefaultItem;
        private uint MyLanguageDisableTextColor;
        private TDDrawColor MyLanguageDrawColor;
        private uint MyLanguageHoverBorderColor;
        private int MyLanguageHoverIndex;
        private MiveTixLanguageItem MyLanguageHoverItem;
        /// <summary>
        /// The install list receives every neutral culture found by the constructor and the main
        /// list starts empty. MyLanguageList is a reference to one of the two, not a copy, so a
        /// change made through it changes that list itself.
        /// </summary>
        private List<MiveTixLanguageItem> MyLanguageInstallList;
        private List<MiveTixLanguageItem> MyLanguageList;
        private Padding MyLanguageListPadding;
        /// <summary>
        /// Grows to the widest language name plus MyImageItemSize.Width while the constructor fills
        /// the install list.
        /// </summary>
        private int MyLanguageListWidth;
        private List<MiveTixLanguageItem> MyLanguageMainList;
        private int MyLanguageRowHeight;
        private uint MyLanguageSelectBorderColor;
        private int MyLanguageSelectButtonIndex;
        private MiveTixLanguageItem MyLanguageSelectItem;
        private uint MyLanguageShadowColor;
        private Point MyLanguageShadowLocation;
        private Size MyLanguageSize;
        private uint MyLanguageTextColor;
        private Padding MyLanguageTextPadding;
        private uint MyLineBackColor;
        private uint MyLineBorderColor;
        private TDHelpMain MyMainItem;
        private Point MyMouseDownLocation;
        private int MyMouseDownScrollX;
        private int MyMouseDownScrollY;
        private int MyMouseDownValue;
        private uint MyMoveAlphaColor;
        private bool MyMoveDisplay;
        private int MyMoveDisplayOriginal;
        private int MyMoveDisplayValue;
        private int MyMoveDisplayWidth;
        private TDHelpPageItem MyMoveHoverItem;
        private TDHelpPageLine MyMoveHoverLine;
        private int MyMoveIndex;
        private TDHelpPageItem MyMoveItem;
        private TDHelpPageLine MyMoveLine;
        private Point MyMoveLocation;
        private Rectangle MyMoveRect;
        private int MyMoveSymbolIndex;
        private string MyOpenPath;
        private TDHelpPage MyPage;
        private TDHelpPageImageThread MyPageImageThread;
        private Padding MyPagePadding;
        private TDPictureAnimationThread MyPictureAnimationThread;
        /// <summary>
        /// Player state: the media file, the download and internet fetch data, the position, volume
        /// and repeat flags, and the rectangles of the player and its fields, each with a backup
        /// copy.
        /// </summary>
        private uint MyPlayerBackColor;
        private int MyPlayerButtonDistanceX;
        private int MyPlayerButtonHover;
        private Point MyPlayerButtonLocation;
        private Point MyPlayerButtonShadow;
        private TDDownloadMemory MyPlayerDownload;
        private long MyPlayerDownloadPosition;
        private long MyPlayerDuration;
        private bool MyPlayerError;
        private TDDrawImage MyPlayerErrorImage;
        private Point MyPlayerErrorShadowLocation;
        private TDField[] MyPlayerFieldArray;
        private Rectangle MyPlayerFieldRect;
        private Rectangle MyPlayerFieldRectBackup;
        private string MyPlayerFilePath;
        private TDDrawImage MyPlayerImage;
        private TDInternetThread MyPlayerInternet;
        private Dictionary<string, string> MyPlayerInternetDictionary;
        private string MyPlayerInternetFolder;
        private string MyPlayerInternetLetter;
        private string MyPlayerInternetMainFolder;
        private Random MyPlayerInternetRandom;
        private long MyPlayerInternetTime;
        private string MyPlayerInternetUrl;
        private bool MyPlayerInternetWait;
        private int MyPlayerInternetWaitIndex;
        private long MyPlayerInternetWaitTime;
        private TDHelpPlayerItem MyPlayerItem;
        private TDFileMemory MyPlayerMemory;
        private Size MyPlayerMinSize;
        private TDDrawMode MyPlayerMode;
        private TDHelpPageItem MyPlayerPageItem;
        private long MyPlayerPosition;
        private int MyPlayerPositionDistance;
        private int MyPlayerPositionHeight;
        private int MyPlayerPositionMin;
        private Padding MyPlayerPositionPadding;
        private int MyPlayerPositionY;
        private Rectangle MyPlayerRect;
        private Rectangle MyPlayerRectBackup;
        private bool MyPlayerRepeat;
        private RectangleF MyPlayerSourceRect;
        private TDPlayerState MyPlayerState;
        private int MyPlayerStripEndX;
        private bool MyPlayerThreadRun;
        private double MyPlayerVolume;
        private int MyPlayerVolumeItemWidth;
        private Padding MyPlayerVolumePadding;
        /// <summary>
        /// Selects the mode. The ReadOnly-prefixed and Writeable-prefixed fields below hold the
        /// matching metrics of each mode (zoom and display factors, wait image, border size), so
        /// both sets stay ready for a switch.
        /// </summary>
        private bool MyReadOnly;
        private Point MyReadOnlyActionLocation;
        private int MyReadOnlyBorderSize;
        private int MyReadOnlyButtonDistance;
        private TDDrawColor MyReadOnlyButtonDrawColor;
        private TDDrawColor MyReadOnlyButtonDrawColorHover;
        private TDDrawColor MyReadOnlyButtonDrawColorPress;
        private Point MyReadOnlyButtonRoundLocation;
        private Point MyReadOnlyButtonShadowLocation;
        private Size MyReadOnlyButtonSize;
        private double MyReadOnlyDisplayFactor;
        private Size MyReadOnlyImageItemSize;
        private TDDrawImage MyReadOnlyImageItemStrip;
        private Padding MyReadOnlyPagePadding;
        private TDDrawImage MyReadOnlyWaitImage;
        private Size MyReadOnlyWaitImageSize;
        private Point MyReadOnlyWaitShadowLocation;
        private double MyReadOnlyZoomFactor;
        private uint MySelectAlphaColor;
        private uint MySelectBorderAlphaColor;
        private uint MySelectColor;
        private bool MySelectEdit;
        private uint MySelectHoverAlphaColor;
        private uint MySelectHoverColor;
        private TDHelpPageItem MySelectItem;
        private TDHelpPageLine MySelectLine;
        private int MySelectLinePos;
        private int MySelectLineSize;
        private int MySelectPosX;
        private int MySelectPosY;
        private bool MySelectRemove;
        private MiveTixPageSettingArgs MySettingArgs;
        private uint MySizeBackColor;
        private uint MySizeBorderColor;
        private int MySizeLineHeight;
        private int MySizeLineWidth;
        private Padding MySizePadding;
        private uint MySizeShadowColor;
        private uint MySizeTextColor;
        private TDSoundThread MySoundThread;
        private System.Windows.Forms.Timer MyTimer;
        private List<TDHelpPageItem> MyTimerList;
        private TDTipItem MyTipItem;
        private bool MyUseLanguage;
        private TDValueControl MyValueControl;
        private TDVideoThread MyVideoThread;
        private int MyWriteableBorderSize;
        private double MyWriteableDisplayFactor;
        private Size MyWriteablePageItemSize;
        private int MyWriteablePageItemWidth;
        private TDDrawImage MyWriteableWaitImage;
        private Size MyWriteableWaitImageSize;
        private Point MyWriteableWaitShadowLocation;
        private double MyWriteableZoomFactor;

        // 생성자
        public MiveTixPageControl(TDMainScroll Scroll) : base(Scroll)
        {
            MyLanguage = MiveTixLanguage.HelpWriterPageControlText;
            // A single settings-args object is created for the control's lifetime and its update
            // event is wired once, so every later settings edit reaches SettingArgs_UpdateEvent
            // through this instance.
            MySettingArgs = new MiveTixPageSettingArgs();
            MySettingArgs.UpdateEvent += new MiveTixPageSettingArgs.UpdateHandle(SettingArgs_UpdateEvent);

            // 언어 목록: every neutral language can be added to a document
            MyLanguageMainList = new List<MiveTixLanguageItem>();
            MyLanguageInstallList = new List<MiveTixLanguageItem>();
            // Starts as an alias of the main list, so the view shows the chosen languages and not
            // the install list.
            MyLanguageList = MyLanguageMainList;

            // The writer metrics come first, InstallColor reads the button and column heights.
            InstallWriteable();
            // GetCultures with NeutralCultures also returns the invariant culture, whose Name is
            // empty. The first test skips it.
            foreach (CultureInfo Culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                // Script variants (az-Cyrl, az-Latn) share the language's letter and name.
                if (Culture.Name.Length == 0 || Culture.Name.IndexOf('-') >= 0)
                {
                    continue;
                }
                // The row width is the native name's text width in MyFont plus the left and right
                // text padding. For example, padding 8 + 8 around a name 60 wide gives 76.
                Int32 NameWidth = MyLanguageTextPadding.Left + GetTextWidth(MyFont, Culture.NativeName) + MyLanguageTextPadding.Right;
                MyLanguageInstallList.Add(new MiveTixLanguageItem(Culture.Name, Culture.NativeName, NameWidth));
                // Keeps a running maximum. With an image item width of 20, a 76-wide name raises
                // the list width to 96 unless a wider name was already seen.
                if (NameWidth + MyImageItemSize.Width > MyLanguageListWidth)
                {
                    MyLanguageListWidth = NameWidth + MyImageItemSize.Width;
                }
            }
            InstallColor();
            InstallReadOnly();
            // The player and internet setup follow the read-only setup, and the field and page
            // image threads start only after every install step has set its values.
            InstallPlayer();
            InstallInternet();
            StartFieldImageThread();
            StartPageImageThread();
        }

        public bool ReadOnly
        {
            get { return MyReadOnly; }
            set
            {
                // Setting the same value does nothing, so no display update or re-render happens.
                if (MyReadOnly == value)
                {
                    return;
                }
                // The zoom of the new mode is set before the images are rendered again.
                MyReadOnly = value;
                UpdateDisplay();
                // ReadOnlyBegin or ReadOnlyEnd runs after UpdateDisplay has switched the factors.
                // UpdateList then runs in both directions.
                if (MyReadOnly)
                {
                    ReadOnlyBegin();
                }
                else
                {
                    ReadOnlyEnd();
                }
                UpdateList();
            }
        }

        public bool UseLanguage
        {
            get { return MyUseLanguage; }
            set
            {
                if (MyUseLanguage == value)
                {
                    return;
                }
                MyUseLanguage = value;
                // Only turning the language view on resets the hover state and rebuilds the
                // language list. Turning it off just refreshes the page list.
                if (MyUseLanguage)
                {
                    // The third argument is 1 (install list) for an empty language list and 2 otherwise.
                    MyLanguageHoverItem = null;
                    MyLanguageHoverIndex = HOVERLANGUAGENONE;
                    UpdateLanguageList(true, false, MyLanguageMainList.Count == 0 ? HOVERLANGUAGEINSTALL : HOVERLANGUAGEITEMCHOOSE);
                }
                UpdateList();
            }
        }

        public string OpenPath
        {
            get { return MyOpenPath; }
            // Stored exactly as given; no check is made on the path.
            set { MyOpenPath = value; }
        }

        public TDHelpPageLine SelectLine
        {
            get { return MySelectLine; }
        }

        public TDHelpPageItem SelectItem
        {
            get { return MySelectItem; }
        }

        public bool HasPage
        {
            // True once a page is loaded; a null MyPage means there is no page.
            get { return MyPage != null; }
        }

        public bool UseFullscreen
        {
            // Full-screen view is active exactly while MyFullScreenItem is set.
            get { return MyFullScreenItem != null; }
        }

        public bool UsePlayer
        {
            // The player counts as open exactly while MyPlayerItem is set.
            get { return MyPlayerItem != null; }
        }

        /// <summary>
        /// Takes the document's unzoomed padding and stores it zoomed, as UpdateDisplay does.
        /// </summary>
        public Padding ReadOnlyPagePadding
        {
            // Write-only. It uses MyReadOnlyZoomFactor as it stands at the moment of the set, so
            // it must be set after that factor is known.
            set { MyReadOnlyPagePadding = TDGlobalSetting.ZoomPadding(MyReadOnlyZoomFactor, value); }
        }

        /// <summary>
        /// Declared with new, so it hides the base member. Code that holds this control as a
        /// TDDrawControl reaches the base property and not MyBackColor.
        /// </summary>
        public new uint BackColor
        {
            get { return MyBackColor; }
            set { MyBackColor = value; }
        }
    }
}
