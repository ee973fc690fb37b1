/*
 * Edits one page field of a help document in a modal, reusable dialog. The field can be empty, an
 * image, a media player with an optional preview image, or formatted text, and it can carry extra
 * settings: hover offsets, tip text, a link path and a field id. ShowDialog creates one shared
 * instance and calls Install, which copies the field into the controls and private fields. The
 * user then edits through buttons, check boxes, value boxes and the tool bar, and ButtonApply
 * rebuilds the field through the Make* methods and writes it back into Arguments.Item. Image and
 * player data come from local files, the picture-paint editor or a download on a TDInternetThread,
 * whose callbacks drive the progress window and the loading. Remove clears the large buffers after
 * Apply, Cancel or close.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDMediaPlayer;
using TDPicturePaint;
using TDTextWriter;

namespace MiveTix
{
    /// <summary>
    /// The instance passes itself to TDProgressWindow.Show as its ITDProgress. ProgressCancel is
    /// the public member that stops both download threads from there.
    /// </summary>
    public class MiveTixPageItemWindow : ITDProgress
    {
        /// <summary>
        /// Indices into the symbol image strip MySymbolImage, used for the image buttons and tool
        /// items. Tool_ItemGroupSelect switches on a tool item's ImageIndex against Image_Empty,
        /// Image_Image, Image_Player and Image_Text. Those four values must therefore stay equal to
        /// the images passed to the four page-type toggle buttons in SetTool.
        /// </summary>
        private const int Image_Empty = 0;
        private const int Image_Text = 1;
        private const int Image_Image = 2;
        private const int Image_Player = 3;
        private const int Image_TextFont = 4;
        private const int Image_ImagePreview = 5;
        private const int Image_Language = 6;
        private const int Image_Delete = 7;
        private const int Image_Open = 8;
        private const int Image_Refresh = 9;
        private const int Image_Setting = 10;
        private const int Image_FieldSize = 11;
        private const int Image_Play = 12;

        /// <summary>
        /// Slots in MyToolArray. Slots 0 to 3 are the page-type toggle group, which
        /// UpdateToolToggleSelect clears with a fixed loop of four, so they must stay first and
        /// contiguous. Tool_FieldWidth and Tool_FieldHeight are also written into their items'
        /// ImageIndex, so Tool_ItemValueChanged can tell the two value fields apart.
        /// </summary>
        private const int Tool_Empty = 0;
        private const int Tool_Image = 1;
        private const int Tool_Player = 2;
        private const int Tool_Text = 3;
        private const int Tool_FieldSize = 4;
        private const int Tool_FieldWidth = 5;
        private const int Tool_FieldHeight = 6;
        private const int Tool_MaxCount = 7;

        /// <summary>
        /// Slots in MyButtonArray. Each value is also stored as the button's Index, which
        /// Button_ClickEvent switches on. Button_MaxCount sizes the array and must stay one past
        /// the last index.
        /// </summary>
        private const int Button_Apply = 0;
        private const int Button_Cancel = 1;
        private const int Button_ImageOpen = 2;
        private const int Button_ImageEdit = 3;
        private const int Button_ImageLanguage = 4;
        private const int Button_ImageRefresh = 5;
        private const int Button_ImagePreview = 6;
        private const int Button_PlayerOpen = 7;
        private const int Button_PlayerEdit = 8;
        private const int Button_PlayerRun = 9;
        private const int Button_PlayerColor = 10;
        private const int Button_PlayerLanguage = 11;
        private const int Button_PlayerPreview = 12;
        private const int Button_PlayerRefresh = 13;
        private const int Button_TextEdit = 14;
        private const int Button_TextLanguage = 15;
        private const int Button_VariousDelete = 16;
        private const int Button_VariousTipTextLanguage = 17;
        private const int Button_VariousLinkPathLanguage = 18;
        private const int Button_MaxCount = 19;

        /// <summary>
        /// Slots in MyLabelArray, filled by the SetLabel and SetLabelSize helpers during layout.
        /// Label_MaxCount sizes the array.
        /// </summary>
        private const int Label_ImageUrl = 0;
        private const int Label_ImageSize = 1;
        private const int Label_ImageByteSize = 2;
        private const int Label_ImageCompress = 3;
        private const int Label_ImageOriginalSize = 4;
        private const int Label_ImageOriginalByteSize = 5;
        private const int Label_PlayerUrl = 6;
        private const int Label_PlayerImageSize = 7;
        private const int Label_PlayerOriginalSize = 8;
        private const int Label_PlayerOperation = 9;
        private const int Label_PlayerInfo = 10;
        private const int Label_VariousHover = 11;
        private const int Label_VariousFullscreen = 12;
        private const int Label_VariousTipText = 13;
        private const int Label_VariousLink = 14;
        private const int Label_VariousFieldID = 15;
        private const int Label_MaxCount = 16;

        /// <summary>
        /// Slots in MyGroupArray and the Index of each group control. Group_ClickEvent uses them to
        /// pick the help topic to open.
        /// </summary>
        private const int Group_Image = 0;
        private const int Group_Player = 1;
        private const int Group_Text = 2;
        private const int Group_Various = 3;
        private const int Group_MaxCount = 4;

        /// <summary>
        /// Slots in MyValueArray. The integer entries are dispatched by Int32_ValueEvent through
        /// the control's Index. The three string entries (field id, link path, tip text) have no
        /// value event and are only read at Apply.
        /// </summary>
        private const int Value_ImageWidth = 0;
        private const int Value_ImageHeight = 1;
        private const int Value_ImageQuality = 2;
        private const int Value_PlayerImageWidth = 3;
        private const int Value_PlayerImageHeight = 4;
        private const int Value_VariousHoverX = 5;
        private const int Value_VariousHoverY = 6;
        private const int Value_VariousFieldID = 7;
        private const int Value_VariousLinkPath = 8;
        private const int Value_VariousTipText = 9;
        private const int Value_MaxCount = 10;

        /// <summary>
        /// Slots in MyCheckedArray and each check box's Index, which Checked_Changed switches on.
        /// Only the resize, JPEG, PNG, player-resize and fullscreen boxes react immediately; the
        /// rest are read only when the field is built.
        /// </summary>
        private const int Checked_ImageResize = 0;
        private const int Checked_ImageExpanded = 1;
        private const int Checked_ImageJpeg = 2;
        private const int Checked_ImagePng = 3;
        private const int Checked_PlayerImageResize = 4;
        private const int Checked_PlayerImageExpanded = 5;
        private const int Checked_PlayerRepeat = 6;
        private const int Checked_PlayerPosition = 7;
        private const int Checked_PlayerVolume = 8;
        private const int Checked_TextResize = 9;
        private const int Checked_VariousFullscreen = 10;
        private const int Checked_VariousShowVertical = 11;
        private const int Checked_VariousShowHorizontal = 12;
        private const int Checked_MaxCount = 13;

        /// <summary>
        /// The one shared dialog instance, created lazily by ShowDialog and reinstalled for every
        /// later call instead of being rebuilt.
        /// </summary>
        private static MiveTixPageItemWindow MyPageWindow;
        /// <summary>
        /// Set by an Apply through the Option field (ButtonApply(false)) and reset at each
        /// ShowDialog. ShowDialog then returns true even if the user closes with Cancel after
        /// applying.
        /// </summary>
        private bool MyApplied;
        private TDWindowUser MyWindow;
        public TDWindowUser WindowUser
        {
            get { return MyWindow; }
        }
        public MiveTixPageItemArgs Arguments { get; set; }

        private TDMainDialogControl MyMainControl;
        /// <summary>
        /// Computed once: the panel layout gives the client size, and InstallMainControl adds the
        /// border, derives the minimum and maximum, and merges the saved size.
        /// </summary>
        private Size MyWindowSize;
        private Size MyWindowMaximumSize;
        private Size MyWindowMinimumSize;

        private TDPanelControl MyPanel;
        private TDToolControl MyTool;
        private TDGroupControl[] MyGroupArray;
        private TDButtonControl[] MyButtonArray;
        private TDLabelControl[] MyLabelArray;
        private TDValueControl[] MyValueArray;
        private TDCheckedControl[] MyCheckedArray;
        private TDToolItem[] MyToolArray;
        private TDDrawImage MySymbolImage;
        private Size MySymbolSize;
        private Padding MyPadding;
        /// <summary>
        /// Layout cursor used only while the constructor builds the panel. MyGroupY is the top of
        /// the group being laid out, MyLineX and MyLineY are the next control's position, and
        /// MyLineWidth is the widest right edge seen so far.
        /// </summary>
        private int MyGroupY;
        private int MyLineX;
        private int MyLineY;
        private int MyLineWidth;

        /// <summary>
        /// True when the current image came from a download. EnabledImageCompression then disables
        /// JPEG and PNG recompression, and MakeImage stores the image through MakeDownloadImage
        /// instead of MakeFieldImage.
        /// </summary>
        private bool MyUseImageDownload;
        private bool MyUseImageEdit;
        /// <summary>
        /// Whether the stored bytes are meant as JPEG or PNG. They start from the loaded file's
        /// format and follow the two compression check boxes, which keep them mutually exclusive.
        /// </summary>
        private bool MyUseImageJpeg;
        private bool MyUseImagePng;
        private TDDrawMode MyImageMode;
        /// <summary>
        /// Source path or URL of the current image. It is null after an edit in the paint window,
        /// and EnabledImage then disables the refresh button.
        /// </summary>
        private string MyImageUrl;
        /// <summary>
        /// The image shown and measured now, and the exact bytes MakeImage stores. After a JPEG or
        /// PNG recompression these bytes differ from MyImageOriginalByteArray.
        /// </summary>
        private TDDrawImage MyImage;
        private TDDrawImageFormat MyImageFormat;
        private byte[] MyImageByteArray;
        private TDSliderBarControl MyImageSlider;
        /// <summary>
        /// JPEG quality from 20 to 100, kept in step with MyImageSlider and the quality value box.
        /// </summary>
        private int MyImageJpegQuality;

        /// <summary>
        /// The uncompressed source: every JPEG or PNG re-encode starts from MyImageOriginal, so
        /// repeated quality changes never compress an already compressed copy. After a fresh load
        /// or edit these fields refer to the same objects as the current-image fields.
        /// </summary>
        private TDDrawMode MyImageOriginalMode;
        private TDDrawImage MyImageOriginal;
        private TDDrawImageFormat MyImageOriginalFormat;
        private byte[] MyImageOriginalByteArray;

        private bool MyUsePlayerDownload;
        private bool MyUsePlayerStreaming;
        private TDHelpPlayerType MyPlayerType;
        /// <summary>
        /// Length of the loaded media. TimeSpan(long) reads it as ticks for the info label. Zero
        /// means no media is loaded: EnabledPlayer, UpdatePlayer and ButtonApply all treat zero as
        /// "no player".
        /// </summary>
        private long MyPlayerDuration;
        private TimeSpan MyPlayerTimeSpan;
        /// <summary>
        /// The whole local file or the edited result in memory. LoadPlayerStreaming leaves it null,
        /// and the download paths set MyUsePlayerDownload instead of filling it.
        /// </summary>
        private byte[] MyPlayerByteArray;
        private Size MyPlayerSize;
        private string MyPlayerUrl;
        /// <summary>
        /// Maps a lower-case file extension, without its dot, to the player kind expected for a
        /// download. StartPlayerInternet tests the URL against it.
        /// </summary>
        private Dictionary<string, TDPlayerType> MyPlayerTypeDictionary;
        private TDColorArgs MyPlayerColorArgs;
        /// <summary>
        /// Worker that analyses a partly downloaded movie or audio file. It exists only between
        /// PlayerInternetMessageTrigger and VideoThread_ResultEvent.
        /// </summary>
        private MiveTixVideoThread MyVideoThread;

        private TDFontTextLetterArgs MyTextArgs;
        /// <summary>
        /// Last path chosen in a file dialog. It is read from and saved to the "FilePath" setting
        /// and is the starting folder when no current URL exists.
        /// </summary>
        private string MyOpenPath;
        /// <summary>
        /// Width and height of the page field. It is the target box for every fitted size and the
        /// size given to new items, and it is edited through the tool bar values.
        /// </summary>
        private Size MyFieldSize;

        /// <summary>
        /// Per-download state for the image and player threads. All of it is cleared once the
        /// download ends, fails or is cancelled.
        /// </summary>
        private string MyImageInternetUrl;
        private TDInternetThread MyImageInternet;
        private TDDownloadMemory MyImageDownload;
        private TDPlayerType MyPlayerInternetType;
        private string MyPlayerInternetUrl;
        private TDInternetThread MyPlayerInternet;
        private TDDownloadMemory MyPlayerDownload;

        /// <summary>
        /// The page type chosen on the tool bar. ButtonApply builds an item of this type, which can
        /// differ from the type of Arguments.Item.Item.
        /// </summary>
        private TDHelpPageType MyPageType;
        private TDSetting MySetting;
        private string[] MyLanguage;

        /// <summary>
        /// The order matters. InstallPanelControl computes MyWindowSize from the layout,
        /// InstallMainControl adds borders and saved sizes to it, and only then can the window be
        /// created and sized.
        /// </summary>
        public MiveTixPageItemWindow()
        {
            MyLanguage = MiveTixLanguage.HelpWriterPageItemWindowText;
            MySetting = TDSetting.GetModuleAlways("MiveTixPageItemWindow");
            MyOpenPath = MySetting.GetString("FilePath", string.Empty);
            InstallFileExtension();
            InstallPanelControl();
            InstallMainControl();

            // The window takes its sizing limits, its region and its first size from the main
            // control. ShowDialog later keeps this same window alive between calls.
            MyWindow = new TDWindowUser("");
            MyWindow.ShowIcon = false;
            MyWindow.ShowInTaskbar = false;
            MyWindow.Device.MainControl = MyMainControl;
            MyWindow.Device.MinimumSize = MyWindowMinimumSize;
            MyWindow.Device.MaximumSize = MyWindowMaximumSize;
            MyWindow.Device.Region = MyMainControl.Region;
            MyWindow.Device.ResizeWindow(0, 0, MyWindowSize.Width, MyWindowSize.Height);
        }

        /// <summary>
        /// Formats a byte count with binary steps. For example, 1536 gives 1536 / 1024 = 1.5, shown
        /// as "1.5 KB", and 2048 gives "2 KB" because the "#,#.#" pattern drops an empty decimal.
        /// Counts of zero or below give "0 Byte", and values under 1024 give "n Bytes".
        /// </summary>
        private string GetByteString(long ByteSize)
        {
            if (ByteSize <= 0)
            {
                return "0 Byte";
            }
            if (ByteSize < 1024)
            {
                return ByteSize + " Bytes";
            }
            if (ByteSize < 1048576)
            {
                double Size = (double)ByteSize / 1024;
                return Size.ToString("#,#.#") + " KB";
            }
            if (ByteSize < 1073741824)
            {
                double Size = (double)ByteSize / 1048576;
                return Size.ToString("#,#.#") + " MB";
            }
            else
            {
                double Size = (double)ByteSize / 1073741824;
                return Size.ToString("#,#.#") + " GB";
            }
        }

        /// <summary>
        /// Fits a Width x Height source into the NewWidth x NewHeight box while keeping the aspect
        /// ratio, and returns the box unchanged if either source side is zero. Callers pass
        /// int.MaxValue for one side to fix only the other. The products are computed in long
        /// because int.MaxValue times a side would overflow int, and every result side is at least
        /// 1.
        /// </summary>
        private Size GetImageSize(int Width, int Height, int NewWidth, int NewHeight)
        {
            if (Width == 0 || Height == 0)
            {
                return new Size(NewWidth, NewHeight);
            }

            long Value;
            // A portrait source is tried height-first. For 300 x 600 in a 400 x 400 box, 300 * 400
            // / 600 = 200 fits, so the result is 200 x 400.
            if (Width < Height)
            {
                Value = (long)Width * NewHeight / Height;
                if (Value == 0)
                {
                    Value = 1;
                }
                if (Value <= NewWidth)
                {
                    return new Size((int)Value, NewHeight);
                }
            }
            // Width-first attempt, also used for landscape sources. For 800 x 600 in a 400 x 400
            // box, 600 * 400 / 800 = 300 fits, so the result is 400 x 300.
            Value = (long)Height * NewWidth / Width;
            if (Value == 0)
            {
                Value = 1;
            }
            if (Value <= NewHeight)
            {
                return new Size(NewWidth, (int)Value);
            }
            // Reached when the width-bound height is taller than the box, so the height becomes
            // the limit.
            Value = (long)Width * NewHeight / Height;
            if (Value == 0)
            {
                Value = 1;
            }
            return new Size((int)Value, NewHeight);
        }

        /// <summary>
        /// Builds the player info label as the media kind, five spaces, then hours:minutes:seconds
        /// from MyPlayerTimeSpan. For example, a 125-second video gives "Video     00:02:05". An
        /// unlisted type leaves only the time.
        /// </summary>
        private string GetPlayerInfo()
        {
            string Info = string.Empty;

            switch (MyPlayerType)
            {
                case TDHelpPlayerType.Audio: Info = "Sound"; break;
                case TDHelpPlayerType.AudioImage: Info = "Sound / Image"; break;
                case TDHelpPlayerType.Video: Info = "Video"; break;
                case TDHelpPlayerType.VideoAudio: Info = "Video / Audio"; break;
                case TDHelpPlayerType.Gif: Info = "Gif"; break;
                case TDHelpPlayerType.PictureAnimation: Info = "Picture Animation"; break;
            }
            Info = Info + "     " + MyPlayerTimeSpan.Hours.ToString("D2") + ":" + MyPlayerTimeSpan.Minutes.ToString("D2") + ":"
                + MyPlayerTimeSpan.Seconds.ToString("D2");

            return Info;
        }

        /// <summary>
        /// Switches the whole image group, including the open and edit buttons, then passes the
        /// same flag to EnabledImage for the data-dependent controls.
        /// </summary>
        private void EnabledImageGroup(bool Enabled)
        {
            EnabledGroup(Group_Image, Enabled);
            EnabledButton(Button_ImageOpen, Enabled);
            EnabledButton(Button_ImageEdit, Enabled);
            EnabledLabel(Label_ImageUrl, Enabled);
            EnabledLabel(Label_ImageOriginalSize, Enabled);
            EnabledLabel(Label_ImageOriginalByteSize, Enabled);
            EnabledImage(Enabled);
        }

        /// <summary>
        /// Applies the image-group rules. Refresh needs a URL. Without a loaded image, the size
        /// labels and options are disabled. The width and height boxes are editable only when
        /// resize is checked, and the expanded option only when resize is unchecked.
        /// </summary>
        private void EnabledImage(bool Enabled)
        {
            if (MyImageUrl == null)
            {
                EnabledButton(Button_ImageRefresh, false);
            }
            else
            {
                EnabledButton(Button_ImageRefresh, Enabled);
            }
            EnabledButton(Button_ImageLanguage, Enabled);

            if (MyImage == null)
            {
                Enabled = false;
            }
            EnabledLabel(Label_ImageSize, Enabled);
            EnabledLabel(Label_ImageByteSize, Enabled);

            if (GetCheckedState(Checked_ImageResize))
            {
                EnabledImageSize(Enabled);
                EnabledChecked(Checked_ImageExpanded, false);
            }
            else
            {
                EnabledImageSize(false);
                EnabledChecked(Checked_ImageExpanded, Enabled);
            }
            EnabledChecked(Checked_ImageResize, Enabled);
            EnabledImageCompression(Enabled);
        }

        private void EnabledImageSize(bool Enabled)
        {
            EnabledValue(Value_ImageWidth, Enabled);
            EnabledValue(Value_ImageHeight, Enabled);
        }

        /// <summary>
        /// Compression rules: downloaded images are never recompressed. PNG stays available unless
        /// the original already is PNG and PNG is in use. JPEG needs the image's draw mode to be
        /// Copy and is off when the original is JPEG and JPEG is in use. The slider, the quality
        /// box and the preview button follow the JPEG box.
        /// </summary>
        private void EnabledImageCompression(bool Enabled)
        {
            if (MyUseImageDownload)
            {
                Enabled = false;
            }
            EnabledLabel(Label_ImageCompress, Enabled);
            EnabledChecked(Checked_ImagePng, Enabled && ((MyImageOriginalFormat != TDDrawImageFormat.Png) || !MyUseImagePng));

            if (MyImageMode != TDDrawMode.Copy)
            {
                Enabled = false;
            }
            if ((MyImageOriginalFormat == TDDrawImageFormat.Jpeg) && MyUseImageJpeg)
            {
                Enabled = false;
            }
            EnabledChecked(Checked_ImageJpeg, Enabled);

            MyImageSlider.Enabled = Enabled && GetCheckedState(Checked_ImageJpeg);
            EnabledValue(Value_ImageQuality, MyImageSlider.Enabled);
            EnabledButton(Button_ImagePreview, MyImageSlider.Enabled);
        }

        /// <summary>
        /// Switches the player group, including the open and edit buttons, and hands the rest to
        /// EnabledPlayer.
        /// </summary>
        private void EnabledPlayerGroup(bool Enabled)
        {
            EnabledGroup(Group_Player, Enabled);
            EnabledButton(Button_PlayerOpen, Enabled);
            EnabledButton(Button_PlayerEdit, Enabled);
            EnabledLabel(Label_PlayerUrl, Enabled);
            EnabledPlayer(Enabled);
        }

        /// <summary>
        /// The run, color, language and preview buttons follow the flag alone. The size and option
        /// controls also need a loaded medium (a non-zero duration), and the width and height boxes
        /// need resize checked, as in EnabledImage.
        /// </summary>
        private void EnabledPlayer(bool Enabled)
        {
            if (MyPlayerUrl == null)
            {
                EnabledButton(Button_PlayerRefresh, false);
            }
            else
            {
                EnabledButton(Button_PlayerRefresh, Enabled);
            }
            EnabledButton(Button_PlayerRun, Enabled);
            EnabledButton(Button_PlayerColor, Enabled);
            EnabledButton(Button_PlayerLanguage, Enabled);
            EnabledButton(Button_PlayerPreview, Enabled);

            if (MyPlayerDuration == 0)
            {
                Enabled = false;
            }
            EnabledLabel(Label_PlayerImageSize, Enabled);

            if (GetCheckedState(Checked_PlayerImageResize))
            {
                EnabledPlayerSize(Enabled);
                EnabledChecked(Checked_PlayerImageExpanded, false);
            }
            else
            {
                EnabledPlayerSize(false);
                EnabledChecked(Checked_PlayerImageExpanded, Enabled);
            }
            EnabledLabel(Label_PlayerOperation, Enabled);
            EnabledLabel(Label_PlayerInfo, Enabled);
            EnabledChecked(Checked_PlayerImageResize, Enabled);
            EnabledChecked(Checked_PlayerRepeat, Enabled);
            EnabledChecked(Checked_PlayerPosition, Enabled);
            EnabledChecked(Checked_PlayerVolume, Enabled);
        }

        private void EnabledPlayerSize(bool Enabled)
        {
            EnabledLabel(Label_PlayerOriginalSize, Enabled);
            EnabledValue(Value_PlayerImageWidth, Enabled);
            EnabledValue(Value_PlayerImageHeight, Enabled);
        }

        private void EnabledTextGroup(bool Enabled)
        {
            EnabledGroup(Group_Text, Enabled);
            EnabledButton(Button_TextEdit, Enabled);
            EnabledButton(Button_TextLanguage, Enabled);
            EnabledText(Enabled);
        }

        /// <summary>
        /// The text resize option is only offered once text exists, so an empty text argument
        /// disables it whatever the flag.
        /// </summary>
        private void EnabledText(bool Enabled)
        {
            if (MyTextArgs.IsEmpty)
            {
                EnabledChecked(Checked_TextResize, false);
            }
            else
            {
                EnabledChecked(Checked_TextResize, Enabled);
            }
        }

        /// <summary>
        /// Refreshes the image labels. With no image, the group is disabled, the labels are blanked
        /// and the size boxes are set to zero. Otherwise it assumes both byte arrays are set: the
        /// byte label shows the bytes Apply would store and the original label shows the source
        /// size, so a recompression is visible as a smaller number.
        /// </summary>
        private void UpdateImage()
        {
            if (MyImage == null)
            {
                EnabledImage(false);
                UpdateLabel(Label_ImageUrl, "");
                UpdateLabel(Label_ImageByteSize, "");
                UpdateLabel(Label_ImageOriginalSize, "");
                UpdateLabel(Label_ImageOriginalByteSize, "");
                UpdateValueInt32(Value_ImageWidth, 0);
                UpdateValueInt32(Value_ImageHeight, 0);
            }
            else
            {
                UpdateLabel(Label_ImageUrl, MyImageUrl);
                UpdateLabel(Label_ImageOriginalByteSize, GetByteString(MyImageOriginalByteArray.LongLength));
                UpdateLabel(Label_ImageOriginalSize, MyImage.Width + " x " + MyImage.Height);
                UpdateLabel(Label_ImageByteSize, GetByteString(MyImageByteArray.LongLength));
            }
        }

        /// <summary>
        /// Needs a loaded image. With resize checked the boxes get the image fitted into the field:
        /// for example, 1600 x 900 in a 400 x 300 field gives 400 x 225. Without resize they get
        /// the native size.
        /// </summary>
        private void UpdateImageSize()
        {
            if (GetCheckedState(Checked_ImageResize))
            {
                Size Value = GetImageSize(MyImage.Width, MyImage.Height, MyFieldSize.Width, MyFieldSize.Height);
                UpdateValueInt32(Value_ImageWidth, Value.Width);
                UpdateValueInt32(Value_ImageHeight, Value.Height);
            }
            else
            {
                UpdateValueInt32(Value_ImageWidth, MyImage.Width);
                UpdateValueInt32(Value_ImageHeight, MyImage.Height);
            }
        }

        /// <summary>
        /// Blanks the player labels and zeroes the boxes when no medium is loaded, otherwise shows
        /// its source, native size and info line. The width and height boxes are left alone when
        /// media exists, so user edits survive.
        /// </summary>
        private void UpdatePlayer()
        {
            if (MyPlayerDuration == 0)
            {
                EnabledPlayer(false);
                UpdateLabel(Label_PlayerUrl, "");
                UpdateLabel(Label_PlayerOriginalSize, "");
                UpdateLabel(Label_PlayerInfo, "");

                UpdateValueInt32(Value_PlayerImageWidth, 0);
                UpdateValueInt32(Value_PlayerImageHeight, 0);
            }
            else
            {
                UpdateLabel(Label_PlayerUrl, MyPlayerUrl);
                UpdateLabel(Label_PlayerOriginalSize, MyPlayerSize.Width + " x " + MyPlayerSize.Height);
                UpdateLabel(Label_PlayerInfo, GetPlayerInfo());
            }
        }

        /// <summary>
        /// Decodes a local image file. On failure it resets the cursor, shows the load error and
        /// returns false, leaving the current image untouched. On success the current and original
        /// fields point at the same image and bytes, which means "not recompressed".
        /// </summary>
        private bool LoadImageFile(string FilePath)
        {
            byte[] Array = new byte[0];
            TDDrawImageFormat Format = TDDrawImageFormat.Unknow;

            TDDrawImage Image = TDDrawImage.FromFile(FilePath, ref Array, ref Format);
            if (Image == null)
            {
                MyWindow.Device.Cursor = Cursors.Default;
                TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorImageLoad], FilePath);
                return false;
            }

            MyUseImageJpeg = false;
            MyUseImagePng = false;

            // The compression boxes are set to match the file's own format, so an unchanged Apply
            // stores the source bytes.
            switch (Format)
            {
                case TDDrawImageFormat.Png:
                    {
                        UpdateChecked(Checked_ImageJpeg, false);
                        UpdateChecked(Checked_ImagePng, true);

                        MyUseImagePng = true;
                    }
                    break;
                case TDDrawImageFormat.Jpeg:
                    {
                        UpdateChecked(Checked_ImageJpeg, true);
                        UpdateChecked(Checked_ImagePng, false);

                        MyUseImageJpeg = true;

                        // A JPEG source sets quality to 100 in the field, the slider and the value
                        // box. CheckedImageJpeg then keeps the original bytes rather than
                        // re-encoding them.
                        MyImageJpegQuality = 100;
                        MyImageSlider.Value = 100;
                        MyImageSlider.DrawControl();
                        MyValueArray[Value_ImageQuality].Value = 100;
                        MyValueArray[Value_ImageQuality].DrawControl();
                    }
                    break;
                default:
                    {
                        UpdateChecked(Checked_ImageJpeg, false);
                        UpdateChecked(Checked_ImagePng, false);
                    }
                    break;
            }

            MyImageUrl = FilePath;
            MyImageMode = Image.GetDrawMode();
            MyImage = Image;
            MyImageByteArray = Array;
            MyImageFormat = Format;
            MyImageOriginalMode = MyImageMode;
            MyImageOriginal = MyImage;
            MyImageOriginalFormat = MyImageFormat;
            MyImageOriginalByteArray = MyImageByteArray;

            MyUseImageEdit = false;
            MyUseImageDownload = false;
            return true;
        }

        /// <summary>
        /// The download counterpart of LoadImageFile. An unreadable memory and an undecodable
        /// format give separate errors, and both hide the progress window first. On success the
        /// image is marked as downloaded, which later disables recompression and selects
        /// MakeDownloadImage.
        /// </summary>
        private bool LoadImageDownload(TDDownloadMemory Memory)
        {
            byte[] Array = Memory.ToArray();
            if (Array == null)
            {
                TDProgressWindow.Hide();
                TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorImageLoad], MyImageInternetUrl);
                return false;
            }

            TDDrawImageFormat Format = TDDrawImageFormat.Unknow;
            TDDrawImage Image = TDDrawImage.FromByteArray(Array, ref Format);
            if (Image == null)
            {
                TDProgressWindow.Hide();
                TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorImageFormat], MyImageInternetUrl);
                return false;
            }

            MyUseImageJpeg = false;
            MyUseImagePng = false;

            switch (Format)
            {
                case TDDrawImageFormat.Png:
                {
                    UpdateChecked(Checked_ImageJpeg, false);
                    UpdateChecked(Checked_ImagePng, true);
                    MyUseImagePng = true;
                }
                break;
                case TDDrawImageFormat.Jpeg:
                {
                    UpdateChecked(Checked_ImageJpeg, true);
                    UpdateChecked(Checked_ImagePng, false);
                    MyUseImageJpeg = true;

                    MyImageJpegQuality = 100;
                    MyImageSlider.Value = 100;
                    MyImageSlider.DrawControl();
                    MyValueArray[Value_ImageQuality].Value = 100;
                    MyValueArray[Value_ImageQuality].DrawControl();
                }
                break;
                default:
                {
                    UpdateChecked(Checked_ImageJpeg, false);
                    UpdateChecked(Checked_ImagePng, false);
                }
                break;
            }
            MyImage = Image;
            MyImageMode = Image.GetDrawMode();
            MyImageUrl = MyImageInternetUrl;
            MyImageByteArray = Array;
            MyImageFormat = Format;
            MyImageOriginalMode = MyImageMode;
            MyImageOriginal = MyImage;
            MyImageOriginalFormat = MyImageFormat;
            MyImageOriginalByteArray = MyImageByteArray;

            MyUseImageEdit = false;
            MyUseImageDownload = true;
            return true;
        }

        /// <summary>
        /// Probes a URL as a stream. Video sets VideoAudio or Video with its frame size. Otherwise
        /// an audio source with a cover image becomes AudioImage with the image's size, and
        /// anything else is plain Audio with size 0 x 0. It returns false only when the video
        /// player cannot open the URL, and ButtonPlayerOpen then falls back to a full download.
        /// </summary>
        private bool LoadPlayerStreaming(string Url)
        {
            TDVideoPlayer VideoPlayer = new TDVideoPlayer();
            if (VideoPlayer.OpenSource(Url))
            {
                MyUsePlayerDownload = false;
                MyUsePlayerStreaming = true;

                MyPlayerUrl = Url;
                MyPlayerDuration = VideoPlayer.Duration;
                MyPlayerTimeSpan = new TimeSpan(MyPlayerDuration);
                // A streamed medium keeps no bytes. ButtonPlayerRun plays it by URL and
                // MakePlayerItem receives a null array.
                MyPlayerByteArray = null;
                if (VideoPlayer.HasVideo)
                {
                    if (VideoPlayer.HasAudio)
                    {
                        MyPlayerType = TDHelpPlayerType.VideoAudio;
                    }
                    else
                    {
                        MyPlayerType = TDHelpPlayerType.Video;
                    }
                    MyPlayerSize = VideoPlayer.Size;

                    VideoPlayer.Release();
                    EnabledPlayer(true);
                    UpdatePlayer();
                    return true;
                }
                VideoPlayer.Release();

                TDAudioThumbnail AudioThumbnailPlayer = new TDAudioThumbnail();
                if (AudioThumbnailPlayer.OpenSource(Url) && AudioThumbnailPlayer.Image != null)
                {
                    MyPlayerType = TDHelpPlayerType.AudioImage;
                    MyPlayerSize = AudioThumbnailPlayer.Image.Size;

                    AudioThumbnailPlayer.Release();
                    EnabledPlayer(true);
                    UpdatePlayer();
                    return true;
                }
                MyPlayerType = TDHelpPlayerType.Audio;
                MyPlayerSize = new Size(0, 0);

                AudioThumbnailPlayer.Release();
                EnabledPlayer(true);
                UpdatePlayer();
                return true;
            }
            VideoPlayer.Release();
            return false;
        }

        /// <summary>
        /// Reads the whole file into MyPlayerByteArray in one pass. Any exception shows the load
        /// error and returns false. On success the array replaces any previous player bytes.
        /// </summary>
        private bool LoadPlayerMemory(string FilePath)
        {
            byte[] Array = null;
            try
            {
                FileStream FileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                Array = new byte[FileStream.Length];
                FileStream.Read(Array, 0, (int)FileStream.Length);
                FileStream.Close();
            }
            catch (Exception)
            {
                TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorPlayerLoad], FilePath);
                return false;
            }
            MyPlayerByteArray = Array;
            return true;
        }

        /// <summary>
        /// Tries each reader in turn: picture animation, then the video player (video, audio with
        /// an image, plain audio), then GIF. The first one that opens sets the type, duration and
        /// size, and the file is then read into memory. Every probe object is released before the
        /// next one is created.
        /// </summary>
        private bool LoadPlayerFile(string FilePath)
        {
            TDPictureAnimationPlayer PictureAnimationPlayer = new TDPictureAnimationPlayer();
            if (PictureAnimationPlayer.OpenSource(FilePath))
            {
                MyPlayerType = TDHelpPlayerType.PictureAnimation;
                MyPlayerDuration = PictureAnimationPlayer.Duration;
                MyPlayerSize = PictureAnimationPlayer.Size;

                PictureAnimationPlayer.Release();
                return LoadPlayerMemory(FilePath);
            }
            PictureAnimationPlayer.Release();

            TDVideoPlayer VideoPlayer = new TDVideoPlayer();
            if (VideoPlayer.OpenSource(FilePath))
            {
                MyPlayerDuration = VideoPlayer.Duration;
                if (VideoPlayer.HasVideo)
                {
                    if (VideoPlayer.HasAudio)
                    {
                        MyPlayerType = TDHelpPlayerType.VideoAudio;
                    }
                    else
                    {
                        MyPlayerType = TDHelpPlayerType.Video;
                    }
                    MyPlayerSize = VideoPlayer.Size;

                    VideoPlayer.Release();
                    return LoadPlayerMemory(FilePath);
                }
                VideoPlayer.Release();

                TDAudioThumbnail AudioThumbnailPlayer = new TDAudioThumbnail();
                if (AudioThumbnailPlayer.OpenSource(FilePath) && AudioThumbnailPlayer.Image != null)
                {
                    MyPlayerType = TDHelpPlayerType.AudioImage;
                    MyPlayerSize = AudioThumbnailPlayer.Image.Size;

                    AudioThumbnailPlayer.Release();
                    return LoadPlayerMemory(FilePath);
                }
                MyPlayerType = TDHelpPlayerType.Audio;
                MyPlayerSize = new Size(0, 0);

                AudioThumbnailPlayer.Release();
                return LoadPlayerMemory(FilePath);
            }
            VideoPlayer.Release();

            TDGifPlayer GifPlayer = new TDGifPlayer();
            if (GifPlayer.OpenSource(FilePath))
            {
                // A GIF with exactly one frame is refused with the format error, so only
                // multi-frame GIFs become Gif players.
                if (GifPlayer.FrameCount == 1)
                {
                    GifPlayer.Release();
                    TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorPlayerFormat], FilePath);
                    return false;
                }
                MyPlayerType = TDHelpPlayerType.Gif;
                MyPlayerDuration = GifPlayer.Duration;
                MyPlayerSize = GifPlayer.Size;

                GifPlayer.Release();
                return LoadPlayerMemory(FilePath);
            }

            GifPlayer.Release();
            TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorPlayerFormat], FilePath);
            return false;
        }

        /// <summary>
        /// The same probe order as LoadPlayerFile, but over downloaded memory, and no bytes are
        /// copied: the download memory itself is the data. ShowMessage controls whether a format
        /// failure shows an error, with the download URL in the message.
        /// </summary>
        private bool LoadPlayerDownload(bool ShowMessage, TDDownloadMemory Memory)
        {
            TDPictureAnimationPlayer PictureAnimationPlayer = new TDPictureAnimationPlayer();
            if (PictureAnimationPlayer.OpenSource(Memory))
            {
                MyPlayerType = TDHelpPlayerType.PictureAnimation;
                MyPlayerDuration = PictureAnimationPlayer.Duration;
                MyPlayerSize = PictureAnimationPlayer.Size;

                PictureAnimationPlayer.Release();
                return true;
            }
            PictureAnimationPlayer.Release();

            TDVideoPlayer VideoPlayer = new TDVideoPlayer();
            if (VideoPlayer.OpenSource(Memory))
            {
                MyPlayerDuration = VideoPlayer.Duration;
                if (VideoPlayer.HasVideo)
                {
                    if (VideoPlayer.HasAudio)
                    {
                        MyPlayerType = TDHelpPlayerType.VideoAudio;
                    }
                    else
                    {
                        MyPlayerType = TDHelpPlayerType.Video;
                    }
                    MyPlayerSize = VideoPlayer.Size;

                    VideoPlayer.Release();
                    return true;
                }
                VideoPlayer.Release();

                TDAudioThumbnail AudioThumbnailPlayer = new TDAudioThumbnail();
                if (AudioThumbnailPlayer.OpenSource(Memory) && AudioThumbnailPlayer.Image != null)
                {
                    MyPlayerType = TDHelpPlayerType.AudioImage;
                    MyPlayerSize = AudioThumbnailPlayer.Image.Size;

                    AudioThumbnailPlayer.Release();
                    return true;
                }
                MyPlayerType = TDHelpPlayerType.Audio;
                MyPlayerSize = new Size(0, 0);

                AudioThumbnailPlayer.Release();
                return true;
            }
            VideoPlayer.Release();

            TDGifPlayer GifPlayer = new TDGifPlayer();
            if (GifPlayer.OpenSource(Memory))
            {
                if (GifPlayer.FrameCount == 1)
                {
                    GifPlayer.Release();
                    if (ShowMessage)
                    {
                        TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorPlayerFormat], MyPlayerInternetUrl);
                    }
                    return false;
                }
                MyPlayerType = TDHelpPlayerType.Gif;
                MyPlayerDuration = GifPlayer.Duration;
                MyPlayerSize = GifPlayer.Size;

                GifPlayer.Release();
                return true;
            }

            GifPlayer.Release();
            if (ShowMessage)
            {
                TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorPlayerFormat], MyPlayerInternetUrl);
            }
            return false;
        }

        /// <summary>
        /// An empty field keeps only the current field size.
        /// </summary>
        private TDHelpEmpty MakeEmpty()
        {
            return new TDHelpEmpty(MyFieldSize);
        }

        /// <summary>
        /// Reuses the existing item when it already is an image, so its language variants survive.
        /// Otherwise a new item gets the field size. A width and height are stored only when resize
        /// is checked (UseSizeable false); otherwise the item stays sizeable.
        /// </summary>
        private TDHelpImage MakeImage(ITDHelpPageItem PageItem)
        {
            TDHelpImage Item;
            if (PageItem != null && PageItem.Type == TDHelpPageType.Image)
            {
                Item = (TDHelpImage)PageItem;
            }
            else
            {
                Item = new TDHelpImage(MyFieldSize);
            }

            Item.UseLanguage = GetButtonSelect(Button_ImageLanguage);

            Item.UseSizeable = !GetCheckedState(Checked_ImageResize);
            Item.UseExpanded = GetCheckedState(Checked_ImageExpanded);
            Item.UseJpeg = GetCheckedState(Checked_ImageJpeg);
            Item.UsePng = GetCheckedState(Checked_ImagePng);

            Item.UseFullscreen = GetCheckedState(Checked_VariousFullscreen);
            Item.UseDownload = MyUseImageDownload;
            Item.UseEdit = MyUseImageEdit;
            Item.Quality = (byte)MyImageJpegQuality;
            Item.Image = null;

            if (!Item.UseSizeable)
            {
                Item.Width = GetValueInt32(Value_ImageWidth);
                Item.Height = GetValueInt32(Value_ImageHeight);
            }

            // Downloaded images are stored with their URL through MakeDownloadImage. Local or
            // edited images go through MakeFieldImage, and RemoveMemory runs after either call.
            if (MyUseImageDownload)
            {
                Arguments.Main.MakeDownloadImage(Item, MyImageUrl, MyImageMode, MyImage.Size, MyImageByteArray);
                Arguments.Main.RemoveMemory();
            }
            else
            {
                Arguments.Main.MakeFieldImage(Item, MyImageMode, MyImage.Size, MyImageByteArray);

                // A reference comparison. When the stored array is not the original array (after a
                // JPEG or PNG re-encode), the original is stored too, so a later edit can
                // recompress from it again.
                if (Item.ImageMemory.ImageByteArray != MyImageOriginalByteArray)
                {
                    Arguments.Main.MakeFieldImageOriginal(Item, MyImageOriginalMode, MyImageOriginal.Size, MyImageOriginalByteArray);
                }
                Arguments.Main.RemoveMemory();

                Item.ImageMemory.Url = MyImageUrl;
            }

            // Language step, shared with MakePlayerItem and MakeText. If languages are on and the
            // document has languages, or no per-language copies exist, the item is kept. Otherwise
            // the user is asked, with the number of copies shown. Yes drops the copies; No forces
            // UseLanguage back to true so the copies are not lost.
            if (Item.UseLanguage && Arguments.HasLanguage)
            {
                return Item;
            }
            if (Item.ItemDictionary == null)
            {
                return Item;
            }
            if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageQuestionImage], Item.ItemDictionary.Count.ToString()) == DialogResult.Yes)
            {
                Item.RemoveLanguage(null);
                Arguments.Main.RemoveFieldImage();
                return Item;
            }
            Item.UseLanguage = true;
            return Item;
        }

        /// <summary>
        /// Casts any given item without a type check; MakePlayer passes only its own player part.
        /// Every option comes from the check boxes and the color args, and a width and height are
        /// stored only when resize is checked.
        /// </summary>
        private TDHelpPlayerItem MakePlayerItem(ITDHelpPageItem PageItem)
        {
            TDHelpPlayerItem Item;
            if (PageItem != null)
            {
                Item = (TDHelpPlayerItem)PageItem;
            }
            else
            {
                Item = new TDHelpPlayerItem(MyFieldSize);
            }
            Item.UseLanguage = GetButtonSelect(Button_PlayerLanguage);
            Item.UseSizeable = !GetCheckedState(Checked_PlayerImageResize);
            Item.UseExpanded = GetCheckedState(Checked_PlayerImageExpanded);
            Item.UseFullscreen = GetCheckedState(Checked_VariousFullscreen);
            Item.UseRepeat = GetCheckedState(Checked_PlayerRepeat);
            Item.UsePosition = GetCheckedState(Checked_PlayerPosition);
            Item.UseVolume = GetCheckedState(Checked_PlayerVolume);
            Item.UseDownload = MyUsePlayerDownload;
            Item.UseStreaming = MyUsePlayerStreaming;
            Item.Url = MyPlayerUrl;
            Item.Color = MyPlayerColorArgs.Color;
            if (!Item.UseSizeable)
            {
                Item.Width = GetValueInt32(Value_PlayerImageWidth);
                Item.Height = GetValueInt32(Value_PlayerImageHeight);
            }

            // The Apply button is redrawn and the wait cursor set before MakePlayerMemory, which
            // receives the whole byte array, or null for streams and downloads.
            MyButtonArray[Button_Apply].DrawControl();
            MyWindow.Device.Cursor = Cursors.WaitCursor;
            Arguments.Main.MakePlayerMemory(Item, MyPlayerType, MyPlayerSize, MyPlayerByteArray, MyPlayerDuration);
            Arguments.Main.RemovePlayerMemory();

            if (Item.UseLanguage && Arguments.HasLanguage)
            {
                return Item;
            }
            if (Item.ItemDictionary == null)
            {
                return Item;
            }
            if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageQuestionPlayer], Item.ItemDictionary.Count.ToString()) == DialogResult.Yes)
            {
                Item.RemoveLanguage(null);
                Arguments.Main.RemovePlayerMemory();
                return Item;
            }
            Item.UseLanguage = true;
            return Item;
        }

        /// <summary>
        /// A preview image is built through MakeImage, with its own language question, only when
        /// the preview button is selected and an image is loaded. Otherwise an existing preview is
        /// removed and cleared. The player part is rebuilt every time.
        /// </summary>
        private TDHelpPlayer MakePlayer(ITDHelpPageItem PageItem)
        {
            TDHelpPlayer Item;
            if (PageItem != null && PageItem.Type == TDHelpPageType.Player)
            {
                Item = (TDHelpPlayer)PageItem;
            }
            else
            {
                Item = new TDHelpPlayer();
            }

            if (GetButtonSelect(Button_PlayerPreview) && MyImage != null)
            {
                Item.Image = MakeImage(Item.Image);
            }
            else
            {
                if (Item.Image != null)
                {
                    Item.Image.Remove();
                    Item.Image = null;
                }
            }

            Item.Item = MakePlayerItem(Item.Item);
            return Item;
        }

        /// <summary>
        /// A reused text item first has RemoveReference called before its arrays are rebuilt. A new
        /// item gets Main's shared Library and a TDDrawImageLetter on that library if it has none.
        /// </summary>
        private TDHelpText MakeText(ITDHelpPageItem PageItem)
        {
            TDHelpText Item;
            if (PageItem.Type == TDHelpPageType.Text)
            {
                Item = (TDHelpText)PageItem;
                Item.RemoveReference();
            }
            else
            {
                Item = new TDHelpText();
                Item.Library = Arguments.Main.Library;
                if (Item.DrawImageLetter == null)
                {
                    Item.DrawImageLetter = new TDDrawImageLetter(Item.Library);
                }
            }

            TDDrawTextLetterMemory Memory = MyTextArgs.Memory;
            Item.UseLanguage = GetButtonSelect(Button_TextLanguage);
            Item.UseSizeable = GetCheckedState(Checked_TextResize);
            Item.TextAlignment = (int)MyTextArgs.TextAlignment;
            Item.UseSeparator = MyTextArgs.UseSeparator;
            Item.SeparatorChar = MyTextArgs.Separator;
            // The memory from the font text window holds parallel arrays indexed by font. Count,
            // the number of fonts, sizes the font, letter and separator arrays built below.
            Item.TextLength = Memory.LetterCount;
            int Count = Memory.FontArray.Length;
            if (Item.UseSeparator)
            {
                Item.SeparatorLetterArray = new TDDrawLetterItem[Count];
            }
            else
            {
                Item.SeparatorLetterArray = null;
            }
            Item.ColorArray = Memory.ColorArray;
            Item.FontArray = new TDDrawLetterFont[Count];
            Item.LetterArray = new TDDrawLetterItem[Count][];
            Item.LetterCharArray = Memory.FontLetterArray;
            Item.InfoTypeArray = Memory.LetterTypeIDArray;
            Item.InfoFontArray = Memory.FontIDArray;
            Item.InfoColorArray = Memory.ColorIDArray;
            Item.InfoIndexArray = Memory.LetterIDArray;
            Item.InfoIndexCount = Memory.LetterMaxCount;

            // For each font: the font is created in the shared library, its letters are built from
            // that font's character array, and with a separator a separator letter is made in that
            // font. UpdateImageLetter and Library.Update then run once after the loop.
            for (int i = 0; i < Count; i++)
            {
                TDDrawLetterFont DrawLetterFont = Item.Library.MakeFont(Memory.FontArray[i]);
                Item.FontArray[i] = DrawLetterFont;
                Item.LetterArray[i] = DrawLetterFont.MakeLetterArray(Item.Library, Memory.FontLetterArray[i]);
                if (Item.UseSeparator)
                {
                    Item.SeparatorLetterArray[i] = DrawLetterFont.MakeLetter(Item.Library, Item.SeparatorChar);
                }
            }
            Item.Width = MyTextArgs.TextWidth;
            Item.UpdateImageLetter();
            Item.Library.Update();

            if (Item.UseLanguage && Arguments.HasLanguage)
            {
                return Item;
            }
            if (Item.ItemDictionary == null)
            {
                return Item;
            }
            if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageQuestionText], Item.ItemDictionary.Count.ToString()) == DialogResult.Yes)
            {
                Item.RemoveLanguage(null);
                return Item;
            }
            Item.UseLanguage = true;
            return Item;
        }

        /// <summary>
        /// Builds the extra settings from the Various controls. All-empty input (zero hover offsets
        /// and three empty strings) means "no extras": null is returned, after confirmation if an
        /// item already exists. If the user says No, the existing item is returned unchanged.
        /// </summary>
        private TDHelpPageVarious MakeVarious(TDHelpPageVarious Item)
        {
            bool IsFullscreen = GetCheckedState(Checked_VariousFullscreen);
            int HoverX = GetValueInt32(Value_VariousHoverX);
            int HoverY = GetValueInt32(Value_VariousHoverY);
            string TipText = GetValueString(Value_VariousTipText);
            string LinkPath = GetValueString(Value_VariousLinkPath);
            string FieldID = GetValueString(Value_VariousFieldID);

            if (HoverX == 0 && HoverY == 0 && TipText == string.Empty && LinkPath == string.Empty && FieldID == string.Empty)
            {
                if (Item == null)
                {
                    return null;
                }
                if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageQuestionVarious]) == DialogResult.Yes)
                {
                    return null;
                }
                return Item;
            }

            if (Item == null)
            {
                Item = new TDHelpPageVarious();
            }
            // The hover boxes range from 0 to 127, so the sbyte casts keep the value. Hover counts
            // as used when either offset is non-zero.
            Item.UseHover = !(HoverX == 0 && HoverY == 0);
            Item.HoverX = (sbyte)HoverX;
            Item.HoverY = (sbyte)HoverY;
            Item.TipText = TipText;
            Item.LinkPath = LinkPath;
            Item.FieldID = FieldID;
            Item.UseTipText = !(TipText == string.Empty);
            Item.UseTipTextLanguage = GetButtonSelect(Button_VariousTipTextLanguage);
            Item.UseLinkPath = !(LinkPath == string.Empty);
            Item.UseLinkPathLanguage = GetButtonSelect(Button_VariousLinkPathLanguage);
            Item.ShowField = !(FieldID == string.Empty);
            Item.ShowFieldHorizontal = GetCheckedState(Checked_VariousShowHorizontal);
            Item.ShowFieldVertical = GetCheckedState(Checked_VariousShowVertical);

            // When the tip text goes multilingual for the first time, every language in Main's
            // dictionary starts with the typed text. Later applies update only the current
            // language's entry.
            if (Item.UseTipText && Item.UseTipTextLanguage && Arguments.HasLanguage)
            {
                if (Item.TipTextDictionary == null)
                {
                    Item.TipTextDictionary = new Dictionary<string,string>();
                    foreach (string Key in Arguments.Main.LanguageDictionary.Keys)
                    {
                        Item.TipTextDictionary[Key] = TipText;
                    }
                }
                else
                {
                    Item.TipTextDictionary[Arguments.Main.LanguageLetter] = TipText;
                }
            }
            else
            {
                // Languages switched off while per-language tips exist: Yes discards them. No
                // keeps the language mode and replaces the typed text with the stored entry for
                // the current language.
                if (Item.TipTextDictionary != null)
                {
                    if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageQuestionVariousInfo]) == DialogResult.Yes)
                    {
                        Item.TipTextDictionary = null;
                    }
                    else
                    {
                        Item.UseTipText = true;
                        Item.UseTipTextLanguage = true;
                        Item.TipText = Item.TipTextDictionary[Arguments.Main.LanguageLetter];
                    }
                }
            }

            // The link path follows the same multilingual rules as the tip text above.
            if (Item.UseLinkPath && Item.UseLinkPathLanguage && Arguments.HasLanguage)
            {
                if (Item.LinkPathDictionary == null)
                {
                    Item.LinkPathDictionary = new Dictionary<string, string>();
                    foreach (string Key in Arguments.Main.LanguageDictionary.Keys)
                    {
                        Item.LinkPathDictionary[Key] = LinkPath;
                    }
                }
                else
                {
                    Item.LinkPathDictionary[Arguments.Main.LanguageLetter] = LinkPath;
                }
            }
            else
            {
                if (Item.LinkPathDictionary != null)
                {
                    if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageQuestionVariousUrl]) == DialogResult.Yes)
                    {
                        Item.LinkPathDictionary = null;
                    }
                    else
                    {
                        Item.UseLinkPath = true;
                        Item.UseLinkPathLanguage = true;
                        Item.LinkPath = Item.LinkPathDictionary[Arguments.Main.LanguageLetter];
                    }
                }

            }
            return Item;
        }

        #region Main / Panel / File Extension

        /// <summary>
        /// The client height comes from the panel layout, and the border is then added. The maximum
        /// allows twice the designed width. The minimum width equals the designed width, while the
        /// minimum height comes from the main control. The saved width and height are read with
        /// these limits and the computed size as default, then passed through
        /// GetReferenceWindowSize. The panel is attached last.
        /// </summary>
        private void InstallMainControl()
        {
            MyMainControl = new TDMainDialogControl(true, false, false, true, true, false);
            MyMainControl.CloseEvent += MainControl_CloseEvent;
            MyMainControl.ClickEvent += MainControl_ClickEvent;
            MyMainControl.UseSizableTop = true;
            MyMainControl.UseSizableBottom = true;
            MyMainControl.UseSizableRight = true;
            MyMainControl.ClientHeight = MyWindowSize.Height;
            MyWindowSize.Width += MyMainControl.BorderSize.Width;
            MyWindowSize.Height += MyMainControl.BorderSize.Height;

            MyWindowMaximumSize = MyWindowSize;
            MyWindowMaximumSize.Width *= 2;
            MyWindowMinimumSize = MyMainControl.MinimumSize;
            MyWindowMinimumSize.Width = MyWindowSize.Width;

            MyWindowSize.Width = MySetting.GetInt32("WindowWidth", MyWindowMinimumSize.Width, MyWindowMaximumSize.Width, MyWindowSize.Width);
            MyWindowSize.Height = MySetting.GetInt32("WindowHeight", MyWindowMinimumSize.Height, MyWindowMaximumSize.Height, MyWindowSize.Height);
            MyWindowSize = TDWindowUser.GetReferenceWindowSize(MyWindowSize, MyWindowMinimumSize);
            MyMainControl.ClientControl = MyPanel;
        }

        /// <summary>
        /// Lays out the whole panel once. Each Set* helper places one control at (MyLineX,
        /// MyLineY), stores it in its array and returns its size. Rows advance MyLineX; the last
        /// control of a row advances MyLineY by its height plus DistanceY. The final size is the
        /// widest edge plus right padding by the last Y plus bottom padding.
        /// </summary>
        private void InstallPanelControl()
        {
            MyPanel = new TDPanelControl();
            MySymbolImage = TDGlobalSetting.ZoomImage(Properties.Resources.ImagePageItemWindowSmall, Properties.Resources.ImagePageItemWindowMiddle,
                Properties.Resources.ImagePageItemWindowLarge, 20, 20);
            MySymbolSize = TDGlobalSetting.ZoomSize(20, 20);

            // The text args allow at most 16 fonts and 16 colors and use compressed memory. Their
            // color args stay null until InstallArgs supplies Main's.
            MyTextArgs = new TDFontTextLetterArgs();
            MyTextArgs.UseCompressMemory = true;
            MyTextArgs.ColorArgs = null;
            MyTextArgs.ColorMax = 16;
            MyTextArgs.FontMax = 16;
            MyGroupArray = new TDGroupControl[Group_MaxCount];
            MyLabelArray = new TDLabelControl[Label_MaxCount];
            MyButtonArray = new TDButtonControl[Button_MaxCount];
            MyValueArray = new TDValueControl[Value_MaxCount];
            MyCheckedArray = new TDCheckedControl[Checked_MaxCount];
            MyToolArray = new TDToolItem[Tool_MaxCount];

            // Spacing goes through the zoom helpers so the layout scales with the display setting,
            // like the symbol image and its size above.
            MyPadding = TDGlobalSetting.ZoomPadding(10, 5, 10, 5);
            int WidthMargin = TDGlobalSetting.ZoomInt32(10);
            int DistanceX = TDGlobalSetting.ZoomInt32(5);
            int DistanceY = TDGlobalSetting.ZoomInt32(10);

            MyLineX = MyPadding.Left;
            MyLineY = MyPadding.Top;

            // ToolItem
            MyLineY = SetTool() + DistanceY;

            // Image
            MyLineY = SetGroup(Group_Image, MiveTixLanguage.HelpWriterPageItemWindowGroupImage);

            // 1
            MyLineX += SetButtonImage(Button_ImageOpen, Image_Open, MiveTixLanguage.HelpWriterPageItemWindowButtonTipImageOpen).Width;
            MyLineX += SetButtonImage(Button_ImageEdit, Image_Setting, MiveTixLanguage.HelpWriterPageItemWindowButtonTipImageEdit).Width + DistanceX;
            MyLineX += SetButtonImage(Button_ImageLanguage, Image_Language, MiveTixLanguage.HelpWriterPageItemWindowButtonTipImageLanguage).Width + DistanceX;
            MyLineX += SetButtonImage(Button_ImageRefresh, Image_Refresh, MiveTixLanguage.HelpWriterPageItemWindowButtonTipImageRefresh).Width + DistanceX;
            // Sample strings such as this one only size the label at creation; UpdateImage
            // replaces the text. SetLabelSize also stretches the label to the right padding.
            MyLineY += SetLabelSize(Label_ImageUrl, "12345678901234567890", MiveTixLanguage.HelpWriterPageItemWindowLabelTipImageUrl).Height + DistanceY;

            // 2
            MyLineX = MyPadding.Left;
            MyLineX += SetLabel(Label_ImageSize, MiveTixLanguage.HelpWriterPageItemWindowLabelImageSize, MiveTixLanguage.HelpWriterPageItemWindowLabelTipImageSize).Width;
            MyLineX += SetChecked(true, Checked_ImageResize, MiveTixLanguage.HelpWriterPageItemWindowCheckedImageResize).Width;
            // Fixed image size is limited to 1 to 20000 in each direction. The box starts at its
            // maximum until UpdateImage or UpdateImageSize fills it.
            MyLineX += SetValueInt32(Value_ImageWidth, 1, 20000).Width;
            MyLineX += SetValueInt32(Value_ImageHeight, 1, 20000).Width + WidthMargin;
            MyLineX += SetLabel(Label_ImageOriginalByteSize, "1234 Bytes", 24).Width + WidthMargin;
            MyLineY += SetCheckedSize(true, Checked_ImageExpanded, MiveTixLanguage.HelpWriterPageItemWindowCheckedImageExpanded).Height + DistanceY;

            // 3
            MyLineX = MyPadding.Left;
            MyLineX += SetLabel(Label_ImageCompress, MiveTixLanguage.HelpWriterPageItemWindowLabelImageCompress).Width;
            MyLineX += SetChecked(false, Checked_ImagePng, MiveTixLanguage.HelpWriterPageItemWindowCheckedImagePng).Width;
            MyLineX += SetChecked(false, Checked_ImageJpeg, MiveTixLanguage.HelpWriterPageItemWindowCheckedImageJpeg).Width;
            MyLineX += SetButtonImage(Button_ImagePreview, Image_ImagePreview, MiveTixLanguage.HelpWriterPageItemWindowButtonTipImagePreview).Width;
            // The JPEG slider starts at 60 within 20 to 100, matching the value box and the
            // default quality InstallArgs sets.
            MyLineX += SetImageSlider(60, 20, 100, TDGlobalSetting.ZoomInt32(80), MiveTixLanguage.HelpWriterPageItemWindowSliderTipImageJpeg).Width;
            MyLineX += SetValueInt32(Value_ImageQuality, 20, 100).Width + WidthMargin;
            MyLineX += SetLabel(Label_ImageOriginalSize, "16000 x 16000", MiveTixLanguage.HelpWriterPageItemWindowLabelTipImageOriginalSize).Width;
            MyLineY += SetLabelSize(Label_ImageByteSize, "1234 Bytes", 42).Height + DistanceY;
            // SetGroupEnd adds the group frame behind its rows and moves the cursor below it.
            MyLineY = SetGroupEnd(Group_Image);

            // Player
            MyLineY = SetGroup(Group_Player, MiveTixLanguage.HelpWriterPageItemWindowGroupPlayer);

            // 1
            MyLineX += SetButtonImage(Button_PlayerOpen, Image_Open, MiveTixLanguage.HelpWriterPageItemWindowButtonTipPlayerOpen).Width;
            MyLineX += SetButtonImage(Button_PlayerEdit, Image_Setting, 5).Width;
            MyLineX += SetButtonImage(Button_PlayerRun, Image_Play, MiveTixLanguage.HelpWriterPageItemWindowButtonTipPlayerRun).Width;
            MyLineX += SetButtonColor(Button_PlayerColor, MiveTixLanguage.HelpWriterPageItemWindowButtonTipPlayerColor).Width + DistanceX;
            MyLineX += SetButtonImage(Button_PlayerLanguage, Image_Language, MiveTixLanguage.HelpWriterPageItemWindowButtonTipPlayerLanguage).Width;
            MyLineX += SetButtonImage(Button_PlayerPreview, Image_Image, MiveTixLanguage.HelpWriterPageItemWindowButtonTipPlayerPreview).Width + DistanceX;
            MyLineX += SetButtonImage(Button_PlayerRefresh, Image_Refresh, MiveTixLanguage.HelpWriterPageItemWindowButtonTipPlayerRefresh).Width + DistanceX;
            MyLineY += SetLabelSize(Label_PlayerUrl, "12345678901234567890", MiveTixLanguage.HelpWriterPageItemWindowLabelTipPlayerUrl).Height + DistanceY;

            // 2
            MyLineX = MyPadding.Left;
            MyLineX += SetLabel(Label_PlayerImageSize, MiveTixLanguage.HelpWriterPageItemWindowLabelPlayerImageSize, MiveTixLanguage.HelpWriterPageItemWindowLabelTipPlayerImageSize).Width;
            MyLineX += SetChecked(true, Checked_PlayerImageResize, MiveTixLanguage.HelpWriterPageItemWindowCheckedPlayerImageResize).Width;
            MyLineX += SetValueInt32(Value_PlayerImageWidth, 1, 10000).Width;
            MyLineX += SetValueInt32(Value_PlayerImageHeight, 1, 10000).Width;
            MyLineX += SetLabel(Label_PlayerOriginalSize, "16000 x 16000", MiveTixLanguage.HelpWriterPageItemWindowLabelTipPlayerOriginalSize).Width + WidthMargin;
            MyLineY += SetCheckedSize(true, Checked_PlayerImageExpanded, MiveTixLanguage.HelpWriterPageItemWindowCheckedPlayerImageExpanded).Height + DistanceY;

            // 3
            MyLineX = MyPadding.Left;
            MyLineX += SetLabel(Label_PlayerOperation, MiveTixLanguage.HelpWriterPageItemWindowLabelPlayerOperation).Width + WidthMargin;
            MyLineX += SetChecked(true, Checked_PlayerRepeat, MiveTixLanguage.HelpWriterPageItemWindowCheckedPlayerRepeat).Width;
            MyLineX += SetChecked(true, Checked_PlayerPosition, MiveTixLanguage.HelpWriterPageItemWindowCheckedPlayerPosition).Width;
            MyLineX += SetChecked(true, Checked_PlayerVolume, MiveTixLanguage.HelpWriterPageItemWindowCheckedPlayerVolume).Width + WidthMargin;
            // The longest info text is used as the sample so the label fits any player type with a
            // time.
            MyLineY += SetLabelSize(Label_PlayerInfo, "Picture Animation     00:00:00", MiveTixLanguage.HelpWriterPageItemWindowLabelTipPlayerInfo).Height + DistanceY;
            MyLineY = SetGroupEnd(Group_Player);

            // Text
            MyLineY = SetGroup(Group_Text, MiveTixLanguage.HelpWriterPageItemWindowGroupText);

            // 1
            MyLineX += SetButtonImage(Button_TextEdit, Image_TextFont, MiveTixLanguage.HelpWriterPageItemWindowButtonTipTextEdit).Width;
            MyLineX += SetButtonImage(Button_TextLanguage, Image_Language, MiveTixLanguage.HelpWriterPageItemWindowButtonTipTextLanguage).Width + DistanceX;
            MyLineY += SetChecked(true, Checked_TextResize, MiveTixLanguage.HelpWriterPageItemWindowCheckedTextResize, MiveTixLanguage.HelpWriterPageItemWindowCheckedTipTextResize).Height + DistanceY;
            MyLineY = SetGroupEnd(Group_Text);

            // Various
            MyLineY = SetGroup(Group_Various, MiveTixLanguage.HelpWriterPageItemWindowGroupVarious);

            // 1
            MyLineX += SetButtonImage(Button_VariousDelete, Image_Delete, MiveTixLanguage.HelpWriterPageItemWindowButtonTipVariousDelete).Width + WidthMargin;
            MyLineX += SetLabel(Label_VariousHover, MiveTixLanguage.HelpWriterPageItemWindowLabelVariousHover, MiveTixLanguage.HelpWriterPageItemWindowLabelTipVariousHover).Width;
            // Hover offsets are limited to 0 to 127, so they fit the sbyte fields MakeVarious
            // writes.
            MyLineX += SetValueInt32(Value_VariousHoverX, 0, 127).Width;
            MyLineX += SetValueInt32(Value_VariousHoverY, 0, 127).Width + WidthMargin;
            MyLineX += SetLabel(Label_VariousFullscreen, MiveTixLanguage.HelpWriterPageItemWindowLabelVariousFullscreen, MiveTixLanguage.HelpWriterPageItemWindowLabelTipVariousFullscreen).Width;
            MyLineY += SetCheckedSize(true, Checked_VariousFullscreen, MiveTixLanguage.HelpWriterPageItemWindowCheckedVariousFullscreen).Height + DistanceY;

            // 2
            MyLineX = MyPadding.Left;
            MyLineX += SetLabel(Label_VariousTipText, MiveTixLanguage.HelpWriterPageItemWindowLabelVariousTip, MiveTixLanguage.HelpWriterPageItemWindowLabelTipVariousTip).Width;
            MyLineX += SetButtonImage(Button_VariousTipTextLanguage, Image_Language, MiveTixLanguage.HelpWriterPageItemWindowButtonTipVariousTip).Width;
            MyLineY += SetValueStringSize(true, Value_VariousTipText, 200).Height + DistanceY;

            // 3
            MyLineX = MyPadding.Left;
            MyLineX += SetLabel(Label_VariousLink, MiveTixLanguage.HelpWriterPageItemWindowLabelVariousLink, MiveTixLanguage.HelpWriterPageItemWindowLabelTipVariousLink).Width;
            MyLineX += SetButtonImage(Button_VariousLinkPathLanguage, Image_Language, MiveTixLanguage.HelpWriterPageItemWindowButtonTipVariousLink).Width;
            MyLineY += SetValueStringSize(true, Value_VariousLinkPath, 10000).Height + DistanceY;

            // 4
            MyLineX = MyPadding.Left;
            MyLineX += SetLabel(Label_VariousFieldID, MiveTixLanguage.HelpWriterPageItemWindowLabelVariousFieldID, MiveTixLanguage.HelpWriterPageItemWindowLabelTipVariousFieldID).Width;
            MyLineX += SetValueString(true, Value_VariousFieldID, "1234567890123456789012345678901234567890", 200).Width;
            MyLineX += SetChecked(true, Checked_VariousShowHorizontal, MiveTixLanguage.HelpWriterPageItemWindowCheckedVariousShowHorizontal).Width;
            MyLineY += SetCheckedSize(true, Checked_VariousShowVertical, MiveTixLanguage.HelpWriterPageItemWindowCheckedVariousShowVertical).Height + DistanceY;
            MyLineY = SetGroupEnd(Group_Various);

            // Apply and Cancel are anchored bottom-centre: Apply is shifted left by its own width
            // so the two sit side by side. Only one button height is added to the cursor, because
            // they share a row.
            MyLineX = MyPadding.Left;
            // Button
            SetButtonText(true, true, Button_Apply, MiveTixLanguage.HelpWriterPageItemWindowButtonApply);
            MyLineY += SetButtonText(true, false, Button_Cancel, MiveTixLanguage.HelpWriterPageItemWindowButtonCancel).Height;

            MyWindowSize = new Size(MyLineWidth + MyPadding.Right, MyLineY + MyPadding.Bottom);
        }

        /// <summary>
        /// Keys are lower case without the dot. StartPlayerInternet checks whether "." plus a key
        /// appears anywhere in the lower-cased URL. For example, a URL with "song.mp3" in it maps
        /// to AudioOnly; a URL with no known extension keeps the AviPicture default.
        /// </summary>
        private void InstallFileExtension()
        {
            MyPlayerTypeDictionary = new Dictionary<string, TDPlayerType>();
            MyPlayerTypeDictionary["avi"] = TDPlayerType.AviPicture;
            MyPlayerTypeDictionary["mp4"] = TDPlayerType.AviPicture;
            MyPlayerTypeDictionary["wmv"] = TDPlayerType.AviPicture;
            MyPlayerTypeDictionary["mov"] = TDPlayerType.AviPicture;
            MyPlayerTypeDictionary["rm"] = TDPlayerType.AviPicture;

            MyPlayerTypeDictionary["mp3"] = TDPlayerType.AudioOnly;
            MyPlayerTypeDictionary["wma"] = TDPlayerType.AudioOnly;
            MyPlayerTypeDictionary["wav"] = TDPlayerType.AudioOnly;

            MyPlayerTypeDictionary["gif"] = TDPlayerType.Gif;
            MyPlayerTypeDictionary["tda"] = TDPlayerType.PictureAnimation;
        }

        #endregion / #region Main / Panel / File Extension

        #region Install / Remove / ToolArray

        /// <summary>
        /// Resets the options that would otherwise carry over from a previously edited field of
        /// another type, and selects the Empty tool button.
        /// </summary>
        private void InstallEmpty(TDHelpEmpty Item)
        {
            UpdateChecked(Checked_ImageResize, false);
            UpdateChecked(Checked_PlayerImageResize, false);
            UpdateChecked(Checked_TextResize, false);

            UpdateButtonSelect(Button_ImageLanguage, false);
            UpdateButtonColor(Button_PlayerColor, 0xFF000000u);
            UpdateButtonSelect(Button_TextLanguage, false);

            UpdateToolToggleSelect(Tool_Empty);
        }

        /// <summary>
        /// Restores an image field. The displayed image is decoded from the stored bytes. The
        /// original comes from OriginalMemory when a recompressed copy was saved, otherwise it is
        /// the same image. The width and height boxes are then recomputed by UpdateImageSize from
        /// the image and the field, not read back from Item.Width and Item.Height.
        /// </summary>
        private void InstallImage(TDHelpImage Item)
        {
            UpdateChecked(Checked_ImageResize, ! Item.UseSizeable);
            UpdateChecked(Checked_ImageExpanded, Item.UseExpanded);
            UpdateChecked(Checked_ImageJpeg, Item.UseJpeg);
            UpdateChecked(Checked_ImagePng, Item.UsePng);

            UpdateChecked(Checked_VariousFullscreen, Item.UseFullscreen);
            UpdateButtonSelect(Button_ImageLanguage, Item.UseLanguage);

            MyUseImageDownload = Item.UseDownload;
            MyUseImageEdit = Item.UseEdit;
            MyUseImageJpeg = Item.UseJpeg;
            MyUseImagePng = Item.UsePng;
            MyImageMode = Item.ImageMemory.ImageMode;
            TDDrawImageFormat Format = TDDrawImageFormat.Unknow;
            MyImage = TDDrawImage.FromByteArray(Item.ImageMemory.ImageByteArray, ref Format);
            MyImageByteArray = Item.ImageMemory.ImageByteArray;
            MyImageFormat = Format;
            MyImageUrl = Item.ImageMemory.Url;
            MyImageJpegQuality = Item.Quality;
            MyImageSlider.Value = Item.Quality;

            if (Item.OriginalMemory != null)
            {
                MyImageOriginal = TDDrawImage.FromByteArray(Item.OriginalMemory.ImageByteArray, ref Format);
                MyImageOriginalMode = Item.OriginalMemory.ImageMode;
                MyImageOriginalByteArray = Item.OriginalMemory.ImageByteArray;
                MyImageOriginalFormat= Format;
            }
            else
            {
                MyImageOriginal = MyImage;
                MyImageOriginalMode = MyImageMode;
                MyImageOriginalByteArray = MyImageByteArray;
                MyImageOriginalFormat = MyImageFormat;
            }
            MyValueArray[Value_ImageQuality].Value = Item.Quality;
            UpdateImageSize();

            UpdateToolToggleSelect(Tool_Image);
        }

        /// <summary>
        /// The preview image is installed first. InstallImage selects the Image tool and sets
        /// fullscreen from the image, and the player values written afterwards overwrite both, so
        /// the order must stay.
        /// </summary>
        private void InstallPlayer(TDHelpPlayer Item)
        {
            bool IsImage = false;
            if (Item.Image != null)
            {
                IsImage = true;
                InstallImage(Item.Image);
            }

            TDHelpPlayerItem Player = (TDHelpPlayerItem)Item.Item;

            MyPlayerColorArgs.Color = Player.Color;
            UpdateChecked(Checked_PlayerImageResize, !Player.UseSizeable);
            UpdateChecked(Checked_PlayerImageExpanded, Player.UseExpanded);

            UpdateChecked(Checked_PlayerRepeat, Player.UseRepeat);
            UpdateChecked(Checked_PlayerPosition, Player.UsePosition);
            UpdateChecked(Checked_PlayerVolume, Player.UseVolume);

            UpdateChecked(Checked_VariousFullscreen, Player.UseFullscreen);
            UpdateButtonColor(Button_PlayerColor, Player.Color);
            UpdateButtonSelect(Button_PlayerLanguage, Player.UseLanguage);

            UpdateButtonSelect(Button_PlayerPreview, IsImage);

            MyUsePlayerDownload = Player.UseDownload;
            MyUsePlayerStreaming = Player.UseStreaming;
            MyPlayerUrl = Player.Url;
            MyPlayerDuration = Player.PlayerMemory.Duration;
            MyPlayerSize = Player.PlayerMemory.Size;
            MyPlayerTimeSpan = new TimeSpan(MyPlayerDuration);
            MyPlayerByteArray = Player.PlayerMemory.ByteArray;
            // The stored player type is cast straight to TDHelpPlayerType, relying on the two
            // enumerations sharing values.
            MyPlayerType = (TDHelpPlayerType)Player.PlayerMemory.Type;

            UpdateValueInt32(Value_PlayerImageWidth, Player.Width);
            UpdateValueInt32(Value_PlayerImageHeight, Player.Height);
            UpdateToolToggleSelect(Tool_Player);
        }

        /// <summary>
        /// The reverse of MakeText: the item's parallel arrays are packed back into a
        /// TDDrawTextLetterMemory that the font text window can edit. The fonts are recreated
        /// through MakeFontArray and the undo list is cleared.
        /// </summary>
        private void InstallText(TDHelpText Item)
        {
            MyTextArgs.UseCompressMemory = true;
            MyTextArgs.UseSeparator = Item.UseSeparator;
            MyTextArgs.Separator = Item.SeparatorChar;
            MyTextArgs.TextAlignment = (TDDrawTextAlignment)Item.TextAlignment;
            MyTextArgs.UseTextWidth = true;
            MyTextArgs.TextWidth = Item.Width;
            MyTextArgs.BackColor = Arguments.Item.BackColor;

            TDDrawTextLetterMemory Memory = new TDDrawTextLetterMemory();
            Memory.FontArray = Item.MakeFontArray();
            Memory.FontLetterArray = Item.LetterCharArray;
            Memory.ColorArray = Item.ColorArray;
            Memory.LetterCount = Item.TextLength;
            Memory.LetterTypeIDArray = Item.InfoTypeArray;
            Memory.FontIDArray = Item.InfoFontArray;
            Memory.ColorIDArray = Item.InfoColorArray;
            Memory.LetterIDArray = Item.InfoIndexArray;

            MyTextArgs.Memory = Memory;
            MyTextArgs.RestoreList = null;
            UpdateChecked(Checked_TextResize, Item.UseSizeable);
            UpdateButtonSelect(Button_TextLanguage, Item.UseLanguage);
            UpdateToolToggleSelect(Tool_Text);
        }

        /// <summary>
        /// Per-call defaults. Text memory is cleared; the scale factors and font and color args
        /// come from Main; text starts with a '-' separator, left alignment and the field width (so
        /// MyFieldSize must already be set). The player color and the JPEG quality are reset.
        /// Type-specific Install* methods overwrite these where the field has its own values.
        /// </summary>
        private void InstallArgs(MiveTixPageItemArgs Args)
        {
            MyTextArgs.Memory = null;
            MyTextArgs.RestoreList = null;
            MyTextArgs.DisplayFactor = Args.Main.DisplayFactor;
            MyTextArgs.DocumentFactor = Args.Main.DocumentFactor;
            MyTextArgs.FontArgs = Args.Main.TextFontArgs;
            MyTextArgs.ColorArgs = Args.Main.TextColorArgs;
            MyTextArgs.UseSeparator = true;
            MyTextArgs.Separator = '-';
            MyTextArgs.TextAlignment = TDDrawTextAlignment.Left;
            MyTextArgs.UseTextWidth = true;
            MyTextArgs.TextWidth = MyFieldSize.Width;
            MyTextArgs.BackColor = Args.Item.BackColor;

            MyPlayerColorArgs = Args.Main.PlayerColorArgs;
            MyPlayerColorArgs.Color = 0xFF000000u;

            MyImageJpegQuality = 60;
            MyImageSlider.Value = 60;
            MyValueArray[Value_ImageQuality].Value = 60;
        }

        /// <summary>
        /// The field width and height tool values are shown but disabled, and only display the
        /// current MyFieldSize.
        /// </summary>
        private void InstallTool(TDHelpPageItem Item)
        {
            EnabledTool(Tool_FieldWidth, false);
            EnabledTool(Tool_FieldHeight, false);

            MyTool.UpdateValue(MyToolArray[Tool_FieldWidth], MyFieldSize.Width);
            MyTool.UpdateValue(MyToolArray[Tool_FieldHeight], MyFieldSize.Height);
            MyTool.UpdateList();
        }

        /// <summary>
        /// Null blanks every Various control. Otherwise the controls are filled from the item, and
        /// each text box gets its text only when the matching Use or Show flag is set.
        /// </summary>
        private void InstallVarious(TDHelpPageVarious Item)
        {
            if (Item == null)
            {
                UpdateValueInt32(Value_VariousHoverX, 0);
                UpdateValueInt32(Value_VariousHoverY, 0);
                SelectButton(Button_VariousTipTextLanguage, false);
                SelectButton(Button_VariousLinkPathLanguage, false);
                UpdateChecked(Checked_VariousFullscreen, false);
                UpdateChecked(Checked_VariousShowHorizontal, false);
                UpdateChecked(Checked_VariousShowVertical, false);

                UpdateValueString(Value_VariousTipText, "");
                UpdateValueString(Value_VariousLinkPath, "");
                UpdateValueString(Value_VariousFieldID, "");
                return;
            }
            else
            {
                UpdateValueInt32(Value_VariousHoverX, Item.HoverX);
                UpdateValueInt32(Value_VariousHoverY, Item.HoverY);
                SelectButton(Button_VariousTipTextLanguage, Item.UseTipTextLanguage);
                SelectButton(Button_VariousLinkPathLanguage, Item.UseLinkPathLanguage);
                UpdateChecked(Checked_VariousShowHorizontal, Item.ShowFieldHorizontal);
                UpdateChecked(Checked_VariousShowVertical, Item.ShowFieldVertical);
                if (Item.UseTipText)
                {
                    UpdateValueString(Value_VariousTipText, Item.TipText);
                }
                else
                {
                    UpdateValueString(Value_VariousTipText, "");
                }
                if (Item.UseLinkPath)
                {
                    UpdateValueString(Value_VariousLinkPath, Item.LinkPath);
                }
                else
                {
                    UpdateValueString(Value_VariousLinkPath, "");
                }
                if (Item.ShowField)
                {
                    UpdateValueString(Value_VariousFieldID, Item.FieldID);
                }
                else
                {
                    UpdateValueString(Value_VariousFieldID, "");
                }
            }
        }

        /// <summary>
        /// Order matters. Arguments and MyFieldSize come first because InstallArgs and InstallTool
        /// read them. Various precedes the type-specific install so an image or player fullscreen
        /// value wins. Each Install* is followed by its Tool* call to set the enabled states, and
        /// UpdateImage and UpdatePlayer then refresh the labels and disable groups with no data.
        /// </summary>
        private void Install(MiveTixPageItemArgs Args)
        {
            Arguments = Args;
            ITDHelpPageItem Item = Args.Item.Item;
            MyFieldSize = new Size(Item.ItemWidth, Item.ItemHeight);
            MyPageType = Item.Type;

            InstallArgs(Args);
            InstallTool(Args.Item);
            InstallVarious(Args.Item.Various);
            switch (MyPageType)
            {
                case TDHelpPageType.Empty: { InstallEmpty((TDHelpEmpty)Item); ToolEmpty(); } break;
                case TDHelpPageType.Image: { InstallImage((TDHelpImage)Item); ToolImage(); } break;
                case TDHelpPageType.Player: { InstallPlayer((TDHelpPlayer)Item); ToolPlayer(); } break;
                case TDHelpPageType.Text: { InstallText((TDHelpText)Item); ToolText(); } break;
            }
            UpdateImage();
            UpdatePlayer();
            MyMainControl.DrawControl();
        }

        /// <summary>
        /// Drops the references to the image, player, text and download buffers and forces a
        /// collection. The page type and check box states are kept for the next Install.
        /// </summary>
        private void Remove()
        {
            MyImage = null;
            MyImageByteArray = null;
            MyImageOriginal = null;
            MyImageOriginalByteArray = null;
            MyImageUrl = null;

            MyPlayerDuration = 0;
            MyPlayerDownload = null;
            MyPlayerByteArray = null;
            MyPlayerUrl = null;

            MyTextArgs.Memory = null;
            MyTextArgs.RestoreList = null;

            MyImageDownload = null;
            MyImageInternetUrl = null;

            GC.Collect();
        }

        /// <summary>
        /// The group control is created here but added to the panel only in SetGroupEnd, once its
        /// height is known. The first row starts after the group's initial width plus 5, and the
        /// returned Y sits below the group's 10-pixel top border.
        /// </summary>
        private int SetGroup(int Index, int LanguageIndex)
        {
            TDGroupControl GroupControl = new TDGroupControl(true, MyPadding.Left, MyLanguage[LanguageIndex], null, TDDrawColorStyle.LineAll, TDDrawColor.GreenLight);
            GroupControl.TextColor = 0xFF004000u;
            GroupControl.BorderPadding = new Padding(10, 10, 10, 0);
            GroupControl.ClickEvent += Group_ClickEvent;
            GroupControl.Index = Index;
            MyGroupArray[Index] = GroupControl;
            MyGroupY = MyLineY;
            MyLineX = GroupControl.Width + 5;

            return MyLineY + GroupControl.BorderPadding.Top;
        }

        /// <summary>
        /// The group's height spans from its start to the current cursor. The frame is added at x =
        /// 0 and the cursor then moves down by a zoomed gap of 10.
        /// </summary>
        private int SetGroupEnd(int Index)
        {
            TDGroupControl GroupControl = MyGroupArray[Index];
            GroupControl.Height = MyLineY - MyGroupY;
            MyPanel.AddControl(true, 0, GroupControl, new Point(0, MyGroupY), GroupControl.Height);
            return MyLineY + TDGlobalSetting.ZoomInt32(10);
        }

        private bool GetGroupEnabled(int Index)
        {
            return MyGroupArray[Index].Enabled;
        }

        private void EnabledGroup(int Index, bool Enabled)
        {
            MyGroupArray[Index].Enabled = Enabled;
        }

        /// <summary>
        /// Page-type buttons use ToggleSelect, so Tool_ItemGroupSelect fires when one of them is
        /// chosen.
        /// </summary>
        private void SetToolButton(int Index, int ImageIndex, int TipLanguageIndex)
        {
            MyToolArray[Index] = MyTool.AddImageField(true, true, true, false, TDToolAction.ToggleSelect, ImageIndex, (sbyte)TDGlobalSetting.ZoomInt32(5),
                TDGlobalSetting.ZoomInt32(29), 1, MyLanguage[TipLanguageIndex], null);
        }

        private void SetToolTextImage(int Index, int ImageIndex, int TipLanguageIndex)
        {
            MyToolArray[Index] = MyTool.AddImageField(true, true, true, false, TDToolAction.None, ImageIndex, (sbyte)TDGlobalSetting.ZoomInt32(5), TDGlobalSetting.ZoomInt32(29),
                MyLanguage[TipLanguageIndex], null);
        }

        /// <summary>
        /// Field-size values accept 1 to 16000. The tool index is stored as ImageIndex so
        /// Tool_ItemValueChanged can recognise the width and height fields.
        /// </summary>
        private void SetToolValueInt32(int Index, int TipLanguageIndex)
        {
            MyToolArray[Index] = MyTool.AddValueTextField(true, true, true, false, TDToolAction.TextChanged,
                new TDToolValue(TypeCode.Int32, 16000, 1, 16000), (sbyte)TDGlobalSetting.ZoomInt32(10), (sbyte)TDGlobalSetting.ZoomInt32(10), MyLanguage[TipLanguageIndex], null);
            MyToolArray[Index].ImageIndex = Index;
        }

        /// <summary>
        /// The tool bar sits at the top padding, and the returned bottom edge is where the first
        /// group starts. The four page-type buttons come first so their indices match Tool_Empty to
        /// Tool_Text.
        /// </summary>
        private int SetTool()
        {
            MyTool = new TDToolControl(true, TDGlobalSetting.ZoomInt32(24));
            MyTool.SymbolImage = MySymbolImage;
            MyTool.SymbolSize = MySymbolSize;
            MyTool.ItemGroupSelect += Tool_ItemGroupSelect;
            MyTool.ItemValueChanged += Tool_ItemValueChanged;

            SetToolButton(Tool_Empty, Image_Empty, MiveTixLanguage.HelpWriterPageItemWindowToolButtonTipEmpty);
            SetToolButton(Tool_Image, Image_Image, MiveTixLanguage.HelpWriterPageItemWindowToolButtonTipImage);
            SetToolButton(Tool_Player, Image_Player, MiveTixLanguage.HelpWriterPageItemWindowToolButtonTipPlayer);
            SetToolButton(Tool_Text, Image_Text, MiveTixLanguage.HelpWriterPageItemWindowToolButtonTipText);

            MyTool.AddEmptyField(true, TDGlobalSetting.ZoomInt32(29));
            SetToolTextImage(Tool_FieldSize, Image_FieldSize, MiveTixLanguage.HelpWriterPageItemWindowToolButtonTipFieldSize);
            SetToolValueInt32(Tool_FieldWidth, MiveTixLanguage.HelpWriterPageItemWindowToolValueTipFieldWidth);
            SetToolValueInt32(Tool_FieldHeight, MiveTixLanguage.HelpWriterPageItemWindowToolValueTipFieldHeight);

            MyTool.UpdateList();
            MyPanel.AddControl(true, 0, MyTool, new Point(0, MyPadding.Top), MyTool.Height);
            return MyPadding.Top + MyTool.Height;
        }

        private void EnabledTool(int Index, bool Enabled)
        {
            MyToolArray[Index].Enabled = Enabled;
        }

        /// <summary>
        /// Clears slots 0 to 3, the page-type buttons, and selects Index. Index must be one of
        /// those four.
        /// </summary>
        private void UpdateToolToggleSelect(int Index)
        {
            for (int i = 0; i < 4; i++)
            {
                MyToolArray[i].Selected = false;
            }
            MyToolArray[Index].Selected = true;
        }

        /// <summary>
        /// Switching type changes only MyPageType and the enabled states. The data of the other
        /// types stays loaded until Apply or Remove, so switching back loses nothing.
        /// </summary>
        private void ToolEmpty()
        {
            MyPageType = TDHelpPageType.Empty;
            EnabledImageGroup(false);
            EnabledPlayerGroup(false);
            EnabledTextGroup(false);
        }

        private void ToolImage()
        {
            MyPageType = TDHelpPageType.Image;
            EnabledImageGroup(true);
            EnabledPlayerGroup(false);
            EnabledTextGroup(false);
        }

        /// <summary>
        /// The image group serves as the player's preview image and is enabled only while the
        /// preview button is selected.
        /// </summary>
        private void ToolPlayer()
        {
            MyPageType = TDHelpPageType.Player;
            EnabledImageGroup(GetButtonSelect(Button_PlayerPreview));
            EnabledPlayerGroup(true);
            EnabledTextGroup(false);
        }

        private void ToolText()
        {
            MyPageType = TDHelpPageType.Text;
            EnabledImageGroup(false);
            EnabledPlayerGroup(false);
            EnabledTextGroup(true);
        }

        /// <summary>
        /// Affects only later fits and new items; fitted sizes already in the boxes are not
        /// recalculated.
        /// </summary>
        private void ToolFieldWidth(int Value)
        {
            MyFieldSize.Width = Value;
        }

        private void ToolFieldHeight(int Value)
        {
            MyFieldSize.Height = Value;
        }

        /// <summary>
        /// Three overloads differ only in where the text and tip come from (language index or
        /// literal). Each places the label at the cursor and widens MyLineWidth when the label
        /// reaches further right.
        /// </summary>
        private Size SetLabel(int Index, int LanguageIndex)
        {
            TDLabelControl LabelControl = new TDLabelControl(true, TDControlStyle.Normal, MyLanguage[LanguageIndex], null);
            MyLabelArray[Index] = LabelControl;
            MyPanel.AddControl(true, LabelControl, new Point(MyLineX, MyLineY), LabelControl.Size);
            if (MyLineWidth < MyLineX + LabelControl.Width)
            {
                MyLineWidth = MyLineX + LabelControl.Width;
            }
            return LabelControl.Size;
        }

        private Size SetLabel(int Index, string Text, int TipLanguageIndex)
        {
            TDLabelControl LabelControl = new TDLabelControl(true, TDControlStyle.Normal, Text, MyLanguage[TipLanguageIndex]);
            MyLabelArray[Index] = LabelControl;
            MyPanel.AddControl(true, LabelControl, new Point(MyLineX, MyLineY), LabelControl.Size);
            if (MyLineWidth < MyLineX + LabelControl.Width)
            {
                MyLineWidth = MyLineX + LabelControl.Width;
            }
            return LabelControl.Size;
        }

        private Size SetLabel(int Index, int LanguageIndex, int TipLanguageIndex)
        {
            TDLabelControl LabelControl = new TDLabelControl(true, TDControlStyle.Normal, MyLanguage[LanguageIndex], MyLanguage[TipLanguageIndex]);
            MyLabelArray[Index] = LabelControl;
            MyPanel.AddControl(true, LabelControl, new Point(MyLineX, MyLineY), LabelControl.Size);
            if (MyLineWidth < MyLineX + LabelControl.Width)
            {
                MyLineWidth = MyLineX + LabelControl.Width;
            }
            return LabelControl.Size;
        }

        /// <summary>
        /// Uses the AddControl overload that takes MyPadding.Right and a height, like the other
        /// *Size helpers, so the control stretches with the window; the width is still recorded for
        /// layout.
        /// </summary>
        private Size SetLabelSize(int Index, string Text, int TipLanguageIndex)
        {
            TDLabelControl LabelControl = new TDLabelControl(true, TDControlStyle.Normal, Text, MyLanguage[TipLanguageIndex]);
            MyLabelArray[Index] = LabelControl;
            MyPanel.AddControl(true, MyPadding.Right, LabelControl, new Point(MyLineX, MyLineY), LabelControl.Height);
            if (MyLineWidth < MyLineX + LabelControl.Width)
            {
                MyLineWidth = MyLineX + LabelControl.Width;
            }
            return LabelControl.Size;
        }

        private bool GetLabelEnabled(int Index)
        {
            return MyLabelArray[Index].Enabled;
        }

        private void EnabledLabel(int Index, bool Enabled)
        {
            MyLabelArray[Index].Enabled = Enabled;
        }

        private void UpdateLabel(int Index, string Text)
        {
            MyLabelArray[Index].Text = Text;
        }

        private Size SetButtonImage(int Index, int ImageIndex, int LanguageIndex)
        {
            TDButtonControl ButtonControl = new TDButtonControl(true, MySymbolImage, MySymbolSize, ImageIndex);
            ButtonControl.ClickEvent += Button_ClickEvent;
            ButtonControl.Index = Index;
            ButtonControl.TipText = MyLanguage[LanguageIndex];
            MyButtonArray[Index] = ButtonControl;
            MyPanel.AddControl(true, ButtonControl, new Point(MyLineX, MyLineY), ButtonControl.Size);
            if (MyLineWidth < MyLineX + ButtonControl.Width)
            {
                MyLineWidth = MyLineX + ButtonControl.Width;
            }
            return ButtonControl.Size;
        }

        /// <summary>
        /// A color swatch button. UpdateButtonColor later replaces its color with the chosen player
        /// color.
        /// </summary>
        private Size SetButtonColor(int Index, int LanguageIndex)
        {
            TDButtonControl ButtonControl = new TDButtonControl(true, 0xFF000000u, 0xFFA0A0A0u, TDDrawColor.GrayLight);
            ButtonControl.ClickEvent += Button_ClickEvent;
            ButtonControl.Index = Index;
            ButtonControl.TipText = MyLanguage[LanguageIndex];
            MyButtonArray[Index] = ButtonControl;
            MyPanel.AddControl(true, ButtonControl, new Point(MyLineX, MyLineY), ButtonControl.Size);
            if (MyLineWidth < MyLineX + ButtonControl.Width)
            {
                MyLineWidth = MyLineX + ButtonControl.Width;
            }
            return ButtonControl.Size;
        }

        /// <summary>
        /// With Center set, the button is anchored to the panel's bottom centre. Left shifts it one
        /// button width to the left, so Apply and Cancel sit side by side above the bottom padding.
        /// </summary>
        private Size SetButtonText(bool Center, bool Left, int Index, int LanguageIndex)
        {
            TDButtonControl ButtonControl = new TDButtonControl(true, MyLanguage[LanguageIndex], 15);
            ButtonControl.ClickEvent += Button_ClickEvent;
            ButtonControl.Index = Index;
            MyButtonArray[Index] = ButtonControl;

            if (Center)
            {
                if (Left)
                {
                    MyPanel.AddControl(true, TDHorizontalAlignment.Center, TDVerticalAlignment.Bottom, -ButtonControl.Width, ButtonControl.Height + MyPadding.Bottom, ButtonControl, ButtonControl.Size);
                }
                else
                {
                    MyPanel.AddControl(true, TDHorizontalAlignment.Center, TDVerticalAlignment.Bottom, 0, ButtonControl.Height + MyPadding.Bottom, ButtonControl, ButtonControl.Size);
                }
            }

            if (MyLineWidth < MyLineX + ButtonControl.Width)
            {
                MyLineWidth = MyLineX + ButtonControl.Width;
            }
            return ButtonControl.Size;
        }

        private bool GetButtonSelect(int Index)
        {
            return MyButtonArray[Index].Selected;
        }

        private void EnabledButton(int Index, bool Enabled)
        {
            MyButtonArray[Index].Enabled = Enabled;
        }

        private void SelectButton(int Index, bool Selected)
        {
            MyButtonArray[Index].Selected = Selected;
        }

        /// <summary>
        /// The language and preview buttons work as toggles. Their Selected state is read back with
        /// GetButtonSelect when the field is built.
        /// </summary>
        private void SelectToggleButton(int Index)
        {
            MyButtonArray[Index].Selected = !MyButtonArray[Index].Selected;
        }

        private void UpdateButtonColor(int Index, uint Color)
        {
            MyButtonArray[Index].ButtonColor = Color;
        }

        private void UpdateButtonSelect(int Index, bool Select)
        {
            MyButtonArray[Index].Selected = Select;
        }

        /// <summary>
        /// Builds the field of the chosen type and stores it in Arguments.Item. If the type
        /// changed, the old item is removed first. A type with no content (no image, zero duration,
        /// empty text) becomes an Empty field, after a delete confirmation when the old item had
        /// the same type. Answering No returns at once and leaves the dialog open.
        /// </summary>
        private void ButtonApply(bool UseResult)
        {
            if (Arguments.Item.Item != null)
            {
                if (Arguments.Item.Item.Type == MyPageType)
                {
                    ;
                }
                else
                {
                    Arguments.Item.Item.Remove();
                }
            }

            switch (MyPageType)
            {
                case TDHelpPageType.Empty:
                    {
                        Arguments.Item.Item = MakeEmpty();
                    }
                    break;
                case TDHelpPageType.Image:
                    {
                        if (MyImage == null)
                        {
                            if (Arguments.Item.Item != null)
                            {
                                if (Arguments.Item.Item.Type == MyPageType)
                                {
                                    if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageQuestionDelete]) != DialogResult.Yes)
                                    {
                                        return;
                                    }
                                    Arguments.Item.Item.Remove();
                                }
                            }
                            Arguments.Item.Item = MakeEmpty();
                        }
                        else
                        {
                            Arguments.Item.Item = MakeImage(Arguments.Item.Item);
                        }
                    }
                    break;
                case TDHelpPageType.Player:
                    {
                        if (MyPlayerDuration == 0)
                        {
                            if (Arguments.Item.Item != null)
                            {
                                if (Arguments.Item.Item.Type == MyPageType)
                                {
                                    if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageQuestionDelete]) != DialogResult.Yes)
                                    {
                                        return;
                                    }
                                    Arguments.Item.Item.Remove();
                                }
                            }
                            Arguments.Item.Item = MakeEmpty();
                        }
                        else
                        {
                            Arguments.Item.Item = MakePlayer(Arguments.Item.Item);
                        }
                    }
                    break;
                case TDHelpPageType.Text:
                    {
                        if (MyTextArgs.IsEmpty)
                        {
                            if (Arguments.Item.Item != null)
                            {
                                if (Arguments.Item.Item.Type == MyPageType)
                                {
                                    if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageQuestionDelete]) != DialogResult.Yes)
                                    {
                                        return;
                                    }
                                    Arguments.Item.Item.Remove();
                                    Arguments.Main.Library.Update();
                                }
                            }
                            Arguments.Item.Item = MakeEmpty();
                        }
                        else
                        {
                            Arguments.Item.Item = MakeText(Arguments.Item.Item);
                        }
                    }
                    break;
            }
            // Page-level language copies follow the new item. They are created from Main's current
            // language and dictionary when the item uses languages and none exist, and removed
            // when it does not.
            if (Arguments.Item.Item.UseLanguage)
            {
                if (Arguments.Item.ItemDictionary == null)
                {
                    Arguments.Item.MakeLanguage(Arguments.Main.LanguageLetter, Arguments.Main.LanguageDictionary);
                }
            }
            else
            {
                if (Arguments.Item.ItemDictionary != null)
                {
                    Arguments.Item.RemoveLanguage(null);
                }
            }

            // MakeVarious may ask questions and return null; null switches the extra settings off
            // for the page item.
            TDHelpPageVarious Various = MakeVarious(Arguments.Item.Various);
            if (Various != null)
            {
                Arguments.Item.UseVarious = true;
                Arguments.Item.Various = Various;
            }
            else
            {
                Arguments.Item.UseVarious = false;
                Arguments.Item.Various = null;
            }

            // Shared memory is released and local image, player and text data are cleared. When
            // the dialog stays open, it is installed again from the applied field, so it shows the
            // field as it now is and ShowDialog reports the change even if Cancel follows.
            Arguments.Main.RemoveMemory();
            Remove();
            if (UseResult)
            {
                MyWindow.Device.SetDialogResult(DialogResult.OK);
            }
            else
            {
                MyApplied = true;
                Install(Arguments);
            }
        }

        private void ButtonCancel()
        {
            Remove();
            MyWindow.Device.SetDialogResult(DialogResult.Cancel);
        }

        /// <summary>
        /// The file dialog starts from the current image URL, or from the last opened path when
        /// there is none, and only the first selected entry is used. A web address starts an
        /// asynchronous download and returns with the wait cursor; the image arrives later in
        /// ImageInternetMessageEnded.
        /// </summary>
        private void ButtonImageOpen()
        {
            string FilePath;
            if (MyImageUrl == null)
            {
                FilePath = MyOpenPath;
            }
            else
            {
                FilePath = MyImageUrl;
            }
            string[] FileArray = TDFileThumbnailWindow.ShowDialog(TDFileThumbnailAction.Open, FilePath);
            if (FileArray == null || FileArray.Length == 0)
            {
                return;
            }
            MyOpenPath = FileArray[0];

            MyWindow.Device.Cursor = Cursors.WaitCursor;
            Cursor.Current = Cursors.WaitCursor;
            // Only http and https paths are downloaded. Everything else goes to the local-file loader.
            if (MyOpenPath.ToLower().StartsWith("http://") || MyOpenPath.ToLower().StartsWith("https://"))
            {
                MyWindow.Device.UseModal = true;
                MyImageInternetUrl = FileArray[0];
                StartImageInternet();
                return;
            }
            else
            {
                if (!LoadImageFile(MyOpenPath))
                {
                    MyWindow.Device.Cursor = Cursors.Hand;
                    return;
                }
                // A successful local load re-applies the enable rules, recomputes the size boxes
                // from the new image, and refreshes the labels.
                EnabledImage(true);
                UpdateImageSize();
                UpdateImage();
                GC.Collect();
                MyWindow.Device.UpdateMouseMove();
            }
        }

        /// <summary>
        /// Opens the paint editor on the original bytes, not on a recompressed copy. If the editor
        /// supplies no decoded image, the bytes are decoded here. The result becomes both the
        /// current and the original image, the URL is cleared (so refresh turns off), and the image
        /// is marked as edited.
        /// </summary>
        private void ButtonImageEdit()
        {
            TDPicturePaintArgs Args = new TDPicturePaintArgs();
            Args.UseImage = true;
            Args.InstallImage(MyImageOriginalByteArray);

            if (! TDPicturePaintWindow.ShowDialog(Args))
            {
                return;
            }
            MyWindow.Device.Cursor = Cursors.WaitCursor;

            MyImageByteArray = Args.ImageByteArray;
            MyImageFormat = Args.ImageFormat;
            if (Args.Image == null)
            {
                MyImage = TDDrawImage.FromByteArray(Args.ImageByteArray);
                if (MyImage == null)
                {
                    return;
                }
                MyImageMode = MyImage.GetDrawMode();
            }
            else
            {
                MyImage = Args.Image;
                MyImageMode = Args.ImageMode;
            }

            MyUseImageJpeg = false;
            MyUseImagePng = false;

            MyImageOriginalMode = MyImageMode;
            MyImageOriginal = MyImage;
            MyImageOriginalFormat = MyImageFormat;
            MyImageOriginalByteArray = MyImageByteArray;

            // As in LoadImageFile, the compression boxes follow the edited image's format, and a
            // JPEG result uses quality 100 so its bytes are kept.
            switch (Args.ImageFormat)
            {
                case TDDrawImageFormat.Png:
                    {
                        UpdateChecked(Checked_ImageJpeg, false);
                        UpdateChecked(Checked_ImagePng, true);

                        MyUseImagePng = true;
                    }
                    break;
                case TDDrawImageFormat.Jpeg:
                    {
                        UpdateChecked(Checked_ImageJpeg, true);
                        UpdateChecked(Checked_ImagePng, false);

                        MyUseImageJpeg = true;

                        MyImageJpegQuality = 100;
                        MyImageSlider.Value = 100;
                        MyImageSlider.DrawControl();
                        MyValueArray[Value_ImageQuality].Value = 100;
                        MyValueArray[Value_ImageQuality].DrawControl();
                    }
                    break;
                default:
                    {
                        UpdateChecked(Checked_ImageJpeg, false);
                        UpdateChecked(Checked_ImagePng, false);
                    }
                    break;
            }
            MyUseImageEdit = true;
            MyUseImageDownload = false;
            MyImageUrl = null;

            EnabledImage(true);
            UpdateImageSize();
            UpdateImage();
            Args = null;

            GC.Collect();
            MyWindow.Device.UpdateMouseMove();
        }

        /// <summary>
        /// Called when the progress window is cancelled. It closes whichever download threads exist
        /// and drops the pending image download, then restores the normal cursor.
        /// </summary>
        public void ProgressCancel()
        {
            CloseWaitImageInternet();
            CloseWaitPlayerInternet();

            MyImageDownload = null;
            MyImageInternetUrl = null;
            MyWindow.Device.Cursor = Cursors.Default;
        }

        private void ButtonImageLanguage()
        {
            SelectToggleButton(Button_ImageLanguage);
        }

        /// <summary>
        /// Reached only with a URL, since EnabledImage disables refresh when it is null. Web
        /// addresses are downloaded again; anything else is re-read as a local file.
        /// </summary>
        private void ButtonImageRefresh()
        {
            MyWindow.Device.Cursor = Cursors.WaitCursor;
            if (MyImageUrl.ToLower().StartsWith("http://") || MyImageUrl.ToLower().StartsWith("https://"))
            {
                MyWindow.Device.UseModal = true;

                MyImageInternetUrl = MyImageUrl;
                StartImageInternet();
                return;
            }
            else
            {
                if (!LoadImageFile(MyImageUrl))
                {
                    MyWindow.Device.Cursor = Cursors.Hand;
                    return;
                }
                EnabledImage(true);
                UpdateImageSize();
                UpdateImage();

                GC.Collect();
                MyWindow.Device.UpdateMouseMove();
            }
        }

        /// <summary>
        /// Decodes and shows the bytes Apply would store now, i.e. the image re-encoded at the
        /// current JPEG quality.
        /// </summary>
        private void ButtonImageJpegPreview()
        {
            TDPictureViewerWindow.ShowDialog(true, false, TDDrawImage.FromByteArray(MyImageByteArray));
        }

        /// <summary>
        /// Web and FTP addresses are first tried as streams. If the stream cannot be opened, the
        /// same URL is downloaded in full through the player internet thread. Local files are
        /// probed and read into memory, and their size is fitted to the field.
        /// </summary>
        private void ButtonPlayerOpen()
        {
            string FilePath;
            if (MyPlayerUrl == null)
            {
                FilePath = MyOpenPath;
            }
            else
            {
                FilePath = MyPlayerUrl;
            }
            string[] FileArray = TDFileThumbnailWindow.ShowDialog(TDFileThumbnailAction.Open, FilePath);
            if (FileArray == null || FileArray.Length == 0)
            {
                return;
            }
            MyOpenPath = FileArray[0];

            MyWindow.Device.Cursor = Cursors.WaitCursor;
            Cursor.Current = Cursors.WaitCursor;
            string Path = MyOpenPath.ToLower();

            if (Path.StartsWith("http://") || Path.StartsWith("https://") || Path.StartsWith("ftp://"))
            {
                if (LoadPlayerStreaming(MyOpenPath))
                {
                    MyWindow.Device.Cursor = Cursors.Hand;
                    return;
                }
                MyWindow.Device.UseModal = true;

                MyPlayerInternetUrl = FileArray[0];
                StartPlayerInternet();
                return;
            }
            else
            {
                if (!LoadPlayerFile(MyOpenPath))
                {
                    MyWindow.Device.Cursor = Cursors.Hand;
                    return;
                }
                Size Size = GetImageSize(MyPlayerSize.Width, MyPlayerSize.Height, MyFieldSize.Width, MyFieldSize.Height);
                UpdateValueInt32(Value_PlayerImageWidth, Size.Width);
                UpdateValueInt32(Value_PlayerImageHeight, Size.Height);

                MyUsePlayerDownload = false;
                MyUsePlayerStreaming = false;
                MyPlayerUrl = MyOpenPath;
                MyPlayerTimeSpan = new TimeSpan(MyPlayerDuration);

                EnabledPlayer(true);
                UpdatePlayer();
                GC.Collect();

                MyWindow.Device.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Edited media must be in memory, so a local byte array is wrapped first, and a failed
        /// wrap ends the edit. The first argument of InstallMemory uses the same kind numbers as
        /// Args.FileType below: 1 video, 2 sound, 3 GIF; picture animation uses InstallAnimation.
        /// </summary>
        private void ButtonPlayerEdit()
        {
            TDPicturePaintArgs Args = new TDPicturePaintArgs();
            Args.UseVideo = true;
            Args.UseSound = true;
            Args.UseGif = true;
            Args.UseAnimation = true;
            TDFileMemory Memory = null;
            if (MyPlayerByteArray != null && !MyUsePlayerDownload)
            {
                Memory = Args.MakeMemory(MyPlayerByteArray);
                if (Memory == null || ! Memory.HasMemory)
                {
                    return;
                }
            }

            switch (MyPlayerType)
            {
                case TDHelpPlayerType.Video: Args.InstallMemory(1, MyPlayerUrl, null, null, Memory, MyPlayerDuration, MyPlayerSize); break; // Video  
                case TDHelpPlayerType.VideoAudio: Args.InstallMemory(1, MyPlayerUrl, null, null, Memory, MyPlayerDuration, MyPlayerSize); break; // VideoAudio  
                case TDHelpPlayerType.Audio: Args.InstallMemory(2, MyPlayerUrl, null, null, Memory, MyPlayerDuration, MyPlayerSize); break; // Sound  
                case TDHelpPlayerType.AudioImage: Args.InstallMemory(2, MyPlayerUrl, null, null, Memory, MyPlayerDuration, MyPlayerSize); break; // Sound / Image  
                case TDHelpPlayerType.Gif: Args.InstallMemory(3, MyPlayerUrl, null, null, Memory, MyPlayerDuration, MyPlayerSize); break; // Gif  
                case TDHelpPlayerType.PictureAnimation: Args.InstallAnimation(MyPlayerUrl, null, null, Memory, MyPlayerDuration, MyPlayerSize); break; // Picture Animation  
            }
 
            if (! TDPicturePaintWindow.ShowDialog(Args))
            {
                return;
            }

            // An edited result exists only in memory: the URL is cleared, so Run plays from the
            // byte array and Refresh is disabled.
            MyUsePlayerDownload = false;
            MyUsePlayerStreaming = false;
            MyPlayerUrl = null;
            MyPlayerDuration = Args.Duration;

            switch (Args.FileType)
            {
                // Edited video starts as VideoAudio and drops to Video only if the memory opens
                // and has no audio track.
                case 1: // video
                    {
                        TDVideoPlayer VideoPlayer = new TDVideoPlayer();
                        MyPlayerType = TDHelpPlayerType.VideoAudio;
                        if (VideoPlayer.OpenSource(Args.Memory.Memory))
                        {
                            if (!VideoPlayer.HasAudio)
                            {
                                MyPlayerType = TDHelpPlayerType.Video;
                            }
                            VideoPlayer.Release();
                        }
                    }
                    break;
                case 2: // sound / image
                    {
                        if (Args.Image == null && Args.ImageByteArray == null)
                        {
                            MyPlayerType = TDHelpPlayerType.Audio;
                        }
                        else
                        {
                            MyPlayerType = TDHelpPlayerType.AudioImage;
                        }
                    }
                    break;
                case 3: // gif
                    {
                        MyPlayerType = TDHelpPlayerType.Gif;
                    }
                    break;
                case 4: // animation
                    {
                        MyPlayerType = TDHelpPlayerType.PictureAnimation;
                    }
                    break;
            }
            MyPlayerByteArray = Args.Memory.ToByteArray();
            MyPlayerSize = Args.DisplaySize;
            MyPlayerTimeSpan = new TimeSpan(MyPlayerDuration);

            Size Size = GetImageSize(MyPlayerSize.Width, MyPlayerSize.Height, MyFieldSize.Width, MyFieldSize.Height);
            UpdateValueInt32(Value_PlayerImageWidth, Size.Width);
            UpdateValueInt32(Value_PlayerImageHeight, Size.Height);

            EnabledPlayer(true);
            UpdatePlayer();
            Args = null;
            GC.Collect();
        }

        /// <summary>
        /// Without a URL, the medium plays from memory: the download memory for downloaded media,
        /// otherwise the byte array wrapped as download memory, with the player kind mapped from
        /// MyPlayerType. Media with a URL, local or streamed, play by URL.
        /// </summary>
        private void ButtonPlayerRun()
        {
            if (MyPlayerUrl == null)
            {
                TDMediaPlayerMemoryArgs MemoryArgs = new TDMediaPlayerMemoryArgs();
                switch (MyPlayerType)
                {
                    case TDHelpPlayerType.Video: MemoryArgs.PlayerType = TDPlayerType.AviPicture; break; // Video  
                    case TDHelpPlayerType.VideoAudio: MemoryArgs.PlayerType = TDPlayerType.AviPicture; break; // VideoAudio  
                    case TDHelpPlayerType.Audio: MemoryArgs.PlayerType = TDPlayerType.AudioOnly; break; // Sound  
                    case TDHelpPlayerType.AudioImage: MemoryArgs.PlayerType = TDPlayerType.AudioOnly; break; // Sound / Image  
                    case TDHelpPlayerType.Gif: MemoryArgs.PlayerType = TDPlayerType.Gif; break; // Gif  
                    case TDHelpPlayerType.PictureAnimation: MemoryArgs.PlayerType = TDPlayerType.PictureAnimation; break; // Picture Animation  
                }
                MemoryArgs.UseOpen = false;
                if (MyUsePlayerDownload)
                {
                    MemoryArgs.Download = MyPlayerDownload;
                }
                else
                {
                    MemoryArgs.Download = TDDownloadMemory.FromByteArray(MyPlayerByteArray);
                }

                TDMediaPlayerWindow.ShowDialog(MemoryArgs);
                return;
            }

            TDMediaPlayerArgs Args = new TDMediaPlayerArgs();
            Args.Url = MyPlayerUrl;
            Args.UseOpen = false;
            TDMediaPlayerWindow.ShowDialog(Args);
        }

        /// <summary>
        /// The color window edits MyPlayerColorArgs. Only a confirmed choice is passed to AddColor
        /// and shown on the swatch button.
        /// </summary>
        private void ButtonPlayerColor()
        {
            if (!TDColorWindow.ShowDialog(MyPlayerColorArgs))
            {
                return;
            }
            MyPlayerColorArgs.AddColor(MyPlayerColorArgs.Color);
            UpdateButtonColor(Button_PlayerColor, MyPlayerColorArgs.Color);
        }

        private void ButtonPlayerLanguage()
        {
            SelectToggleButton(Button_PlayerLanguage);
        }

        /// <summary>
        /// Toggles the preview image and enables or disables the image group to match, because the
        /// player's preview image is edited with the image controls.
        /// </summary>
        private void ButtonPlayerPreview()
        {
            SelectToggleButton(Button_PlayerPreview);

            bool Enabled = GetButtonSelect(Button_PlayerPreview);
            EnabledImageGroup(Enabled);
            EnabledImage(Enabled);
            UpdateImage();
        }

        /// <summary>
        /// Reloads from the same source the medium came from: a download is fetched again, a stream
        /// is probed again, and a local file is probed and read again.
        /// </summary>
        private void ButtonPlayerRefresh()
        {
            MyWindow.Device.Cursor = Cursors.WaitCursor;

            if (MyUsePlayerDownload)
            {
                MyWindow.Device.UseModal = true;

                MyPlayerInternetUrl = MyPlayerUrl;
                StartPlayerInternet();
                return;
            }

            if (MyUsePlayerStreaming)
            {
                if (LoadPlayerStreaming(MyPlayerUrl))
                {
                    MyWindow.Device.Cursor = Cursors.Hand;
                    return;
                }
                else
                {
                    TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorPlayerLoad], MyPlayerUrl);
                    return;
                }
            }

            Size PrePlayerSize = MyPlayerSize;
            if (!LoadPlayerFile(MyPlayerUrl))
            {
                MyWindow.Device.Cursor = Cursors.Hand;
                return;
            }

            // The size boxes are refitted only when the medium's native size changed, so widths
            // and heights the user typed survive a refresh of unchanged media.
            if (MyPlayerSize != PrePlayerSize)
            {
                PrePlayerSize = GetImageSize(MyPlayerSize.Width, MyPlayerSize.Height, MyFieldSize.Width, MyFieldSize.Height);
                UpdateValueInt32(Value_PlayerImageWidth, PrePlayerSize.Width);
                UpdateValueInt32(Value_PlayerImageHeight, PrePlayerSize.Height);
            }

            MyPlayerTimeSpan = new TimeSpan(MyPlayerDuration);

            EnabledPlayer(true);
            UpdatePlayer();
            GC.Collect();

            MyWindow.Device.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The font text window edits MyTextArgs; after a confirmed edit, the resize option follows
        /// whether any text remains.
        /// </summary>
        private void ButtonTextEdit()
        {
            if (!TDFontTextLetterWindow.ShowDialog(MyTextArgs))
            {
                return;
            }

            if (MyTextArgs.IsEmpty)
            {
                EnabledText(false);
            }
            else
            {
                EnabledText(true);
            }
        }

        private void ButtonTextLanguage()
        {
            SelectToggleButton(Button_TextLanguage);
        }

        /// <summary>
        /// Clears only the controls. The stored extra settings are dropped at Apply, when
        /// MakeVarious finds every value empty and the user confirms.
        /// </summary>
        private void ButtonVariousDelete()
        {
            InstallVarious(null);
        }

        private void ButtonVariousTipTextLanguage()
        {
            SelectToggleButton(Button_VariousTipTextLanguage);
        }

        private void ButtonVariousLinkPathLanguage()
        {
            SelectToggleButton(Button_VariousLinkPathLanguage);
        }

        /// <summary>
        /// String boxes get no value event; their text is read only when MakeVarious runs.
        /// UseStringEmpty lets a box hold an empty string.
        /// </summary>
        private Size SetValueString(bool UseStringEmpty, int Index, string Text, int MaxLength)
        {
            TDValueControl ValueControl = new TDValueControl(true, false, false, false, TypeCode.String, Text, null, MaxLength, null, null);
            ValueControl.UseStringEmpty = UseStringEmpty;
            ValueControl.Index = Index;
            MyValueArray[Index] = ValueControl;
            MyPanel.AddControl(true, ValueControl, new Point(MyLineX, MyLineY), ValueControl.Size);
            if (MyLineWidth < MyLineX + ValueControl.Width)
            {
                MyLineWidth = MyLineX + ValueControl.Width;
            }
            return ValueControl.Size;
        }

        private Size SetValueStringSize(bool UseStringEmpty, int Index, int MaxLength)
        {
            TDValueControl ValueControl = new TDValueControl(true, false, false, false, TypeCode.String, "12345678901234567890", null, MaxLength, null, null);
            ValueControl.UseStringEmpty = UseStringEmpty;
            ValueControl.Index = Index;
            MyValueArray[Index] = ValueControl;
            MyPanel.AddControl(true, MyPadding.Right, ValueControl, new Point(MyLineX, MyLineY), ValueControl.Height);
            if (MyLineWidth < MyLineX + ValueControl.Width)
            {
                MyLineWidth = MyLineX + ValueControl.Width;
            }
            return ValueControl.Size;
        }

        /// <summary>
        /// Integer boxes start at their maximum and report changes through Int32_ValueEvent, which
        /// dispatches on the stored Index.
        /// </summary>
        private Size SetValueInt32(int Index, int MinValue, int MaxValue)
        {
            TDValueControl ValueControl = new TDValueControl(true, false, false, false, TypeCode.Int32, MaxValue, MinValue, MaxValue, null, null);
            ValueControl.ValueEvent += Int32_ValueEvent;
            ValueControl.Index = Index;
            MyValueArray[Index] = ValueControl;
            MyPanel.AddControl(true, ValueControl, new Point(MyLineX, MyLineY), ValueControl.Size);
            if (MyLineWidth < MyLineX + ValueControl.Width)
            {
                MyLineWidth = MyLineX + ValueControl.Width;
            }
            return ValueControl.Size;
        }

        /// <summary>
        /// An unboxing cast, so it must only be used on the Int32 value boxes; the string boxes go
        /// through GetValueString.
        /// </summary>
        private int GetValueInt32(int Index)
        {
            return (int)MyValueArray[Index].Value;
        }

        private string GetValueString(int Index)
        {
            return (string)MyValueArray[Index].Value;
        }

        private void EnabledValue(int Index, bool Enabled)
        {
            MyValueArray[Index].Enabled = Enabled;
        }

        private void UpdateValueString(int Index, string Value)
        {
            MyValueArray[Index].Value = Value;
        }

        private void UpdateValueInt32(int Index, int Value)
        {
            MyValueArray[Index].Value = Value;
        }

        /// <summary>
        /// Keeps the image's aspect ratio when the width is typed: the height is fitted with no
        /// height limit. For example, 800 x 600 at width 400 gives height 600 * 400 / 800 = 300. It
        /// needs a loaded image, which EnabledImage guarantees by disabling the box otherwise.
        /// </summary>
        private void ValueImageWidth(int Value)
        {
            Size Size = GetImageSize(MyImage.Width, MyImage.Height, Value, int.MaxValue);

            UpdateValueInt32(Value_ImageHeight, Size.Height);
            UpdateImage();
        }

        private void ValueImageHeight(int Value)
        {
            Size Size = GetImageSize(MyImage.Width, MyImage.Height, int.MaxValue, Value);

            UpdateValueInt32(Value_ImageWidth, Size.Width);
            UpdateImage();
        }

        /// <summary>
        /// Re-encodes the original at the new quality, never the previous JPEG, so changes do not
        /// pile up losses. The slider is kept in step.
        /// </summary>
        private void ValueImageQuality(int Value)
        {
            MyImageJpegQuality = Value;
            MyImageSlider.Value = Value;

            MyImageByteArray = MyImageOriginal.ToArrayJPGImage(Value);
            UpdateImage();
            MyPanel.DrawControl();
        }

        /// <summary>
        /// Audio without an image has size 0 x 0, so no partner value is computed then; otherwise
        /// the height follows the typed width as in ValueImageWidth.
        /// </summary>
        private void ValuePlayerImageWidth(int Value)
        {
            if (MyPlayerSize.Width != 0 && MyPlayerSize.Height != 0)
            {
                Size Size = GetImageSize(MyPlayerSize.Width, MyPlayerSize.Height, Value, int.MaxValue);
                UpdateValueInt32(Value_PlayerImageHeight, Size.Height);
            }
            UpdatePlayer();
        }

        private void ValuePlayerImageHeight(int Value)
        {
            if (MyPlayerSize.Width != 0 && MyPlayerSize.Height != 0)
            {
                Size Size = GetImageSize(MyPlayerSize.Width, MyPlayerSize.Height, int.MaxValue, Value);
                UpdateValueInt32(Value_PlayerImageWidth, Size.Width);
            }
            UpdatePlayer();
        }

        private Size SetChecked(bool Checked, int Index, int LanguageIndex)
        {
            TDCheckedControl CheckedControl = new TDCheckedControl(true, Checked, TDControlStyle.Normal, MyLanguage[LanguageIndex], null);
            CheckedControl.ChangedEvent += Checked_Changed;
            CheckedControl.Index = Index;
            MyCheckedArray[Index] = CheckedControl;
            MyPanel.AddControl(true, CheckedControl, new Point(MyLineX, MyLineY), CheckedControl.Size);
            if (MyLineWidth < MyLineX + CheckedControl.Width)
            {
                MyLineWidth = MyLineX + CheckedControl.Width;
            }
            return CheckedControl.Size;
        }

        private Size SetChecked(bool Checked, int Index, int LanguageIndex, int TipLanguageIndex)
        {
            TDCheckedControl CheckedControl = new TDCheckedControl(true, Checked, TDControlStyle.Normal, MyLanguage[LanguageIndex], MyLanguage[TipLanguageIndex]);
            CheckedControl.ChangedEvent += Checked_Changed;
            CheckedControl.Index = Index;
            MyCheckedArray[Index] = CheckedControl;
            MyPanel.AddControl(true, CheckedControl, new Point(MyLineX, MyLineY), CheckedControl.Size);
            if (MyLineWidth < MyLineX + CheckedControl.Width)
            {
                MyLineWidth = MyLineX + CheckedControl.Width;
            }
            return CheckedControl.Size;
        }

        private Size SetCheckedSize(bool Checked, int Index, int LanguageIndex)
        {
            TDCheckedControl CheckedControl = new TDCheckedControl(true, Checked, TDControlStyle.Normal, MyLanguage[LanguageIndex], null);
            CheckedControl.ChangedEvent += Checked_Changed;
            CheckedControl.Index = Index;
            MyCheckedArray[Index] = CheckedControl;
            MyPanel.AddControl(true, MyPadding.Right, CheckedControl, new Point(MyLineX, MyLineY), CheckedControl.Height);
            if (MyLineWidth < MyLineX + CheckedControl.Width)
            {
                MyLineWidth = MyLineX + CheckedControl.Width;
            }
            return CheckedControl.Size;
        }

        private bool GetCheckedState(int Index)
        {
            return MyCheckedArray[Index].Checked;
        }

        private void EnabledChecked(int Index, bool Enabled)
        {
            MyCheckedArray[Index].Enabled = Enabled;
        }

        private void UpdateChecked(int Index, bool Checked)
        {
            MyCheckedArray[Index].Checked = Checked;
        }

        /// <summary>
        /// Re-applies the enable rules, since resize decides whether the size boxes or the expanded
        /// option are active, and recomputes the size boxes.
        /// </summary>
        private void CheckedImageResize(bool Checked)
        {
            EnabledImage(true);
            UpdateImageSize();
            UpdateImage();
        }

        /// <summary>
        /// JPEG and PNG exclude each other. Unchecking JPEG turns PNG back on only when the
        /// original was PNG. Checking JPEG re-encodes from the original unless the original already
        /// is JPEG; unchecking restores the original bytes. For example, with a PNG original,
        /// checking JPEG unchecks PNG and stores a JPEG at the current quality.
        /// </summary>
        private void CheckedImageJpeg(bool Checked, TDCheckedControl Sender)
        {
            MyUseImageJpeg = Checked;
            MyUseImagePng = !Checked && MyImageOriginalFormat == TDDrawImageFormat.Png;
            UpdateChecked(Checked_ImagePng, MyUseImagePng);

            EnabledImage(true);
            if (Checked && MyImageOriginalFormat != TDDrawImageFormat.Jpeg)
            {
                MyImageByteArray = MyImageOriginal.ToArrayJPGImage(MyImageJpegQuality);
            }
            else
            {
                MyImageByteArray = MyImageOriginalByteArray;
            }
            UpdateImage();
        }

        /// <summary>
        /// The mirror of CheckedImageJpeg. Checking PNG re-encodes the original as PNG unless it
        /// already is PNG, and unchecking re-checks JPEG only for a JPEG original.
        /// </summary>
        private void CheckedImagePng(bool Checked, TDCheckedControl Sender)
        {
            MyUseImagePng = Checked;
            MyUseImageJpeg = !Checked && MyImageOriginalFormat == TDDrawImageFormat.Jpeg;
            UpdateChecked(Checked_ImageJpeg, MyUseImageJpeg);

            EnabledImage(true);
            if (Checked && MyImageOriginalFormat != TDDrawImageFormat.Png)
            {
                MyImageByteArray = MyImageOriginal.ToArrayImage(ImageFormat.Png);
            }
            else
            {
                MyImageByteArray = MyImageOriginalByteArray;
            }
            UpdateImage();
        }

        /// <summary>
        /// Re-applies the enable rules. When resize is unchecked, the boxes are reset to the native
        /// size fitted into the field, and those values are used again if resize is later checked.
        /// </summary>
        private void CheckedPlayerImageResize(bool Checked)
        {
            EnabledPlayer(true);
            if (Checked)
            {
                return;
            }

            Size Size = GetImageSize(MyPlayerSize.Width, MyPlayerSize.Height, MyFieldSize.Width, MyFieldSize.Height);
            UpdateValueInt32(Value_PlayerImageWidth, Size.Width);
            UpdateValueInt32(Value_PlayerImageHeight, Size.Height);
            UpdatePlayer();
        }

        /// <summary>
        /// The slider is kept in its own field rather than an array, because the quality handlers
        /// write to it directly.
        /// </summary>
        private Size SetImageSlider(int Value, int MinValue, int MaxValue, int Width, int TipLanguageIndex)
        {
            MyImageSlider = new TDSliderBarControl(true, Value, MinValue, MaxValue, TDControlStyle.Normal, Width, MyLanguage[TipLanguageIndex]);
            MyImageSlider.ChangedEvent += ImageSlider_ChangedEvent;
            MyPanel.AddControl(true, MyImageSlider, new Point(MyLineX, MyLineY), MyImageSlider.Size);
            if (MyLineWidth < MyLineX + MyImageSlider.Width)
            {
                MyLineWidth = MyLineX + MyImageSlider.Width;
            }
            return MyImageSlider.Size;
        }

        #endregion / #region Install / Remove / ToolArray

        #region Event (Internet Image)

        /// <summary>
        /// The thread then raises a Run message (index 0), where ImageInternetMessageRun opens the
        /// URL. The OpenHttp result (index 2) delivers the memory, Trigger messages (index 2)
        /// report progress, and Ended (index 1) or ErrorRelease (index 3) finish. The Release
        /// result (index 0) unsubscribes.
        /// </summary>
        private void StartImageInternet()
        {
            MyImageInternet = new TDInternetThread();
            MyImageInternet.ResultEvent += ImageInternet_ResultEvent;
            MyImageInternet.MessageEvent += ImageInternet_MessageEvent;
            MyImageInternet.Run();
        }

        /// <summary>
        /// Does nothing when no image download thread exists, so it can be called on any path.
        /// </summary>
        private void CloseWaitImageInternet()
        {
            if (MyImageInternet == null)
            {
                return;
            }
            MyImageInternet.SendCloseWait(MyWindow.Device);
        }

        private void ImageInternetResultClose()
        {
            MyImageInternet.ResultEvent -= ImageInternet_ResultEvent;
            MyImageInternet.MessageEvent -= ImageInternet_MessageEvent;
            MyImageInternet = null;
        }

        /// <summary>
        /// State 1 means the connection opened. Downloads reported as larger than 100000 bytes show
        /// the progress window, and SendTriggerRun starts the progress messages; smaller ones
        /// finish without it. Any other state closes the thread and reports the download error.
        /// </summary>
        private void ImageInternetResultOpenHttp(int State, TDDownloadMemory Memory)
        {
            switch (State)
            {
                case 1:
                    {
                        MyImageDownload = Memory;
                        if (MyImageDownload.Size > 100000)
                        {
                            TDProgressWindow.Show(WindowUser, this, MyImageInternetUrl);
                            TDProgressWindow.Count = Memory.Size;

                            MyImageInternet.SendTriggerRun(90);
                        }
                    }
                    break;
                default:
                    {
                        CloseWaitImageInternet();
                        MyWindow.Device.Cursor = Cursors.Default;
                        TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorImageDownload], MyImageInternetUrl);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the request agent and a 65535-byte read size before opening the URL.
        /// </summary>
        private void ImageInternetMessageRun()
        {
            MyImageInternet.SendAgent("MiveTix");
            MyImageInternet.SendReadSize(65535);
            MyImageInternet.SendOpenHttp(MyImageInternetUrl);
        }

        private void ImageInternetMessageTrigger(long Position)
        {
            TDProgressWindow.Position = Position;
        }

        /// <summary>
        /// The thread is closed before the data is decoded. Success or failure, the download memory
        /// and URL are cleared afterwards. The progress window is closed only if it was shown;
        /// otherwise the cursor is restored.
        /// </summary>
        private void ImageInternetMessageEnded()
        {
            CloseWaitImageInternet();
            if (!LoadImageDownload(MyImageDownload))
            {
                MyImageDownload = null;
                MyImageInternetUrl = null;
                return;
            }

            EnabledImage(true);
            UpdateImageSize();
            UpdateImage();

            MyImageDownload = null;
            MyImageInternetUrl = null;
            GC.Collect();

            MyPanel.DrawControl();
            if (TDProgressWindow.Visible)
            {
                TDProgressWindow.Close();
                MyWindow.Device.UseModal = true;
            }
            else
            {
                MyWindow.Device.Cursor = Cursors.Hand;
            }
        }

        private void ImageInternetMessageErrorRelease()
        {
            CloseWaitImageInternet();
            TDProgressWindow.Hide();
            TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorImageDownload], MyImageInternetUrl);
            MyImageDownload = null;
            MyImageInternetUrl = null;
        }

        #endregion / #region Event (Internet Image)

        #region Event (Internet Player)

        /// <summary>
        /// The player kind is guessed from the URL's extension, using the first matching key, and
        /// defaults to AviPicture. PlayerInternetMessageTrigger uses it to decide whether a partial
        /// download may be analysed early.
        /// </summary>
        private void StartPlayerInternet()
        {
            string Path = MyPlayerInternetUrl.ToLower();
            MyPlayerInternetType = TDPlayerType.AviPicture;
            foreach (string Key in MyPlayerTypeDictionary.Keys)
            {
                if (Path.Contains("." + Key))
                {
                    MyPlayerInternetType = MyPlayerTypeDictionary[Key];
                    break;
                }
            }

            MyPlayerInternet = new TDInternetThread();
            MyPlayerInternet.ResultEvent += PlayerInternet_ResultEvent;
            MyPlayerInternet.MessageEvent += PlayerInternet_MessageEvent;
            MyPlayerInternet.Run();
        }

        private void CloseWaitPlayerInternet()
        {
            if (MyPlayerInternet == null)
            {
                return;
            }
            MyPlayerInternet.SendCloseWait(MyWindow.Device);
        }

        private void PlayerInternetResultClose()
        {
            MyPlayerInternet.ResultEvent -= PlayerInternet_ResultEvent;
            MyPlayerInternet.MessageEvent -= PlayerInternet_MessageEvent;
            MyPlayerInternet = null;
        }

        /// <summary>
        /// Same open handling as the image download: a progress window only above 100000 bytes, and
        /// an error with the thread closed for any other state.
        /// </summary>
        private void PlayerInternetResultOpenHttp(int State, TDDownloadMemory Memory)
        {
            switch (State)
            {
                case 1:
                    {
                        MyPlayerDownload = Memory;
                        if (MyPlayerDownload.Size > 100000)
                        {
                            TDProgressWindow.Show(WindowUser, this, MyPlayerInternetUrl);
                            TDProgressWindow.Count = Memory.Size;

                            MyPlayerInternet.SendTriggerRun(90);
                        }
                    }
                    break;
                default:
                    {
                        CloseWaitPlayerInternet();
                        MyWindow.Device.Cursor = Cursors.Default;
                        TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorDownload], MyPlayerInternetUrl);
                    }
                    break;
            }
        }

        private void PlayerInternetMessageRun()
        {
            MyPlayerInternet.SendAgent("MiveTix");
            MyPlayerInternet.SendReadSize(65535);
            MyPlayerInternet.SendOpenHttp(MyPlayerInternetUrl);
        }

        /// <summary>
        /// For movie and audio downloads, once 500000 bytes have arrived, a MiveTixVideoThread
        /// analyses the partial data. The kind is then set to Unknow, so the analysis starts only
        /// once. GIF and picture animation always wait for the complete file.
        /// </summary>
        private void PlayerInternetMessageTrigger(long Position)
        {
            TDProgressWindow.Position = Position;
            switch (MyPlayerInternetType)
            {
                case TDPlayerType.Gif:// Gif
                case TDPlayerType.PictureAnimation:// Animation
                case TDPlayerType.Unknow:// Already analysed
                    break;
                default:// Movie / Audio
                    {
                        if (Position < 500000)
                        {
                            return;
                        }

                        MyVideoThread = new MiveTixVideoThread();
                        MyVideoThread.ResultEvent += VideoThread_ResultEvent;
                        MyVideoThread.RunItem(MyPlayerDownload);
                        MyPlayerInternetType = TDPlayerType.Unknow;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns early when VideoThread_ResultEvent has already accepted the medium and set
        /// MyPlayerDownload to null. Otherwise the complete memory is probed, marked as downloaded,
        /// and the progress window is closed if it was shown.
        /// </summary>
        private void PlayerInternetMessageEnded()
        {
            CloseWaitPlayerInternet();
            if (MyPlayerDownload == null)
            {
                return;
            }
            if (!LoadPlayerDownload(true, MyPlayerDownload))
            {
                MyPlayerDownload = null;
                MyPlayerInternetUrl = null;
                return;
            }

            MyUsePlayerDownload = true;
            MyUsePlayerStreaming = false;
            MyPlayerUrl = MyPlayerInternetUrl;
            MyPlayerTimeSpan = new TimeSpan(MyPlayerDuration);

            EnabledPlayer(true);
            UpdatePlayer();

            MyPlayerDownload = null;
            MyPlayerInternetUrl = null;
            GC.Collect();

            MyPanel.DrawControl();
            if (TDProgressWindow.Visible)
            {
                TDProgressWindow.Close();
                MyWindow.Device.UseModal = true;
            }
            else
            {
                MyWindow.Device.UpdateMouseMove();
            }
        }

        private void PlayerInternetMessageErrorRelease()
        {
            CloseWaitPlayerInternet();
            TDProgressWindow.Hide();
            TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterPageItemWindowMessageErrorDownload], MyPlayerInternetUrl);
            MyPlayerDownload = null;
            MyPlayerInternetUrl = null;
        }

        #endregion / #region Event (Internet Player)

        #region Event (Click)

        /// <summary>
        /// Saves the last path and the window size for the next session, then releases the buffers
        /// and the arguments. The instance itself stays for the next ShowDialog.
        /// </summary>
        private void MainControl_CloseEvent()
        {
            MySetting.SetString("FilePath", MyOpenPath);
            MySetting.SetInt32("WindowWidth", MyWindow.Width);
            MySetting.SetInt32("WindowHeight", MyWindow.Height);

            Remove();
            Arguments = null;
        }

        /// <summary>
        /// Acts on release only. Option applies without closing, and Help opens the field-edit
        /// topic.
        /// </summary>
        private void MainControl_ClickEvent(bool Down, TDWindowFieldType Type)
        {
            if (Down)
            {
                return;
            }

            switch (Type)
            {
                case TDWindowFieldType.Option: ButtonApply(false); break;
                case TDWindowFieldType.Help: TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "FieldEdit"); break;
            }
        }

        private void Group_ClickEvent(TDGroupControl Sender)
        {
            switch (Sender.Index)
            {
                case Group_Image: TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "FieldImage"); break;
                case Group_Player: TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "FieldPlayer"); break;
                case Group_Text: TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "FieldText"); break;
                case Group_Various: TDHelpReaderWindow.ShowDialog("HelpWriter", "HelpWriter.tdhr", "FieldVarious"); break;
            }
        }

        /// <summary>
        /// Acts on release only, and dispatches on the image each type button shows. The page type
        /// changes but no data is built until Apply.
        /// </summary>
        private void Tool_ItemGroupSelect(bool Down, int Index, TDToolItem Item)
        {
            if (Down)
            {
                return;
            }

            switch (Item.ImageIndex)
            {
                case Image_Empty: ToolEmpty(); break;
                case Image_Image: ToolImage(); break;
                case Image_Player: ToolPlayer(); break;
                case Image_Text: ToolText(); break;
            }
            MyPanel.DrawControl();
        }

        /// <summary>
        /// The item's ImageIndex holds its tool index, set in SetToolValueInt32. The new value is
        /// stored in MyFieldSize and echoed back to the tool bar.
        /// </summary>
        private void Tool_ItemValueChanged(TDToolItem Item, object Value)
        {
            switch (Item.ImageIndex)
            {
                case Tool_FieldWidth:
                    {
                        ToolFieldWidth((int)Value);
                        MyTool.UpdateValue(Item, Value);
                    }
                    break;
                case Tool_FieldHeight:
                    {
                        ToolFieldHeight((int)Value);
                        MyTool.UpdateValue(Item, Value);
                    }
                    break;
            }
            MyPanel.DrawControl();
        }

        /// <summary>
        /// Apply and Cancel return without the panel redraw; Apply either closes the dialog or
        /// reinstalls and redraws through Install. Every other button redraws after it is handled.
        /// </summary>
        private void Button_ClickEvent(TDButtonControl Sender)
        {
            switch (Sender.Index)
            {
                case Button_Apply: ButtonApply(true); return;
                case Button_Cancel: ButtonCancel(); return;
                case Button_ImageOpen: ButtonImageOpen(); break;
                case Button_ImageEdit: ButtonImageEdit(); break;
                case Button_ImageLanguage: ButtonImageLanguage(); break;
                case Button_ImageRefresh: ButtonImageRefresh(); break;
                case Button_ImagePreview: ButtonImageJpegPreview(); break;
                case Button_PlayerOpen: ButtonPlayerOpen(); break;
                case Button_PlayerEdit: ButtonPlayerEdit(); break;
                case Button_PlayerRun: ButtonPlayerRun(); break;
                case Button_PlayerColor: ButtonPlayerColor(); break;
                case Button_PlayerLanguage: ButtonPlayerLanguage(); break;
                case Button_PlayerPreview: ButtonPlayerPreview(); break;
                case Button_PlayerRefresh: ButtonPlayerRefresh(); break;
                case Button_TextEdit: ButtonTextEdit(); break;
                case Button_TextLanguage: ButtonTextLanguage(); break;
                case Button_VariousDelete: ButtonVariousDelete(); break;
                case Button_VariousTipTextLanguage: ButtonVariousTipTextLanguage(); break;
                case Button_VariousLinkPathLanguage: ButtonVariousLinkPathLanguage(); break;
            }
            MyPanel.DrawControl();
        }

        private void Int32_ValueEvent(TDValueControl Sender, object Value)
        {
            switch (Sender.Index)
            {
                case Value_ImageWidth: ValueImageWidth((int)Value); break;
                case Value_ImageHeight: ValueImageHeight((int)Value); break;
                case Value_ImageQuality: ValueImageQuality((int)Value); break;
                case Value_PlayerImageWidth: ValuePlayerImageWidth((int)Value); break;
                case Value_PlayerImageHeight: ValuePlayerImageHeight((int)Value); break;
            }
            MyPanel.DrawControl();
        }

        private void Checked_Changed(TDCheckedControl Sender, bool Checked)
        {
            switch (Sender.Index)
            {
                case Checked_ImageResize: CheckedImageResize(Checked); break;
                case Checked_ImageJpeg: CheckedImageJpeg(Checked, Sender); break;
                case Checked_ImagePng: CheckedImagePng(Checked, Sender); break;
                case Checked_PlayerImageResize: CheckedPlayerImageResize(Checked); break;
                // Fullscreen affects the image options, so when an image is loaded, its controls
                // are re-evaluated with the group's current enabled state.
                case Checked_VariousFullscreen:
                    {
                        if (MyImage != null)
                        {
                            EnabledImage(GetGroupEnabled(Group_Image));
                            UpdateImage();
                        }
                    }
                    break;
            }
            MyPanel.DrawControl();
        }

        /// <summary>
        /// Same effect as typing a quality: re-encodes from the original and updates the value box
        /// to match the slider.
        /// </summary>
        private void ImageSlider_ChangedEvent(TDSliderBarControl Sender, int Value)
        {
            MyImageJpegQuality = Value;
            MyImageByteArray = MyImageOriginal.ToArrayJPGImage(MyImageJpegQuality);

            UpdateValueInt32(Value_ImageQuality, Value);
            UpdateImage();
            MyPanel.DrawControl();
        }

        #endregion / #region Event (Click)

        #region Event (Internet)

        /// <summary>
        /// A null thread means the download was already released. Late results are then ignored.
        /// </summary>
        private void ImageInternet_ResultEvent(int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message)
        {
            if (MyImageInternet == null)
            {
                return;
            }
            switch (Index)
            {
                case 0: ImageInternetResultClose(); break; // Release
                case 1: break; // OpenMemory
                case 2: ImageInternetResultOpenHttp((int)Message.Value, (TDDownloadMemory)Message.Extra); break; // OpenHttp
            }
        }

        /// <summary>
        /// Returns true for the four message kinds it handles, so the thread knows they were
        /// consumed.
        /// </summary>
        private bool ImageInternet_MessageEvent(int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message)
        {
            if (MyImageInternet == null)
            {
                return false;
            }
            switch (Index)
            {
                case 0: ImageInternetMessageRun(); return true; // Run
                case 2: ImageInternetMessageTrigger((long)Message.Value); return true; // Trigger
                case 1: ImageInternetMessageEnded(); return true; // Ended
                case 3: ImageInternetMessageErrorRelease(); return true; // ErrorRelease
            }
            return false; // Unknown
        }

        private void PlayerInternet_ResultEvent(int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message)
        {
            if (MyPlayerInternet == null)
            {
                return;
            }
            switch (Index)
            {
                case 0: PlayerInternetResultClose(); return; // Release
                case 1: break; // OpenMemory
                case 2: PlayerInternetResultOpenHttp((int)Message.Value, (TDDownloadMemory)Message.Extra); break; // OpenHttp
            }
        }

        private bool PlayerInternet_MessageEvent(int Index, TDPlayerThread Thread, TDPlayerThreadMessage Message)
        {
            if (MyPlayerInternet == null)
            {
                return false;
            }
            switch (Index)
            {
                case 0: PlayerInternetMessageRun(); return true; // Run
                case 2: PlayerInternetMessageTrigger((long)Message.Value); return true; // Trigger
                case 1: PlayerInternetMessageEnded(); return true; // Ended
                case 3: PlayerInternetMessageErrorRelease(); return true; // ErrorRelease
            }
            return false; // Unknown
        }

        /// <summary>
        /// The worker is detached and closed first. An error or a cancelled memory ends here, and
        /// the normal download continues to PlayerInternetMessageEnded. Otherwise the analysed
        /// type, size and duration are accepted before the download ends, and MyPlayerDownload is
        /// set to null so the later Ended message skips its own load.
        /// </summary>
        private void VideoThread_ResultEvent(TDThread Sender, object Object)
        {
            MyVideoThread.ResultEvent -= VideoThread_ResultEvent;
            MyVideoThread.Close();
            MyVideoThread = null;

            MiveTixVideo Item = (MiveTixVideo)Object;
            if (Item.Error || Item.Memory.Cancel)
            {
                return;
            }

            CloseWaitPlayerInternet();
            if (MyPlayerDownload == null)
            {
                return;
            }

            MyUsePlayerDownload = true;
            MyUsePlayerStreaming = false;
            MyPlayerType = Item.Type;
            MyPlayerSize = Item.Size;
            MyPlayerDuration = Item.Duration;
            MyPlayerUrl = MyPlayerInternetUrl;
            MyPlayerTimeSpan = new TimeSpan(MyPlayerDuration);

            EnabledPlayer(true);
            UpdatePlayer();

            MyPlayerDownload = null;
            MyPlayerInternetUrl = null;
            GC.Collect();

            MyPanel.DrawControl();
            if (TDProgressWindow.Visible)
            {
                TDProgressWindow.Close();
                MyWindow.Device.UseModal = true;
            }
            else
            {
                MyWindow.Device.UpdateMouseMove();
            }
        }

        #endregion / #region Event (Internet)

        #region INSTANCE

        /// <summary>
        /// Null arguments return false. The first call creates the window with KeepAlive so closing
        /// does not destroy it. Later calls set StartPosition to Manual, so WinForms places the
        /// window at its stored Location. The result is true when the dialog closes with OK, or
        /// when Option applied changes at least once before Cancel.
        /// </summary>
        public static bool ShowDialog(MiveTixPageItemArgs Args)
        {
            if (Args == null)
            {
                return false;
            }
            if (MyPageWindow == null)
            {
                MyPageWindow = new MiveTixPageItemWindow();
                MyPageWindow.MyWindow.KeepAlive = true;
                MyPageWindow.Install(Args);
            }
            else
            {
                MyPageWindow.MyWindow.StartPosition = FormStartPosition.Manual;
                MyPageWindow.Install(Args);
            }

            MyPageWindow.MyApplied = false;
            if (MyPageWindow.MyWindow.ShowDialog() == DialogResult.OK || MyPageWindow.MyApplied)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion INSTANCE
    }
}
