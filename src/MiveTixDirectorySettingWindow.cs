/*
 * Builds and runs a modal window that edits one directory item's text, page, padding, rounded
 * corners, border, background, shadow and expanding-image animation. The constructor lays out
 * every control once on a panel with a moving X/Y cursor, sizes the window from how far that
 * layout reached, and restores the saved height. The static ShowDialog keeps a single instance
 * and, on each call, binds new arguments through Install, which copies the item's current values
 * into the controls. Every control carries an Index constant; the shared click, value, step and
 * checked handlers switch on it to a per-control method, which writes the item and then calls
 * Arguments.Update with Size, Paint or another update kind. Closing saves the height and the path
 * and drops the arguments.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using TDDraw;
using TDDrawUser;

namespace MiveTix
{
    /// <summary>
    /// Only one instance is ever created through ShowDialog, so the control tree and layout are
    /// built once and reused for later items; per-item state lives in Arguments and is swapped by
    /// Install.
    /// </summary>
    public class MiveTixDirectorySettingWindow
    {
        //----
        //指定
        //----
        private const int     Image_Open = 0;
        /// <summary>
        /// The Image_* values are cell indices into the MySymbolImage strip and are passed as the
        /// ImageIndex of SetButtonImage and SetButtonImageRight; they are separate from the
        /// Button_* indices that identify the buttons themselves.
        /// </summary>
        private const int     Image_Edit = 1;
        private const int   Image_Remove = 2;
        private const int     Image_Font = 3;
        private const int Image_Language = 4;
        private const int     Image_Play = 5;
        private const int  Image_Refresh = 6;
        private const int     Image_Info = 7;
        private const int Image_PageOpen = 8;
        private const int  Image_PageNew = 9;
        private const int Image_SettingInsert = 10;
        private const int Image_SettingCopy = 11;

        /// <summary>
        /// Each Checked_* value is both the slot in MyCheckedArray and the Index that
        /// Checked_Changed switches on, so the values must stay distinct and below Checked_Count,
        /// which sizes the array.
        /// </summary>
        private const int Checked_Round = 0;
        private const int Checked_Border = 1;
        private const int Checked_Background = 2;
        private const int Checked_BackgroundStyle = 3;
        private const int Checked_Shadow = 4;
        private const int Checked_Count = 5;

        /// <summary>
        /// Each Value_* value is the slot in MyValueArray and the Index that both Value_ValueEvent
        /// and Value_StepEvent switch on; Value_Count sizes the array, so a new value control needs
        /// a new index below a raised count.
        /// </summary>
        private const int      Value_Text = 0;
        private const int      Value_DistanceLeft = 1;
        private const int     Value_DistanceRight = 2;
        private const int       Value_DistanceTop = 3;
        private const int    Value_DistanceBottom = 4;
        private const int          Value_TextLeft = 5;
        private const int         Value_TextRight = 6;
        private const int           Value_TextTop = 7;
        private const int        Value_TextBottom = 8;
        private const int         Value_RoundWidth = 9;
        private const int        Value_RoundHeight = 10;
        private const int            Value_ShadowX = 11;
        private const int            Value_ShadowY = 12;
        private const int   Value_ExpandedCount = 13;
        private const int       Value_ExpandedX = 14;
        private const int       Value_ExpandedY = 15;
        private const int Value_Count = 16;

        /// <summary>
        /// Each Button_* value is the slot in MyButtonArray and the Index that Button_ClickEvent
        /// dispatches on; Button_Count sizes the array, and a button whose index has no case in
        /// that switch does nothing when clicked.
        /// </summary>
        private const int Button_SettingInsert = 0;
        private const int Button_SettingCopy = 1;
        private const int Button_TextFont = 2;
        private const int Button_TextColor = 3;
        private const int Button_TextLanguage = 4;
        private const int Button_ColorBorder = 5;
        private const int Button_ColorBackBegin = 6;
        private const int Button_ColorBackMiddle = 7;
        private const int Button_ColorBackEnd = 8;
        private const int Button_ColorShadow = 9;
        private const int Button_ExpandedEdit = 10;
        private const int Button_ExpandedRefresh = 11;
        private const int Button_ExpandedInfo = 12;
        private const int Button_ExpandedPlay = 13;
        private const int Button_PageNew = 14;
        private const int Button_PageOpen = 15;
        private const int Button_PageRemove = 16;
        private const int Button_Count = 17;

        /// <summary>
        /// Label_Text is the only stored label, used to show the current font description; other
        /// labels are created inside the layout helpers and are not kept.
        /// </summary>
        private const int Label_Text = 0;
        private const int Label_Count = 1;

        /// <summary>
        /// Group_* values are not array slots; they are set as each group's Index and mapped to a
        /// help topic in Group_ClickEvent.
        /// </summary>
        private const int Group_Text = 0;
        private const int Group_Page = 1;
        private const int Group_Setting = 2;
        private const int Group_Distance = 3;
        private const int Group_Frame = 4;
        private const int Group_Curve = 5;
        private const int Group_Border = 6;
        private const int Group_Background = 7;
        private const int Group_Shadow = 8;
        private const int Group_Expanded = 9;

        /// <summary>
        /// Holds the single reused instance; it is created on the first ShowDialog call and never
        /// reset in this class.
        /// </summary>
        private static MiveTixDirectorySettingWindow MySettingWindow;
        //----
        //値
        //----
        private TDWindowUser MyWindow;
        /// <summary>
        /// The dialog frame that hosts MyPanel as its client control; its Region and size limits
        /// are handed to MyWindow in the constructor.
        /// </summary>
        private TDMainDialogControl MyMainControl;

        /// <summary>
        /// MyWindowSize is first the panel extent, then grows by the frame border and is finally
        /// replaced by the saved, clamped height; the minimum and maximum sizes are derived
        /// alongside it in InstallMainControl.
        /// </summary>
        private Size MyWindowSize;
        private Size MyWindowMinimumSize;
        private Size MyWindowMaximumSize;

        /// <summary>
        /// MyGroup is the group currently under construction; each SetGroupTop or SetGroupBottom
        /// replaces it, and SetGroupEnd closes and adds it, so groups must be opened and ended in
        /// strict pairs.
        /// </summary>
        private TDPanelControl MyPanel;
        private TDGroupControl MyGroup;

        /// <summary>
        /// These arrays are filled only by the Set* layout helpers, so they hold nulls until
        /// InstallPanelControl has run.
        /// </summary>
        private TDCheckedControl[] MyCheckedArray;
        private TDValueControl[] MyValueArray;
        private TDButtonControl[] MyButtonArray;
        private TDLabelControl[] MyLabelArray;

        /// <summary>
        /// MyLineX and MyLineY form the layout cursor: each Set* helper places its control at this
        /// point and returns its size, and the caller advances the cursor by that size plus a gap.
        /// </summary>
        private int MyLineX;
        private int MyLineY;
        /// <summary>
        /// Y at which the current group began; SetGroupEnd turns the distance from here to the
        /// cursor into the group height.
        /// </summary>
        private int MyGroupY;
        /// <summary>
        /// MyLineWidth and MyLineHeight record the furthest right and bottom edges any placed
        /// control reached; InstallPanelControl turns them into the window size.
        /// </summary>
        private int MyLineWidth;
        private int MyLineHeight;

        /// <summary>
        /// MyCenterDistanceX is the gap on each side of the panel's horizontal center that
        /// separates the left and right columns built by SetValueLeft and SetValueRight.
        /// </summary>
        private Padding MyPadding;
        private Int32 MyCenterDistanceX;

        /// <summary>
        /// The zoomed symbol strip shared by every image button, with MySymbolSize as the zoomed 20
        /// by 20 cell size.
        /// </summary>
        private TDDrawImage MySymbolImage;
        private Size MySymbolSize;

        /// <summary>
        /// Per-module settings store that supplies FilePath and WindowHeight at construction and
        /// receives them again in MainControl_CloseEvent.
        /// </summary>
        private TDSetting MySetting;
        private String MyOpenPath;

        /// <summary>
        /// Localized text table; every LanguageIndex and TipLanguageIndex argument in this class is
        /// an index into it.
        /// </summary>
        private String[] MyLanguage;

        //########
        //公開プロパティ
        //########
        //TDWindowUser取得
        public TDWindowUser WindowUser
        {
            get
            {
                return MyWindow;
            }
        }
        //引数
        public MiveTixDirectorySettingArgs Arguments
        {
            // Null until Install sets it and set back to null when the window closes; every
            // button, value and checked handler dereferences it, so they rely on the window only
            // being interactive between those two points.
            get;
            set;
        }

        //##########
        //コンストラクタ
        //##########
        public MiveTixDirectorySettingWindow()
        {
            //########
            //初期
            //########
            MyLanguage = MiveTixLanguage.HelpWriterDirectorySettingWindowText;
            
            //########
            //設定
            //########
            MySetting = TDSetting.GetModuleAlways("MiveTixDirectorySettingWindow");
            // The stored path defaults to an empty string when nothing has been saved yet.
            MyOpenPath = MySetting.GetString("FilePath", String.Empty);

            //########
            //インストール
            //########
            InstallPanelControl();
            // The panel must be built first: InstallPanelControl computes MyWindowSize from the
            // layout extent, and InstallMainControl then adds the frame border and applies the
            // saved height to that size.
            InstallMainControl();

            //########
            //初期
            //########
            MyWindow = new TDWindowUser("");
            // The settings window is shown without its own icon or taskbar entry.
            MyWindow.ShowIcon = false;
            MyWindow.ShowInTaskbar = false;

            // The device receives the main control together with the size limits and the clipping
            // region prepared by the two install methods, so those must be complete before this
            // point.
            MyWindow.Device.MainControl = MyMainControl;
            MyWindow.Device.MinimumSize = MyWindowMinimumSize;
            MyWindow.Device.MaximumSize = MyWindowMaximumSize;
            MyWindow.Device.Region = MyMainControl.Region;

            // Applies the final size computed in InstallMainControl at the device origin.
            MyWindow.Device.ResizeWindow(0,0,MyWindowSize.Width,MyWindowSize.Height);
        }
        //#####
        //データ
        //#####
        //ByteSizeの文字列 取得
        private String GetByteString(Int64 ByteSize)
        {
            // Chooses a unit by binary thresholds: zero or negative gives the fixed "0 Byte",
            // below 1024 whole bytes, below 1024² kilobytes, below 1024³ megabytes, and gigabytes
            // otherwise.
            if (ByteSize <= 0) return "0 Byte";
            if (ByteSize < (1024L*1))
            {
                return ByteSize.ToString() + " Bytes";
            }
            if (ByteSize < (1024L*1024L))
            {
                // The "#,#.#" format adds group separators and at most one decimal using the
                // current culture; 1536 bytes gives 1536/1024 = 1.5, shown as "1.5 KB", while 2048
                // gives "2 KB" because the decimal place is optional.
                return (ByteSize/1024.0d).ToString("#,#.#") + " KB";
            }
            if (ByteSize < (1024L*1024L*1024L))
            {
                return (ByteSize/1048576.0d).ToString("#,#.#") + " MB";
            }
            return (ByteSize/1073741824.0d).ToString("#,#.#") + " GB";
        }
        //#####
        //作成
        //#####
        //グループ 上部 作成
        //*return グループY
        private Int32 SetGroupTop(Int32 LanguageIndex,Int32 Index)
        {
            // Opens a group whose caption comes from the language table and records the cursor Y
            // as its top; the height is set later by SetGroupEnd.
            MyGroup = new TDGroupControl(true,MyPadding.Left,MyLanguage[LanguageIndex],null,TDDrawColorStyle.ForeRectangle,TDDrawColor.GreenLight);
            MyGroup.TextColor = 0xFF008000;
            MyGroupY = MyLineY;
            MyGroup.ClickEvent += Group_ClickEvent;
            MyGroup.Index = Index;
            // Moves the cursor X past the group's own width plus a zoomed 5-pixel gap, so controls
            // on the first row sit beside the group's caption.
            MyLineX = MyGroup.Width + TDGlobalSetting.ZoomInt32(5);
            // The first row starts just inside the group's top border, at the group Y plus its top
            // border padding.
            return MyLineY + MyGroup.BorderPadding.Top;
        }
        //グループ 下部 作成
        //*return グループY
        private Int32 SetGroupBottom(Int32 LanguageIndex,Int32 Index)
        {
            // Same as SetGroupTop except for the returned Y, which puts the first row below the
            // group's initial height; callers then reset MyLineX to the left padding so rows use
            // the full width.
            MyGroup = new TDGroupControl(true,MyPadding.Left,MyLanguage[LanguageIndex],null,TDDrawColorStyle.ForeRectangle,TDDrawColor.GreenLight);
            MyGroup.TextColor = 0xFF008000;
            MyGroupY = MyLineY;
            MyGroup.ClickEvent += Group_ClickEvent;
            MyGroup.Index = Index;
            MyLineX = MyGroup.Width + TDGlobalSetting.ZoomInt32(5);
            // Uses the group's height at creation time, before SetGroupEnd overwrites it, minus
            // the bottom border padding.
            return MyLineY + MyGroup.Height - MyGroup.BorderPadding.Bottom;
        }
        //グループ 終端 設定
        private Int32 SetGroupEnd(Int32 DistanceY)
        {
            // Closes the open group: its height becomes the distance from MyGroupY down to the
            // current cursor, so every row of the group must already have advanced MyLineY.
            MyGroup.Height = MyLineY - MyGroupY;
            // The group is added to the panel only now, after the controls inside it, at the
            // panel's left edge and its recorded top.
            MyPanel.AddControl(true,0,MyGroup,new Point(0,MyGroupY),MyGroup.Height);
            if (MyLineHeight < MyGroupY + MyGroup.Height)
            {
                MyLineHeight = MyGroupY + MyGroup.Height;
            }
            // Returns the Y for the next group, one DistanceY gap below this one.
            return MyLineY + DistanceY;
        }
        //ラベル 右側 サイズ 設定
        //*return Label.Size
        private Size SetLabelRightSize(Int32 Index,String Text)
        {
            // The label is stored in MyLabelArray so InstallValues and ButtonTextFont can later
            // replace its text and tip with the font description.
            var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,Text,null);
            MyLabelArray[Index] = LabelControl;

            MyPanel.AddControl(true,MyPadding.Right,LabelControl,new Point(MyLineX,MyLineY),LabelControl.Height);
            if (MyLineWidth < MyLineX + LabelControl.Width)
            {
                MyLineWidth = MyLineX + LabelControl.Width;
            }
            if (MyLineHeight < MyLineY + LabelControl.Height)
            {
                MyLineHeight = MyLineY + LabelControl.Height;
            }

            return LabelControl.Size;
        }
        //Checked 設定
        //*return Size
        private Size SetChecked(Int32 Index,Int32 LanguageIndex)
        {
            // Creates an unchecked checkbox captioned from the language table, wires it to
            // Checked_Changed and stores it under its index; it is placed at the cursor and widens
            // the tracked extent.
            var CheckedControl = new TDCheckedControl(true,false,TDControlStyle.CenterLeft,MyLanguage[LanguageIndex],null);
            CheckedControl.ChangedEvent += Checked_Changed;
            CheckedControl.Index = Index;
            MyCheckedArray[Index] = CheckedControl;

            MyPanel.AddControl(true,CheckedControl,new Point(MyLineX,MyLineY),CheckedControl.Size);
            if (MyLineWidth < MyLineX + CheckedControl.Width) MyLineWidth = MyLineX + CheckedControl.Width;
            if (MyLineHeight < MyLineY + CheckedControl.Height) MyLineHeight = MyLineY + CheckedControl.Height;

            return CheckedControl.Size;
        }
        //Checked ～中央揃え～ 設定
        //*return Size
        private Size SetCheckedCenter(Int32 Index,Int32 LanguageIndex)
        {
            var CheckedControl = new TDCheckedControl(true,false,TDControlStyle.CenterLeft,MyLanguage[LanguageIndex],null);
            CheckedControl.ChangedEvent += Checked_Changed;
            CheckedControl.Index = Index;
            MyCheckedArray[Index] = CheckedControl;

            // Centers the checkbox horizontally by anchoring it at the panel center with an X
            // offset of minus half its width.
            MyPanel.AddControl(true,TDHorizontalAlignment.Center,TDVerticalAlignment.Top,
                -CheckedControl.Width/2,MyLineY,
                CheckedControl,CheckedControl.Size);

            if (MyLineWidth < MyLineX + CheckedControl.Width) MyLineWidth = MyLineX + CheckedControl.Width;
            if (MyLineHeight < MyLineY + CheckedControl.Height) MyLineHeight = MyLineY + CheckedControl.Height;

            return CheckedControl.Size;
        }
        //Checked ～右揃え～ 設定
        //*return Size
        private Size SetCheckedRight(Int32 Index,Int32 LanguageIndex)
        {
            var CheckedControl = new TDCheckedControl(true,false,TDControlStyle.CenterLeft,MyLanguage[LanguageIndex],null);
            CheckedControl.ChangedEvent += Checked_Changed;
            CheckedControl.Index = Index;
            MyCheckedArray[Index] = CheckedControl;

            // Right-aligned variant: the offset is the right padding plus the control width,
            // measured from the right edge; the extent bookkeeping still uses the cursor X.
            MyPanel.AddControl(true,TDHorizontalAlignment.Right,TDVerticalAlignment.Top,
                MyPadding.Right + CheckedControl.Width,MyLineY,
                CheckedControl,CheckedControl.Size);

            if (MyLineWidth < MyLineX + CheckedControl.Width) MyLineWidth = MyLineX + CheckedControl.Width;
            if (MyLineHeight < MyLineY + CheckedControl.Height) MyLineHeight = MyLineY + CheckedControl.Height;

            return CheckedControl.Size;
        }
        //Button イメージ 設定
        //*return Size
        private Size SetButtonImage(Int32 Index,Int32 ImageIndex,Int32 TipLanguageIndex)
        {
            // Builds an icon button from the shared symbol strip cell ImageIndex, with a localized
            // tooltip, wires it to Button_ClickEvent and stores it under Index for later enabling
            // and redrawing.
            var ButtonControl = new TDButtonControl(true,MySymbolImage,MySymbolSize,ImageIndex);
            ButtonControl.TipText = MyLanguage[TipLanguageIndex];
            ButtonControl.ClickEvent += Button_ClickEvent;
            ButtonControl.Index = Index;
            MyButtonArray[Index] = ButtonControl;

            MyPanel.AddControl(true,ButtonControl,new Point(MyLineX,MyLineY),ButtonControl.Size);

            if (MyLineWidth < MyLineX + ButtonControl.Width) MyLineWidth = MyLineX + ButtonControl.Width;
            if (MyLineHeight < MyLineY + ButtonControl.Height) MyLineHeight = MyLineY + ButtonControl.Height;

            return ButtonControl.Size;
        }
        //Button イメージ ～右揃え～ 設定
        //*return Size
        private Size SetButtonImageRight(Int32 Index,Int32 ImageIndex,Int32 TipLanguageIndex)
        {
            var ButtonControl = new TDButtonControl(true,MySymbolImage,MySymbolSize,ImageIndex);
            ButtonControl.TipText = MyLanguage[TipLanguageIndex];
            ButtonControl.ClickEvent += Button_ClickEvent;
            ButtonControl.Index = Index;
            MyButtonArray[Index] = ButtonControl;

            // Anchored to the panel's right edge by the button width plus the right padding, so
            // the button follows the right side when the panel is resized.
            MyPanel.AddControl(true,TDHorizontalAlignment.Right,TDVerticalAlignment.Top,
                ButtonControl.Width+MyPadding.Right,MyLineY,
                ButtonControl,ButtonControl.Size);

            if (MyLineWidth < MyLineX + ButtonControl.Width) MyLineWidth = MyLineX + ButtonControl.Width;
            if (MyLineHeight < MyLineY + ButtonControl.Height) MyLineHeight = MyLineY + ButtonControl.Height;

            return ButtonControl.Size;
        }
        //Button 色 設定
        //*return Size
        private Size SetButtonColor(Int32 Index,Int32 TipLanguageIndex)
        {
            // Builds a color swatch button; its starting colors are replaced by InstallValues
            // through ButtonColor before the window is shown.
            var ButtonControl = new TDButtonControl(true,0xFFFF0000,0xFFF4F4F4,TDDrawColor.GrayLight);
            ButtonControl.TipText = MyLanguage[TipLanguageIndex];
            ButtonControl.ClickEvent += Button_ClickEvent;
            ButtonControl.Index = Index;
            MyButtonArray[Index] = ButtonControl;

            MyPanel.AddControl(true,ButtonControl,new Point(MyLineX,MyLineY),ButtonControl.Size);

            if (MyLineWidth < MyLineX + ButtonControl.Width) MyLineWidth = MyLineX + ButtonControl.Width;
            if (MyLineHeight < MyLineY + ButtonControl.Height) MyLineHeight = MyLineY + ButtonControl.Height;

            return ButtonControl.Size;
        }
        //Button 色 ～右揃え～ 設定
        //*return Size
        private Size SetButtonColorRight(Int32 Index,Int32 TipLanguageIndex)
        {
            var ButtonControl = new TDButtonControl(true,0xFFFF0000,0xFFF4F4F4,TDDrawColor.GrayLight);
            ButtonControl.TipText = MyLanguage[TipLanguageIndex];
            ButtonControl.ClickEvent += Button_ClickEvent;
            ButtonControl.Index = Index;
            MyButtonArray[Index] = ButtonControl;

            MyPanel.AddControl(true,TDHorizontalAlignment.Right,TDVerticalAlignment.Top,
                ButtonControl.Width+MyPadding.Right,MyLineY,
                ButtonControl,ButtonControl.Size);

            if (MyLineWidth < MyLineX + ButtonControl.Width) MyLineWidth = MyLineX + ButtonControl.Width;
            if (MyLineHeight < MyLineY + ButtonControl.Height) MyLineHeight = MyLineY + ButtonControl.Height;

            return ButtonControl.Size;
        }
        //Value 文字列 設定
        //*return Size
        private Size SetValueText(Int32 Index,String Text)
        {
            // Creates a single-line string editor with no spin buttons, starting from Text and
            // limited by the 1000 passed to SetValue; UseStringEmpty is turned off for it, and
            // edits reach ValueText through Value_ValueEvent.
            var ValueControl = new TDValueControl();
            ValueControl.ValueEvent += Value_ValueEvent;
            ValueControl.Index = Index;
            ValueControl.SetValue(true,false,false,TypeCode.String,Text,1000,null,null,null);
            ValueControl.SetButtonVisible(false,false,false,false,false);
            ValueControl.UseStringEmpty = false;
            MyValueArray[Index] = ValueControl;

            // Unlike the other helpers this one does not raise MyLineHeight; the caller still
            // advances MyLineY by the returned height, and SetGroupEnd folds the group's bottom
            // into MyLineHeight.
            MyPanel.AddControl(true,MyPadding.Right,ValueControl,new Point(MyLineX,MyLineY),ValueControl.Height);
            if (MyLineWidth < MyLineX + ValueControl.Width) MyLineWidth = MyLineX + ValueControl.Width;

            return ValueControl.Size;
        }
        //Value 数値 ～横並び サイズ 設定
        //*return Size
        private Size SetValueRightSize(Int32 Index,Int32 LanguageIndex,Int32 TipLanguageIndex,Int32 Min,Int32 Max)
        {
            // Places a captioned label with a tooltip at the cursor and an integer spinner
            // immediately to its right; used for the animation frame count.
            var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,MyLanguage[LanguageIndex],MyLanguage[TipLanguageIndex]);
            MyPanel.AddControl(true,LabelControl,new Point(MyLineX,MyLineY),LabelControl.Size);

            var ValueControl = new TDValueControl();
            ValueControl.ValueEvent += Value_ValueEvent;
            ValueControl.StepEvent += Value_StepEvent;
            ValueControl.Index = Index;
            // The spinner is created holding Max within the Min..Max range with a step of 1;
            // InstallValues overwrites the value from the item.
            ValueControl.SetValue(true,false,false,
                TypeCode.Int32,Max,Min,Max,0,1);
            ValueControl.SetButtonVisible(true,false,false,false,false);
            MyValueArray[Index] = ValueControl;

            MyPanel.AddControl(true,MyPadding.Right,ValueControl,
                new Point(MyLineX+LabelControl.Width,MyLineY),ValueControl.Height);

            if (MyLineWidth < MyLineX + ValueControl.Width + LabelControl.Width) MyLineWidth = MyLineX + ValueControl.Width + LabelControl.Width;
            if (MyLineHeight < MyLineY + LabelControl.Height) MyLineHeight = MyLineY + LabelControl.Height;

            // The returned width covers label plus spinner, so the caller can advance MyLineX past
            // both; the height is the label's.
            return new Size(ValueControl.Width + LabelControl.Width,LabelControl.Height);
        }
        //Value 数値 左側 設定
        //*return Size
        private Size SetValueLeft(Int32 Index,String Text,Int32 Min,Int32 Max,Int32 Step)
        {
            // Left-column field: the label sits at the left padding and the spinner is registered
            // with both step and value events so it reports changes while stepping as well as when
            // done.
            var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,Text,null);
            MyPanel.AddControl(true,LabelControl,new Point(MyPadding.Left,MyLineY),LabelControl.Size);

            var ValueControl = new TDValueControl();
            ValueControl.ValueEvent += Value_ValueEvent;
            ValueControl.StepEvent += Value_StepEvent;
            ValueControl.Index = Index;
            ValueControl.SetValue(true,false,false,
                TypeCode.Int32,Max,Min,Max,0,Step);
            ValueControl.SetButtonVisible(true,false,false,false,false);
            MyValueArray[Index] = ValueControl;

            // The spinner is given two anchors: left-top just after the label, and center-bottom
            // offset left by MyCenterDistanceX, so the left column ends short of the panel center.
            MyPanel.AddControl(true,TDHorizontalAlignment.Left,TDVerticalAlignment.Top,
                TDHorizontalAlignment.Center,TDVerticalAlignment.Bottom,
                MyPadding.Left+LabelControl.Width,MyLineY,
                -MyCenterDistanceX,0,
                ValueControl,ValueControl.Size);

            if (MyLineWidth < MyLineX + ValueControl.Width + LabelControl.Width) MyLineWidth = MyLineX + ValueControl.Width + LabelControl.Width;
            if (MyLineHeight < MyLineY + LabelControl.Height) MyLineHeight = MyLineY + LabelControl.Height;

            return new Size(ValueControl.Width + LabelControl.Width,LabelControl.Height);
        }
        //Value 数値 右側 設定
        //*return Size
        private Size SetValueRight(Int32 Index,String Text,Int32 Min,Int32 Max,Int32 Step)
        {
            // Right-column field: the label starts MyCenterDistanceX to the right of the panel
            // center, mirroring the gap left by SetValueLeft.
            var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,Text,null);
            MyPanel.AddControl(true,TDHorizontalAlignment.Center,TDVerticalAlignment.Top,
                MyCenterDistanceX,MyLineY,
                LabelControl,LabelControl.Size);

            var ValueControl = new TDValueControl();
            ValueControl.ValueEvent += Value_ValueEvent;
            ValueControl.StepEvent += Value_StepEvent;
            ValueControl.Index = Index;
            ValueControl.SetValue(true,false,false,
                TypeCode.Int32,Max,Min,Max,0,Step);
            ValueControl.SetButtonVisible(true,false,false,false,false);
            MyValueArray[Index] = ValueControl;

            // The spinner runs from just after the label, measured from the center, to the right
            // edge less the right padding.
            MyPanel.AddControl(true,TDHorizontalAlignment.Center,TDVerticalAlignment.Top,
                TDHorizontalAlignment.Right,TDVerticalAlignment.Bottom,
                MyCenterDistanceX+LabelControl.Width,MyLineY,
                MyPadding.Right,0,
                ValueControl,ValueControl.Size);

            if (MyLineWidth < MyLineX + ValueControl.Width + LabelControl.Width) MyLineWidth = MyLineX + ValueControl.Width + LabelControl.Width;
            if (MyLineHeight < MyLineY + LabelControl.Height) MyLineHeight = MyLineY + LabelControl.Height;

            return new Size(ValueControl.Width + LabelControl.Width,LabelControl.Height);
        }
        //Value 数値 左側（LanguageIndex） 設定
        //*return Size
        private Size SetValueLeft(Int32 Index,Int32 LanguageIndex,Int32 Min,Int32 Max,Int32 Step)
        {
            // Same layout as the string-captioned SetValueLeft; only the caption comes from the
            // language table.
            var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,MyLanguage[LanguageIndex],null);
            MyPanel.AddControl(true,LabelControl,new Point(MyPadding.Left,MyLineY),LabelControl.Size);

            var ValueControl = new TDValueControl();
            ValueControl.ValueEvent += Value_ValueEvent;
            ValueControl.StepEvent += Value_StepEvent;
            ValueControl.Index = Index;
            ValueControl.SetValue(true,false,false,
                TypeCode.Int32,Max,Min,Max,0,Step);
            ValueControl.SetButtonVisible(true,false,false,false,false);
            MyValueArray[Index] = ValueControl;

            MyPanel.AddControl(true,TDHorizontalAlignment.Left,TDVerticalAlignment.Top,
                TDHorizontalAlignment.Center,TDVerticalAlignment.Bottom,
                MyPadding.Left+LabelControl.Width,MyLineY,
                -MyCenterDistanceX,0,
                ValueControl,ValueControl.Size);

            if (MyLineWidth < MyLineX + ValueControl.Width + LabelControl.Width) MyLineWidth = MyLineX + ValueControl.Width + LabelControl.Width;
            if (MyLineHeight < MyLineY + LabelControl.Height) MyLineHeight = MyLineY + LabelControl.Height;

            return new Size(ValueControl.Width + LabelControl.Width,LabelControl.Height);
        }
        //Value 数値 右側（LanguageIndex） 設定
        //*return Size
        private Size SetValueRight(Int32 Index,Int32 LanguageIndex,Int32 Min,Int32 Max,Int32 Step)
        {
            // Same layout as the string-captioned SetValueRight; only the caption comes from the
            // language table.
            var LabelControl = new TDLabelControl(true,TDControlStyle.CenterLeft,MyLanguage[LanguageIndex],null);
            MyPanel.AddControl(true,TDHorizontalAlignment.Center,TDVerticalAlignment.Top,
                MyCenterDistanceX,MyLineY,
                LabelControl,LabelControl.Size);

            var ValueControl = new TDValueControl();
            ValueControl.ValueEvent += Value_ValueEvent;
            ValueControl.StepEvent += Value_StepEvent;
            ValueControl.Index = Index;
            ValueControl.SetValue(true,false,false,
                TypeCode.Int32,Max,Min,Max,0,Step);
            ValueControl.SetButtonVisible(true,false,false,false,false);
            MyValueArray[Index] = ValueControl;

            MyPanel.AddControl(true,TDHorizontalAlignment.Center,TDVerticalAlignment.Top,
                TDHorizontalAlignment.Right,TDVerticalAlignment.Bottom,
                MyCenterDistanceX+LabelControl.Width,MyLineY,
                MyPadding.Right,0,
                ValueControl,ValueControl.Size);

            if (MyLineWidth < MyLineX + ValueControl.Width + LabelControl.Width) MyLineWidth = MyLineX + ValueControl.Width + LabelControl.Width;
            if (MyLineHeight < MyLineY + LabelControl.Height) MyLineHeight = MyLineY + LabelControl.Height;

            return new Size(ValueControl.Width + LabelControl.Width,LabelControl.Height);
        }
        //#####
        //実行
        //#####
        //デフォルト 更新
        private void UpdateDefault(TDHelpDirectoryItem DefaultItem)
        {
            // Copies the stored default style onto the edited item: flags, border color and
            // padding, the three background colors, text padding, round size, shadow color and
            // location. Text, font, color, page and animation are left alone.
            TDHelpDirectoryItem Item = Arguments.Item;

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
        }
        //デフォルト 作成
        private void MakeDefault(TDHelpDirectoryItem DefaultItem)
        {
            // Exact mirror of UpdateDefault, copying the same field set from the edited item into
            // the default; the two lists have to stay in step so a copy followed by an insert
            // restores the same style.
            TDHelpDirectoryItem Item = Arguments.Item;

            DefaultItem.Flags = Item.Flags;

            DefaultItem.BorderColor = Item.BorderColor;
            DefaultItem.BorderPadding = Item.BorderPadding;

            DefaultItem.BackColorBegin = Item.BackColorBegin;
            DefaultItem.BackColorMiddle = Item.BackColorMiddle;
            DefaultItem.BackColorEnd = Item.BackColorEnd;

            DefaultItem.TextPadding = Item.TextPadding;

            DefaultItem.RoundSize = Item.RoundSize;

            DefaultItem.ShadowColor = Item.ShadowColor;
            DefaultItem.ShadowLocation = Item.ShadowLocation;
        }
        //#####
        //インストール
        //#####
        //メインコントロール 取付
        private void InstallMainControl()
        {
            //########
            //作成
            //########
            MyMainControl = new TDMainDialogControl(true,false,false,false,true,false);
            // The dialog frame forwards close and frame clicks to this class, and can be resized
            // at the top and bottom edges.
            MyMainControl.CloseEvent += MainControl_CloseEvent;
            MyMainControl.ClickEvent += MainControl_ClickEvent;

            MyMainControl.UseSizableTop = true;
            MyMainControl.UseSizableBottom = true;

            // The client height starts as the laid-out panel height measured in
            // InstallPanelControl.
            MyMainControl.ClientHeight = MyWindowSize.Height;

            //########
            //サイズ
            //########
            MyWindowSize.Width += MyMainControl.BorderSize.Width;
            // Adds the frame border to the panel size; this full size becomes the maximum, so the
            // window can be made shorter but never larger than its content.
            MyWindowSize.Height += MyMainControl.BorderSize.Height;
            MyWindowMaximumSize = MyWindowSize;
            MyWindowMinimumSize = MyMainControl.MinimumSize;

            // The saved height is read clamped between the minimum and maximum heights, falling
            // back to the full content height when no setting exists.
            MyWindowSize.Height = MySetting.GetInt32("WindowHeight",
                MyWindowMinimumSize.Height,MyWindowMaximumSize.Height,MyWindowSize.Height);

            // The stored height is adjusted once more by TDWindowUser against the minimum before
            // the constructor applies it.
            MyWindowSize = TDWindowUser.GetReferenceWindowSize(MyWindowSize,MyWindowMinimumSize);

            //########
            //コントロール
            //########
            MyMainControl.ClientControl = MyPanel;
        }
        //パネルコントロール 取付
        private void InstallPanelControl()
        {
            //########
            //初期
            //########
            MyPanel = new TDPanelControl();
            // Each array is sized by its count constant, so every index used by the layout calls
            // below must be lower than its count.
            MyCheckedArray = new TDCheckedControl[Checked_Count];
            MyValueArray = new TDValueControl[Value_Count];
            MyButtonArray = new TDButtonControl[Button_Count];
            MyLabelArray = new TDLabelControl[Label_Count];

            // Picks the small, middle or large symbol strip for the current zoom, each cell 20 by
            // 20 before zooming.
            MySymbolImage = TDGlobalSetting.ZoomImage(
                Properties.Resources.ImageDirectorySettingWindowSmall,
                Properties.Resources.ImageDirectorySettingWindowMiddle,
                Properties.Resources.ImageDirectorySettingWindowLarge,
                20,20);
            MySymbolSize = TDGlobalSetting.ZoomSize(20,20);
            
            // All spacing is passed through the global zoom so the layout scales with the display
            // setting.
            MyPadding = TDGlobalSetting.ZoomPadding(10,5,10,5);
            MyCenterDistanceX = TDGlobalSetting.ZoomInt32(5);

            // DistanceX and DistanceY are the zoomed 5-pixel gaps placed between controls in a row
            // and between rows.
            var DistanceX = TDGlobalSetting.ZoomInt32(5);
            var DistanceY = TDGlobalSetting.ZoomInt32(5);

            //####################
            MyLineX = MyPadding.Left;
            // Starts the cursor at the top-left padding; each group below follows the same pattern
            // of resetting X, opening a group, placing rows and ending it.
            MyLineY = MyPadding.Top;
            // The indices passed as LanguageIndex or TipLanguageIndex index the MyLanguage text
            // table. Changing the table order changes every caption and tip that uses it.
            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupText,Group_Text);
            // Text group, first row: font, color and language buttons side by side; the font
            // button's width alone is added, so the color button touches it.
            MyLineX += SetButtonImage(Button_TextFont,Image_Font,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipTextFont).Width;
            MyLineX += SetButtonColor(Button_TextColor,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipTextColor).Width + DistanceX;
            MyLineX += SetButtonImage(Button_TextLanguage,Image_Language,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipTextLanguage).Width + DistanceX;
            // The font label closes the first row, and its height plus a gap advances to the next
            // row; its twenty-character starting text sets its initial size until InstallValues
            // replaces it.
            MyLineY += SetLabelRightSize(Label_Text,"12345678901234567890").Height + DistanceY;
            MyLineX = MyPadding.Left;
            // The second row is the text editor, started at the left padding; its forty-character
            // starting string sets its initial width.
            MyLineY += SetValueText(Value_Text,"1234567890123456789012345678901234567890").Height + DistanceY;
            // Ends the text group and moves the cursor one gap below it; the same call ends every
            // group that follows.
            MyLineY = SetGroupEnd(DistanceY);

            MyLineX = MyPadding.Left;
            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupPage,Group_Page);
            // Page group: new and open buttons from the left, then the remove button anchored to
            // the right edge, with a double gap after the open button.
            MyLineX += SetButtonImage(Button_PageNew,Image_PageNew,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipPageNew).Width + DistanceX;
            MyLineX += SetButtonImage(Button_PageOpen,Image_PageOpen,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipPageOpen).Width + DistanceX*2;
            MyLineY += SetButtonImageRight(Button_PageRemove,Image_Remove,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipPageRemove).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineX = MyPadding.Left;
            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupSetting,Group_Setting);
            // Settings group: insert-default and copy-to-default buttons, indented by one gap.
            MyLineX += DistanceX;
            MyLineX += SetButtonImage(Button_SettingInsert,Image_SettingInsert,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipSettingInsert).Width;
            MyLineY += SetButtonImage(Button_SettingCopy,Image_SettingCopy,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipSettingCopy).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineX = MyPadding.Left;
            // Distance group: the first row starts one gap below the group caption, then two rows
            // of left and right fields for the four border paddings, each 0..10000.
            MyLineY = SetGroupBottom(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupDistance,Group_Distance) + DistanceY;
            MyLineX = MyPadding.Left;
            // Each two-column row advances X by the left field and Y by the right field, then X
            // resets to the left padding for the next row.
            MyLineX += SetValueLeft(Value_DistanceLeft,MiveTixLanguage.HelpWriterDirectorySettingWindowValueLeft,0,10000,1).Width + DistanceX;
            MyLineY += SetValueRight(Value_DistanceRight,MiveTixLanguage.HelpWriterDirectorySettingWindowValueRight,0,10000,1).Height + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineX += SetValueLeft(Value_DistanceTop,MiveTixLanguage.HelpWriterDirectorySettingWindowValueTop,0,10000,1).Width + DistanceX;
            MyLineY += SetValueRight(Value_DistanceBottom,MiveTixLanguage.HelpWriterDirectorySettingWindowValueBottom,0,10000,1).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineX = MyPadding.Left;
            // Frame group: the same two-row layout for the four text paddings, but each limited to
            // 0..1000.
            MyLineY = SetGroupBottom(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupFrame,Group_Frame) + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineX += SetValueLeft(Value_TextLeft,MiveTixLanguage.HelpWriterDirectorySettingWindowValueLeft,0,1000,1).Width + DistanceX;
            MyLineY += SetValueRight(Value_TextRight,MiveTixLanguage.HelpWriterDirectorySettingWindowValueRight,0,1000,1).Height + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineX += SetValueLeft(Value_TextTop,MiveTixLanguage.HelpWriterDirectorySettingWindowValueTop,0,1000,1).Width + DistanceX;
            MyLineY += SetValueRight(Value_TextBottom,MiveTixLanguage.HelpWriterDirectorySettingWindowValueBottom,0,1000,1).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineX = MyPadding.Left;
            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupRound,Group_Curve);
            // Round group: the checkbox on its own row, then X and Y radius fields, each 0..100.
            MyLineY += SetChecked(Checked_Round,MiveTixLanguage.HelpWriterDirectorySettingWindowCheckedRound).Height + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineX += SetValueLeft(Value_RoundWidth,"X",0,100,1).Width + DistanceX;
            MyLineY += SetValueRight(Value_RoundHeight,"Y",0,100,1).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineX = MyPadding.Left;
            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupBorder,Group_Border);
            MyLineX += SetChecked(Checked_Border,MiveTixLanguage.HelpWriterDirectorySettingWindowCheckedBorder).Width;
            // Border group: checkbox on the left, color swatch on the right edge of the same row.
            MyLineY += SetButtonColorRight(Button_ColorBorder,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipBorderColor).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineX = MyPadding.Left;
            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupBackground,Group_Background);
            MyLineX += SetChecked(Checked_Background,MiveTixLanguage.HelpWriterDirectorySettingWindowCheckedBackground).Width;
            // Background group: the middle color sits beside the background checkbox; the second
            // row holds the style checkbox with the begin and end colors beside it.
            MyLineY += SetButtonColorRight(Button_ColorBackMiddle,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipBackgroundColorMiddle).Height + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineX += SetChecked(Checked_BackgroundStyle,MiveTixLanguage.HelpWriterDirectorySettingWindowCheckedBackgroundStyle).Width + DistanceX;
            MyLineX += SetButtonColor(Button_ColorBackBegin,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipBackgroundColorBegin).Width + DistanceX;
            MyLineY += SetButtonColor(Button_ColorBackEnd,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipBackgroundColorEnd).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineX = MyPadding.Left;
            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupShadow,Group_Shadow);
            // Shadow group: checkbox with color swatch on the right, then X and Y offset fields,
            // each 0..1000.
            MyLineX += SetChecked(Checked_Shadow,MiveTixLanguage.HelpWriterDirectorySettingWindowCheckedShadow).Width;
            MyLineY += SetButtonColorRight(Button_ColorShadow,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipShadowColor).Height + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineX += SetValueLeft(Value_ShadowX,"X",0,1000,1).Width + DistanceX;
            MyLineY += SetValueRight(Value_ShadowY,"Y",0,1000,1).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);

            MyLineX = MyPadding.Left;
            MyLineY = SetGroupTop(MiveTixLanguage.HelpWriterDirectorySettingWindowGroupExpanded,Group_Expanded);
            // Animation group: edit, refresh, info and play buttons touching each other, then the
            // frame count field (2..999) on the same row, and offset fields on the next row.
            MyLineX += SetButtonImage(Button_ExpandedEdit,Image_Edit,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipExpandedEdit).Width;
            MyLineX += SetButtonImage(Button_ExpandedRefresh,Image_Refresh,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipExpandedRefresh).Width;
            MyLineX += SetButtonImage(Button_ExpandedInfo,Image_Info,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipExpandedInfo).Width;
            MyLineX += SetButtonImage(Button_ExpandedPlay,Image_Play,MiveTixLanguage.HelpWriterDirectorySettingWindowButtonTipExpandedPlay).Width + DistanceX;
            MyLineY += SetValueRightSize(Value_ExpandedCount,MiveTixLanguage.HelpWriterDirectorySettingWindowValueExpandedCount,MiveTixLanguage.HelpWriterDirectorySettingWindowValueTipExpandedCount,2,999).Height + DistanceY;
            MyLineX = MyPadding.Left;
            MyLineX += SetValueLeft(Value_ExpandedX,"X",0,10000,1).Width + DistanceX;
            MyLineY += SetValueRight(Value_ExpandedY,"Y",0,10000,1).Height + DistanceY;
            MyLineY = SetGroupEnd(DistanceY);
            //########
            //ライン設定
            //########
            MyPanel.UpdatePanel();
            // The window size is the furthest control extent plus the right and bottom padding; it
            // is also stored as the minimum before InstallMainControl adjusts both.
            MyWindowSize = new Size(MyLineWidth + MyPadding.Right,MyLineHeight + MyPadding.Bottom);
            MyWindowMinimumSize = MyWindowSize;
        }
        //Value 取付
        private void InstallValues(TDHelpDirectoryItem Item)
        {
            // Loads the item's font and text color into the shared dialog arguments first, because
            // the font label text below and ButtonTextFont read them back from there.
            Arguments.Main.TextFontArgs.Font = Item.Font.Font;
            Arguments.Main.TextColorArgs.Color = Item.TextColor;

            // The language button shows its on or off state through Selected rather than a
            // checkbox.
            MyButtonArray[Button_TextLanguage].Selected = Item.UseLanguage;
            MyButtonArray[Button_TextColor].ButtonColor = Item.TextColor;

            MyButtonArray[Button_ColorBackBegin].ButtonColor = Item.BackColorBegin;
            // Begin and end background colors apply only when the background is on and the
            // gradient style is also on; the middle color needs only the background, so a plain
            // background still has one editable color.
            MyButtonArray[Button_ColorBackBegin].Enabled = Item.UseBackground && Item.UseBackgroundStyle;
            MyButtonArray[Button_ColorBackMiddle].ButtonColor = Item.BackColorMiddle;
            MyButtonArray[Button_ColorBackMiddle].Enabled = Item.UseBackground;
            MyButtonArray[Button_ColorBackEnd].ButtonColor = Item.BackColorEnd;
            MyButtonArray[Button_ColorBackEnd].Enabled = Item.UseBackground && Item.UseBackgroundStyle;

            MyButtonArray[Button_ColorShadow].ButtonColor = Item.ShadowColor;
            MyButtonArray[Button_ColorShadow].Enabled = Item.UseShadow;

            MyButtonArray[Button_ColorBorder].ButtonColor = Item.BorderColor;
            MyButtonArray[Button_ColorBorder].Enabled = Item.UseBorder;

            MyButtonArray[Button_ExpandedPlay].Enabled = Item.Expandable;
            // Page buttons follow the page's existence: New only without a page, Remove only with
            // one, and Open only with one and when the item is not the main directory itself.
            MyButtonArray[Button_PageNew].Enabled = Item.Page != null ? false : true;
            MyButtonArray[Button_PageOpen].Enabled = Item.Page != null && Item != Arguments.Main.Directory ? true : false;
            MyButtonArray[Button_PageRemove].Enabled = Item.Page != null ? true : false;

            MyValueArray[Value_Text].Value = Item.TextString;
            MyValueArray[Value_DistanceLeft].Value = Item.BorderPadding.Left;
            MyValueArray[Value_DistanceRight].Value = Item.BorderPadding.Right;
            MyValueArray[Value_DistanceTop].Value = Item.BorderPadding.Top;
            MyValueArray[Value_DistanceBottom].Value = Item.BorderPadding.Bottom;
            MyValueArray[Value_TextLeft].Value = Item.TextPadding.Left;
            MyValueArray[Value_TextRight].Value = Item.TextPadding.Right;
            MyValueArray[Value_TextTop].Value = Item.TextPadding.Top;
            MyValueArray[Value_TextBottom].Value = Item.TextPadding.Bottom;
            MyValueArray[Value_RoundWidth].Value = Item.RoundSize.Width;
            MyValueArray[Value_RoundHeight].Value = Item.RoundSize.Height;
            MyValueArray[Value_RoundWidth].Enabled = Item.UseRound;
            MyValueArray[Value_RoundHeight].Enabled = Item.UseRound;
            MyValueArray[Value_ShadowX].Value = Item.ShadowLocation.X;
            MyValueArray[Value_ShadowY].Value = Item.ShadowLocation.Y;
            MyValueArray[Value_ShadowX].Enabled = Item.UseShadow;
            MyValueArray[Value_ShadowY].Enabled = Item.UseShadow;
            // The frame count shows the current frame count of the expanded image, and the offsets
            // show its location.
            MyValueArray[Value_ExpandedCount].Value = Item.ExpandedItem.ItemCount;
            MyValueArray[Value_ExpandedX].Value = Item.ExpandedLocation.X;
            MyValueArray[Value_ExpandedY].Value = Item.ExpandedLocation.Y;

            MyCheckedArray[Checked_Round].Checked = Item.UseRound;
            MyCheckedArray[Checked_Shadow].Checked = Item.UseShadow;
            MyCheckedArray[Checked_Border].Checked = Item.UseBorder;

            MyCheckedArray[Checked_Background].Checked = Item.UseBackground;
            MyCheckedArray[Checked_BackgroundStyle].Checked = Item.UseBackgroundStyle;
            // The style checkbox can be changed only while the background is enabled, matching
            // CheckedBackground.
            MyCheckedArray[Checked_BackgroundStyle].Enabled = Item.UseBackground;

            // The label and its tooltip both show the same font description text.
            MyLabelArray[Label_Text].Text = Arguments.Main.TextFontArgs.GetFontString();
            MyLabelArray[Label_Text].TipText = MyLabelArray[Label_Text].Text;
        }
        //Default 取付
        private void InstallDefault(TDHelpDirectoryItem Item)
        {
            // Refreshes only the controls whose item fields UpdateDefault copies: colors,
            // paddings, round size, shadow and the on/off flags with their dependent enabled
            // states. The text, font, language, page and animation controls keep their values.
            MyButtonArray[Button_ColorBackBegin].ButtonColor = Item.BackColorBegin;
            MyButtonArray[Button_ColorBackBegin].Enabled = Item.UseBackground && Item.UseBackgroundStyle;
            MyButtonArray[Button_ColorBackMiddle].ButtonColor = Item.BackColorMiddle;
            MyButtonArray[Button_ColorBackMiddle].Enabled = Item.UseBackground;
            MyButtonArray[Button_ColorBackEnd].ButtonColor = Item.BackColorEnd;
            MyButtonArray[Button_ColorBackEnd].Enabled = Item.UseBackground && Item.UseBackgroundStyle;
            MyButtonArray[Button_ColorShadow].ButtonColor = Item.ShadowColor;
            MyButtonArray[Button_ColorShadow].Enabled = Item.UseShadow;
            
            MyButtonArray[Button_ColorBorder].ButtonColor = Item.BorderColor;
            MyButtonArray[Button_ColorBorder].Enabled = Item.UseBorder;

            MyValueArray[Value_DistanceLeft].Value = Item.BorderPadding.Left;
            MyValueArray[Value_DistanceRight].Value = Item.BorderPadding.Right;
            MyValueArray[Value_DistanceTop].Value = Item.BorderPadding.Top;
            MyValueArray[Value_DistanceBottom].Value = Item.BorderPadding.Bottom;
            MyValueArray[Value_TextLeft].Value = Item.TextPadding.Left;
            MyValueArray[Value_TextRight].Value = Item.TextPadding.Right;
            MyValueArray[Value_TextTop].Value = Item.TextPadding.Top;
            MyValueArray[Value_TextBottom].Value = Item.TextPadding.Bottom;
            MyValueArray[Value_RoundWidth].Value = Item.RoundSize.Width;
            MyValueArray[Value_RoundHeight].Value = Item.RoundSize.Height;
            MyValueArray[Value_RoundWidth].Enabled = Item.UseRound;
            MyValueArray[Value_RoundHeight].Enabled = Item.UseRound;
            MyValueArray[Value_ShadowX].Value = Item.ShadowLocation.X;
            MyValueArray[Value_ShadowY].Value = Item.ShadowLocation.Y;
            MyValueArray[Value_ShadowX].Enabled = Item.UseShadow;
            MyValueArray[Value_ShadowY].Enabled = Item.UseShadow;

            MyCheckedArray[Checked_Round].Checked = Item.UseRound;
            MyCheckedArray[Checked_Shadow].Checked = Item.UseShadow;
            MyCheckedArray[Checked_Border].Checked = Item.UseBorder;

            MyCheckedArray[Checked_Background].Checked = Item.UseBackground;
            MyCheckedArray[Checked_BackgroundStyle].Checked = Item.UseBackgroundStyle;
            MyCheckedArray[Checked_BackgroundStyle].Enabled = Item.UseBackground;

            // Only the panel is redrawn here, not the whole dialog frame as Install does.
            MyPanel.DrawControl();
        }
        //引数・Value 取付
        private void Install(MiveTixDirectorySettingArgs Args)
        {
            // Arguments must be set before InstallValues, which reads Arguments.Main and compares
            // against Arguments.Main.Directory.
            Arguments = Args;
            InstallValues(Args.Item);
            MyMainControl.DrawControl();
        }

        //#####
        //ボタン
        //#####
        //TextFont ボタン
        private void ButtonTextFont()
        {
            // A cancelled font dialog leaves everything unchanged.
            if (TDFontWindow.ShowDialog(Arguments.Main.TextFontArgs) == false) return;

            MyLabelArray[Label_Text].Text = Arguments.Main.TextFontArgs.GetFontString();
            MyLabelArray[Label_Text].TipText = MyLabelArray[Label_Text].Text;
            MyLabelArray[Label_Text].DrawControl();

            // Re-renders the text with the new font, recomputes the item's size and updates the
            // library before requesting a Size update, since a font change can change the item's
            // dimensions.
            Arguments.Item.UpdateText(Arguments.Item.TextString,
                Arguments.Main.TextFontArgs.Font);
            Arguments.Item.UpdateSize();
            Arguments.Item.Library.Update();
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //TextColor ボタン
        private void ButtonTextColor()
        {
            // The color dialog starts from whatever TextColorArgs holds, which InstallValues set
            // from the item's text color.
            if (TDColorWindow.ShowDialog(Arguments.Main.TextColorArgs) == false) return;

            MyButtonArray[Button_TextColor].ButtonColor = Arguments.Main.TextColorArgs.Color;
            MyButtonArray[Button_TextColor].DrawControl();

            // AddColor on the shared arguments runs only after a confirmed choice.
            Arguments.Main.TextColorArgs.AddColor();

            // The color is assigned before the text is re-rendered with the unchanged font, and
            // the caller is told only to repaint.
            Arguments.Item.TextColor = Arguments.Main.TextColorArgs.Color;
            Arguments.Item.UpdateText(Arguments.Item.TextString,
                Arguments.Main.TextFontArgs.Font);
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //TextLanguage ボタン
        private void ButtonTextLanguage(TDButtonControl Sender)
        {
            // Toggles the button's selection and the item's flag together before anything else is
            // checked.
            var Yes = Sender.Selected ? false : true;
            Sender.Selected = Yes;
            Arguments.Item.UseLanguage = Yes;

            // With an empty language dictionary only the flag changes; no language data is built
            // or removed.
            if (Arguments.Main.LanguageDictionary.Count <= 0) return;
            if (Yes)
            {
                // Turning on builds the item's per-language entries from the main dictionary.
                Arguments.Item.MakeLanguage(Arguments.Main.LanguageDictionary);
                return;
            }
            else
            {
                // Turning off asks for confirmation only when the item already holds per-language
                // text; without it the removal proceeds without a question.
                if (Arguments.Item.ItemDictionary != null)
                {
                    if (TDMessageLineWindow.ShowQuestion(MyLanguage[MiveTixLanguage.HelpWriterDirectorySettingWindowMessageQuestionTextLanguage]) != DialogResult.Yes)
                    {
                        // Any answer other than Yes restores both the button and the flag to on,
                        // undoing the toggle.
                        Sender.Selected = true;
                        Arguments.Item.UseLanguage = true;
                        return;
                    }
                }

                Arguments.Item.RemoveLanguage();
                Arguments.Item.Library.Update();
            }
        }
        //SettingInsert ボタン
        private void ButtonSettingInsert()
        {
            // Copies the default style onto the item first, then refreshes the controls from the
            // updated item, then requests a Size update because paddings and round size may have
            // changed.
            UpdateDefault(Arguments.Main.DefaultDirectory);
            InstallDefault(Arguments.Item);
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //SettingCopy ボタン
        private void ButtonSettingCopy()
        {
            // Stores the item's current style as the default; the item and the controls are not
            // changed, so no update is sent.
            MakeDefault(Arguments.Main.DefaultDirectory);
        }
        //ColorBackBegin ボタン
        private void ButtonColorBackBegin()
        {
            // The three background buttons share one color argument object, so it is loaded with
            // this button's current color before the dialog opens.
            Arguments.Main.ColorArgsDirectoryBackground.Color = Arguments.Item.BackColorBegin;

            if (TDColorWindow.ShowDialog(Arguments.Main.ColorArgsDirectoryBackground) == false) return;

            MyButtonArray[Button_ColorBackBegin].ButtonColor = Arguments.Main.ColorArgsDirectoryBackground.Color;
            MyButtonArray[Button_ColorBackBegin].DrawControl();

            // The chosen color is added to the shared color arguments before it is written to the
            // item, then UpdateSize runs before the repaint request.
            Arguments.Main.ColorArgsDirectoryBackground.AddColor();

            Arguments.Item.BackColorBegin = Arguments.Main.ColorArgsDirectoryBackground.Color;
            Arguments.Item.UpdateSize();
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ColorBackMiddle ボタン
        private void ButtonColorBackMiddle()
        {
            Arguments.Main.ColorArgsDirectoryBackground.Color = Arguments.Item.BackColorMiddle;

            if (TDColorWindow.ShowDialog(Arguments.Main.ColorArgsDirectoryBackground) == false) return;

            MyButtonArray[Button_ColorBackMiddle].ButtonColor = Arguments.Main.ColorArgsDirectoryBackground.Color;
            MyButtonArray[Button_ColorBackMiddle].DrawControl();

            Arguments.Main.ColorArgsDirectoryBackground.AddColor();

            Arguments.Item.BackColorMiddle = Arguments.Main.ColorArgsDirectoryBackground.Color;
            Arguments.Item.UpdateSize();
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ColorBackEnd ボタン
        private void ButtonColorBackEnd()
        {
            Arguments.Main.ColorArgsDirectoryBackground.Color = Arguments.Item.BackColorEnd;

            if (TDColorWindow.ShowDialog(Arguments.Main.ColorArgsDirectoryBackground) == false) return;

            MyButtonArray[Button_ColorBackEnd].ButtonColor = Arguments.Main.ColorArgsDirectoryBackground.Color;
            MyButtonArray[Button_ColorBackEnd].DrawControl();

            Arguments.Main.ColorArgsDirectoryBackground.AddColor();

            Arguments.Item.BackColorEnd = Arguments.Main.ColorArgsDirectoryBackground.Color;
            Arguments.Item.UpdateSize();
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ColorBorder ボタン
        private void ButtonColorBorder()
        {
            // Border color follows the same load, dialog, add and apply sequence, but calls no
            // UpdateSize before the repaint request.
            Arguments.Main.BorderColorArgs.Color = Arguments.Item.BorderColor;

            if (TDColorWindow.ShowDialog(Arguments.Main.BorderColorArgs) == false) return;

            MyButtonArray[Button_ColorBorder].ButtonColor = Arguments.Main.BorderColorArgs.Color;
            MyButtonArray[Button_ColorBorder].DrawControl();

            Arguments.Main.BorderColorArgs.AddColor();

            Arguments.Item.BorderColor = Arguments.Main.BorderColorArgs.Color;
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ColorShadow ボタン
        private void ButtonColorShadow()
        {
            // Shadow color follows the same sequence as the border color, using its own color
            // arguments.
            Arguments.Main.ShadowColorArgs.Color = Arguments.Item.ShadowColor;

            if (TDColorWindow.ShowDialog(Arguments.Main.ShadowColorArgs) == false) return;

            MyButtonArray[Button_ColorShadow].ButtonColor = Arguments.Main.ShadowColorArgs.Color;
            MyButtonArray[Button_ColorShadow].DrawControl();

            Arguments.Main.ShadowColorArgs.AddColor();

            Arguments.Item.ShadowColor = Arguments.Main.ShadowColorArgs.Color;
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ExpandedEdit ボタン
        private void ButtonExpandedEdit()
        {
            // Stop is sent before the animation image is replaced; the update is sent even if the
            // paint dialog is then cancelled.
            Arguments.Update(MiveTixDirectorySettingUpdate.Stop);

            var Args = new TDPicturePaint.TDPicturePaintArgs();
            // The paint dialog starts from the current animation's image bytes.
            Args.InstallImage(Arguments.Item.ExpandedItem.ImageByteArray);
            if (TDPicturePaint.TDPicturePaintWindow.ShowDialog(Args) == false) return;
            // A confirmed dialog with no image resets the animation to the built-in icon, zoomed
            // by the document factor, with 10 frames, and shows 10 in the count field.
            if (Args.Image == null)
            {
                var IconImage = TDGlobalSetting.ZoomImage(
                    Arguments.Main.DocumentFactor,
                    Properties.Resources.ImageExpandedSmall,
                    Properties.Resources.ImageExpandedMiddle,
                    Properties.Resources.ImageExpandedLarge,
                    16,16);
                Arguments.Main.MakeDirectoryImage(Arguments.Item,
                    IconImage.GetDrawMode(),IconImage.Size,IconImage.ToArrayImage(ImageFormat.Png),10);
                MyValueArray[Value_ExpandedCount].Value = 10;
                MyValueArray[Value_ExpandedCount].DrawControl();
            }
            else
            {
                Int32 ImageWidth = Args.Image.Width;
                Int32 ItemCount = (Int32)MyValueArray[Value_ExpandedCount].Value;
                // The frame count is valid only if it divides the image width exactly; for a
                // 120-pixel image and a count of 7, 120/7 = 17 and 17×7 = 119, so the count is
                // rejected.
                Int32 ItemWidth = ImageWidth / ItemCount;
                if (ItemWidth * ItemCount != ImageWidth)
                {
                    ItemCount = 0;
                    // Searches counts 2 through 999 for the smallest exact divisor of the width;
                    // for 120 this stops at 2 with 60-pixel frames.
                    for (Int32 i = 2;i < 1000;i++)
                    {
                        ItemWidth = ImageWidth / i;
                        if (ItemWidth * i == ImageWidth)
                        {
                            ItemCount = i;
                            break;
                        }
                    }
                    // When no count under 1000 divides the width, such as a prime width above 999,
                    // the field is flagged, the error message is shown, the flag is cleared, and
                    // nothing is applied.
                    if (ItemCount == 0)
                    {
                        // The error state is drawn before the message box and cleared after it, so
                        // the field is highlighted only while the message is open.
                        MyValueArray[Value_ExpandedCount].Error = true;
                        MyValueArray[Value_ExpandedCount].DrawControl();

                        TDMessageLineWindow.ShowError(MyLanguage[MiveTixLanguage.HelpWriterDirectorySettingWindowMessageErrorAnimationsCount]);

                        MyValueArray[Value_ExpandedCount].Error = false;
                        MyValueArray[Value_ExpandedCount].DrawControl();
                        
                        return;
                    }
                }

                // The new strip is built with the image's mode, size and bytes and the accepted
                // count, which is then shown in the field.
                Arguments.Main.MakeDirectoryImage(Arguments.Item,
                    Args.ImageMode,Args.Image.Size,Args.ImageByteArray,ItemCount);

                MyValueArray[Value_ExpandedCount].Value = ItemCount;
                MyValueArray[Value_ExpandedCount].DrawControl();
            }

            // After any image change the animation is collapsed and rewound to frame 0 before the
            // cached directory image is dropped.
            Arguments.Item.Expanded = false;
            Arguments.Item.ExpandedIndex = 0;
            Arguments.Main.RemoveDirectoryImage();
            // If no display image could be made, the caller gets an ExpandedImage update instead
            // of a simple repaint.
            if (Arguments.Item.ExpandedItem.DisplayImage == null)
            {
                Arguments.Update(MiveTixDirectorySettingUpdate.ExpandedImage);
                return;
            }
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ExpandedRefresh ボタン
        private void ButtonExpandedRefresh()
        {
            // Stops playback, then rebuilds the animation from the built-in icon at the document's
            // zoom with 10 frames.
            Arguments.Update(MiveTixDirectorySettingUpdate.Stop);

            var IconImage = TDGlobalSetting.ZoomImage(
                Arguments.Main.DocumentFactor,
                Properties.Resources.ImageExpandedSmall,
                Properties.Resources.ImageExpandedMiddle,
                Properties.Resources.ImageExpandedLarge,
                16,16);
            Arguments.Main.MakeDirectoryImage(Arguments.Item,
                IconImage.GetDrawMode(),IconImage.Size,IconImage.ToArrayImage(ImageFormat.Png),10);

            Arguments.Main.RemoveDirectoryImage();
            // The field is set to the same 10 frames used to build the strip.
            MyValueArray[Value_ExpandedCount].Value = 10;
            MyValueArray[Value_ExpandedCount].DrawControl();
            // As after editing, a missing display image leads to an ExpandedImage update rather
            // than Paint.
            if (Arguments.Item.ExpandedItem.DisplayImage == null)
            {
                Arguments.Update(MiveTixDirectorySettingUpdate.ExpandedImage);
                return;
            }
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ExpandedInfo ボタン
        private void ButtonExpandedInfo()
        {
            var Item = Arguments.Item.ExpandedItem;

            // Composes one line: full image size, single-frame size (frame width × image height),
            // byte count through GetByteString, and a duration of 15 ms per frame, so 10 frames
            // show as "150ms".
            String Text =
                MyLanguage[MiveTixLanguage.HelpWriterDirectorySettingWindowMessageInfoImageSize] + ": " +
                Item.ImageSize.Width.ToString() + " x " +
                Item.ImageSize.Height.ToString() + "     " +
                MyLanguage[MiveTixLanguage.HelpWriterDirectorySettingWindowMessageInfoDisplaySize] + ": " +
                Item.ItemWidth.ToString() + " x " +
                Item.ImageSize.Height.ToString() + "     " +
                MyLanguage[MiveTixLanguage.HelpWriterDirectorySettingWindowMessageInfoMemorySize] + ": " +
                this.GetByteString(Item.ImageByteArray.LongLength) + "     " +
                MyLanguage[MiveTixLanguage.HelpWriterDirectorySettingWindowMessageInfoAnimationsTime] + ": " +
                (Item.ItemCount * 15).ToString() + "ms";

            TDMessageLineWindow.ShowInformation(Text);
        }
        //ExpandedPlay ボタン
        private void ButtonExpandedPlay()
        {
            //Expanded 切替
            Arguments.Item.Expanded = Arguments.Item.Expanded ? false : true;
            // Flips between expanded and collapsed and asks the caller to play the transition.
            Arguments.Update(MiveTixDirectorySettingUpdate.Play);
        }
        //PageNew ボタン
        private void ButtonPageNew(TDButtonControl Sender)
        {
            // Creating a page disables New and enables Remove and Open locally before the caller
            // is notified.
            Sender.Enabled = false;
            MyButtonArray[Button_PageRemove].Enabled = true;
            MyButtonArray[Button_PageRemove].DrawControl();
            MyButtonArray[Button_PageOpen].Enabled = true;
            MyButtonArray[Button_PageOpen].DrawControl();
            Arguments.Update(MiveTixDirectorySettingUpdate.PageNew);
        }
        //PageOpen ボタン
        private void ButtonPageOpen(TDButtonControl Sender)
        {
            // Open disables only itself; the other page buttons keep their state.
            Sender.Enabled = false;
            Arguments.Update(MiveTixDirectorySettingUpdate.PageOpen);
        }
        //PageRemove ボタン
        private void ButtonPageRemove(TDButtonControl Sender)
        {
            // Removing a page reverses PageNew: New comes back on, Open goes off.
            Sender.Enabled = false;
            MyButtonArray[Button_PageNew].Enabled = true;
            MyButtonArray[Button_PageNew].DrawControl();
            MyButtonArray[Button_PageOpen].Enabled = false;
            MyButtonArray[Button_PageOpen].DrawControl();
            Arguments.Update(MiveTixDirectorySettingUpdate.PageRemove);
        }
        //#####
        //Value
        //#####
        //Text Value
        private void ValueText(String TextString)
        {
            // Re-renders the item with the new text in its current font, updates the library, and
            // requests a Size update because the text can change the item's dimensions.
            Arguments.Item.UpdateText(TextString,Arguments.Item.Font.Font);
            Arguments.Item.Library.Update();
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //DistanceLeft Value
        private void ValueDistanceLeft(Int32 Value)
        {
            // This and the other padding handlers write one edge of the item's padding and request
            // a Size update; they also run while a spinner is still stepping.
            Arguments.Item.BorderPadding.Left = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //DistanceRight Value
        private void ValueDistanceRight(Int32 Value)
        {
            Arguments.Item.BorderPadding.Right = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //DistanceTop Value
        private void ValueDistanceTop(Int32 Value)
        {
            Arguments.Item.BorderPadding.Top = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //DistanceBottom Value
        private void ValueDistanceBottom(Int32 Value)
        {
            Arguments.Item.BorderPadding.Bottom = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //TextLeft Value
        private void ValueTextLeft(Int32 Value)
        {
            Arguments.Item.TextPadding.Left = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //TextRight Value
        private void ValueTextRight(Int32 Value)
        {
            Arguments.Item.TextPadding.Right = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //TextTop Value
        private void ValueTextTop(Int32 Value)
        {
            Arguments.Item.TextPadding.Top = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //TextBottom Value
        private void ValueTextBottom(Int32 Value)
        {
            Arguments.Item.TextPadding.Bottom = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //RoundWidth Value
        private void ValueRoundWidth(Int32 Value)
        {
            // Round size changes also request Size, like the paddings.
            Arguments.Item.RoundSize.Width = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //RoundHeight Value
        private void ValueRoundHeight(Int32 Value)
        {
            Arguments.Item.RoundSize.Height = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Size);
        }
        //ShadowX Value
        private void ValueShadowX(Int32 Value)
        {
            // Shadow offsets need only a repaint, not a Size update.
            Arguments.Item.ShadowLocation.X = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ShadowY Value
        private void ValueShadowY(Int32 Value)
        {
            Arguments.Item.ShadowLocation.Y = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ExpandedCount Value
        private void ValueExpandedCount(TDValueControl Sender,Int32 ItemCount)
        {
            // A committed frame count first stops playback, then is accepted only if it divides
            // the image width exactly.
            Arguments.Update(MiveTixDirectorySettingUpdate.Stop);

            var Item = Arguments.Item.ExpandedItem;
            Int32 ImageWidth = Item.ImageSize.Width;
            Int32 ItemWidth = ImageWidth / ItemCount;
            // An inexact count puts the field back to the current frame count and changes nothing
            // else; for a 100-pixel image, 3 gives 33×3 = 99 and is reverted.
            if (ItemWidth * ItemCount != ImageWidth)
            {
                Sender.Value = Item.ItemCount;
                return;
            }

            // Rebuilds the strip from the existing image data with only the frame count changed,
            // then drops the cached directory image.
            Arguments.Main.MakeDirectoryImage(Arguments.Item,
                Item.ImageMode,
                Item.ImageSize,
                Item.ImageByteArray,
                ItemCount);
            Arguments.Main.RemoveDirectoryImage();
            if (Arguments.Item.ExpandedItem.DisplayImage == null)
            {
                Arguments.Update(MiveTixDirectorySettingUpdate.ExpandedImage);
                return;
            }

            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ExpandedCount Value(Step)
        private void ValueExpandedCountStep(TDValueControl Sender,Int32 Value)
        {
            // While stepping, the value is only snapped to a divisor of the image width; the strip
            // is rebuilt when the step ends and Value_ValueEvent reaches ValueExpandedCount.
            var Item = Arguments.Item.ExpandedItem;
            Int32 ImageWidth = Item.ImageSize.Width;
            // A count above the image width is clamped to the width, which gives one-pixel frames.
            if (Value > ImageWidth)
            {
                Sender.Value = ImageWidth;
                return;
            }

            Int32 ItemCount = Value;
            Int32 ItemWidth = ImageWidth / ItemCount;
            if (ItemWidth * ItemCount != ImageWidth)
            {
                ItemCount = 0;
                // The search direction comes from comparing with the current count: stepping up
                // searches upward from Value+1 to 999, stepping down searches downward to 2.
                if (Item.ItemCount < Value)
                {
                    // For a 100-pixel image at 10 frames, stepping to 11 tries 12 (8×12 = 96) and
                    // so on up to 20, where 5×20 = 100, so the field jumps to 20.
                    for (Int32 i = Value + 1;i < 1000;i++)
                    {
                        ItemWidth = ImageWidth / i;
                        if (ItemWidth * i == ImageWidth)
                        {
                            ItemCount = i;
                            break;
                        }
                    }
                }
                else
                {
                    // For the same image stepping down to 9 tries 8, 7 and 6 before 5 divides 100
                    // exactly, so the field jumps to 5.
                    for (Int32 i = Value - 1;i >= 2;i--)
                    {
                        ItemWidth = ImageWidth / i;
                        if (ItemWidth * i == ImageWidth)
                        {
                            ItemCount = i;
                            break;
                        }
                    }
                }
                // With no divisor in the chosen direction the field falls back to the image width.
                if (ItemCount == 0)
                {
                    Sender.Value = ImageWidth;
                    return;
                }
            }

            Sender.Value = ItemCount;
        }
        //ExpandedX Value
        private void ValueExpandedX(Int32 Value)
        {
            Arguments.Item.ExpandedLocation.X = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //ExpandedY Value
        private void ValueExpandedY(Int32 Value)
        {
            Arguments.Item.ExpandedLocation.Y = Value;
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //#####
        //Checked
        //#####
        //Round Checked
        private void CheckedRound(Boolean Checked)
        {
            // UpdateSize runs after the flag change, before the radius fields are enabled or
            // disabled to match and the repaint is requested.
            Arguments.Item.UseRound = Checked;
            Arguments.Item.UpdateSize();
            MyValueArray[Value_RoundWidth].Enabled = Checked;
            MyValueArray[Value_RoundWidth].DrawControl();
            MyValueArray[Value_RoundHeight].Enabled = Checked;
            MyValueArray[Value_RoundHeight].DrawControl();
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //Border Checked
        private void CheckedBorder(Boolean Checked)
        {
            // The border flag only toggles the color swatch and repaints; no size recalculation is
            // done.
            Arguments.Item.UseBorder = Checked;
            MyButtonArray[Button_ColorBorder].Enabled = Checked;
            MyButtonArray[Button_ColorBorder].DrawControl();
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //Background Checked
        private void CheckedBackground(Boolean Checked)
        {
            // Background off disables all three colors and the style checkbox; background on
            // re-enables the middle color and the checkbox, and enables begin and end only if the
            // style flag is already set.
            Arguments.Item.UseBackground = Checked;
            Arguments.Item.UpdateSize();
            MyButtonArray[Button_ColorBackBegin].Enabled = Checked && Arguments.Item.UseBackgroundStyle;
            MyButtonArray[Button_ColorBackBegin].DrawControl();
            MyButtonArray[Button_ColorBackMiddle].Enabled = Checked;
            MyButtonArray[Button_ColorBackMiddle].DrawControl();
            MyButtonArray[Button_ColorBackEnd].Enabled = Checked && Arguments.Item.UseBackgroundStyle;
            MyButtonArray[Button_ColorBackEnd].DrawControl();
            MyCheckedArray[Checked_BackgroundStyle].Enabled = Checked;
            MyCheckedArray[Checked_BackgroundStyle].DrawControl();
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //BackgroundStyle Checked
        private void CheckedBackgroundStyle(Boolean Checked)
        {
            // The style checkbox controls only begin and end; it is reachable only while the
            // background is on, because CheckedBackground disables it otherwise.
            Arguments.Item.UseBackgroundStyle = Checked;
            Arguments.Item.UpdateSize();
            MyButtonArray[Button_ColorBackBegin].Enabled = Checked;
            MyButtonArray[Button_ColorBackBegin].DrawControl();
            MyButtonArray[Button_ColorBackEnd].Enabled = Checked;
            MyButtonArray[Button_ColorBackEnd].DrawControl();
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }
        //Shadow Checked
        private void CheckedShadow(Boolean Checked)
        {
            // The shadow flag enables or disables the color swatch and both offset fields
            // together, then repaints.
            Arguments.Item.UseShadow = Checked;
            MyButtonArray[Button_ColorShadow].Enabled = Checked;
            MyButtonArray[Button_ColorShadow].DrawControl();
            MyValueArray[Value_ShadowX].Enabled = Checked;
            MyValueArray[Value_ShadowX].DrawControl();
            MyValueArray[Value_ShadowY].Enabled = Checked;
            MyValueArray[Value_ShadowY].DrawControl();
            Arguments.Update(MiveTixDirectorySettingUpdate.Paint);
        }

        //##########
        //イベント
        //##########
        //MainControl CloseEvent
        private void MainControl_CloseEvent()
        {
            //###################
            //設定保存
            //###################
            MySetting.SetString("FilePath",MyOpenPath);
            // The window height is saved so the next construction restores it through the clamped
            // read in InstallMainControl.
            MySetting.SetInt32("WindowHeight",MyWindow.Height);
            // Clearing Arguments releases the item; Install must run again before any handler can
            // use it.
            Arguments = null;
        }
        //MainControl ClickEvent
        private void MainControl_ClickEvent(Boolean Down,TDWindowFieldType FieldType)
        {
            // Help opens only on release, not on press, and only for the help field of the frame.
            if (Down || FieldType != TDWindowFieldType.Help) return;

            TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingWindow");
        }
        //Group ClickEvent
        private void Group_ClickEvent(TDGroupControl Sender)
        {
            // Clicking a group caption opens that group's help topic; an index with no case does
            // nothing.
            switch (Sender.Index)
            {
                case Group_Text:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingText");break;
                case Group_Page:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingPage");break;
                case Group_Setting:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingSetting");break;
                case Group_Distance:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingDistance");break;
                case Group_Frame:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingEdging");break;
                case Group_Curve:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingRound");break;
                case Group_Border:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingBorder");break;
                case Group_Background:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingBackground");break;
                case Group_Shadow:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingShadow");break;
                case Group_Expanded:TDHelpReaderWindow.ShowDialog("HelpWriter","HelpWriter.tdhr","OutlineSettingAnimation");break;
            }
        }
        //Button イベント
        private void Button_ClickEvent(TDButtonControl Sender)
        {
            // Routes a click by the button's Index; the three handlers that change their own
            // enabled or selected state receive the clicked button.
            switch (Sender.Index)
            {
                case Button_SettingInsert:ButtonSettingInsert();return;
                case Button_SettingCopy:ButtonSettingCopy();return;
                case Button_TextFont:ButtonTextFont();return;
                case Button_TextColor:ButtonTextColor();return;
                case Button_TextLanguage:ButtonTextLanguage(Sender);return;
                case Button_ColorBorder:ButtonColorBorder();return;
                case Button_ColorBackBegin:ButtonColorBackBegin();return;
                case Button_ColorBackMiddle:ButtonColorBackMiddle();return;
                case Button_ColorBackEnd:ButtonColorBackEnd();return;
                case Button_ColorShadow:ButtonColorShadow();return;
                case Button_ExpandedEdit:ButtonExpandedEdit();return;
                case Button_ExpandedRefresh:ButtonExpandedRefresh();return;
                case Button_ExpandedInfo:ButtonExpandedInfo();return;
                case Button_ExpandedPlay:ButtonExpandedPlay();return;
                case Button_PageNew:ButtonPageNew(Sender);return;
                case Button_PageOpen:ButtonPageOpen(Sender);return;
                case Button_PageRemove:ButtonPageRemove(Sender);return;
            }
        }
        //Value イベント
        private void Value_ValueEvent(TDValueControl Sender,Object Value)
        {
            // Routes a committed value by the control's Index; the text field's value is cast to
            // String and all others to Int32, so each index must match the value type its control
            // was created with.
            switch (Sender.Index)
            {
                case Value_Text:ValueText((String)Value);return;
                case Value_DistanceLeft:ValueDistanceLeft((Int32)Value);return;
                case Value_DistanceRight:ValueDistanceRight((Int32)Value);return;
                case Value_DistanceTop:ValueDistanceTop((Int32)Value);return;
                case Value_DistanceBottom:ValueDistanceBottom((Int32)Value);return;
                case Value_TextLeft:ValueTextLeft((Int32)Value);return;
                case Value_TextRight:ValueTextRight((Int32)Value);return;
                case Value_TextTop:ValueTextTop((Int32)Value);return;
                case Value_TextBottom:ValueTextBottom((Int32)Value);return;
                case Value_RoundWidth:ValueRoundWidth((Int32)Value);return;
                case Value_RoundHeight:ValueRoundHeight((Int32)Value);return;
                case Value_ShadowX:ValueShadowX((Int32)Value);return;
                case Value_ShadowY:ValueShadowY((Int32)Value);return;
                case Value_ExpandedCount:ValueExpandedCount(Sender,(Int32)Value);return;
                case Value_ExpandedX:ValueExpandedX((Int32)Value);return;
                case Value_ExpandedY:ValueExpandedY((Int32)Value);return;
            }
        }
        //Value_Step イベント
        private void Value_StepEvent(Boolean Ended,TDValueControl Sender,Object Value)
        {
            // When stepping ends the final value takes the committed path, which for the frame
            // count rebuilds the image.
            if (Ended)
            {
                Value_ValueEvent(Sender,Value);
                return;
            }
            // Intermediate steps apply the value live to the item; the frame count is only snapped
            // here and the text field is not routed.
            Int32 Int32Value = (Int32)Value;
            switch (Sender.Index)
            {
                case Value_DistanceLeft:ValueDistanceLeft(Int32Value);return;
                case Value_DistanceRight:ValueDistanceRight(Int32Value);return;
                case Value_DistanceTop:ValueDistanceTop(Int32Value);return;
                case Value_DistanceBottom:ValueDistanceBottom(Int32Value);return;
                case Value_TextLeft:ValueTextLeft(Int32Value);return;
                case Value_TextRight:ValueTextRight(Int32Value);return;
                case Value_TextTop:ValueTextTop(Int32Value);return;
                case Value_TextBottom:ValueTextBottom(Int32Value);return;
                case Value_RoundWidth:ValueRoundWidth(Int32Value);return;
                case Value_RoundHeight:ValueRoundHeight(Int32Value);return;
                case Value_ShadowX:ValueShadowX(Int32Value);return;
                case Value_ShadowY:ValueShadowY(Int32Value);return;
                case Value_ExpandedCount:ValueExpandedCountStep(Sender,Int32Value);return;
                case Value_ExpandedX:ValueExpandedX(Int32Value);return;
                case Value_ExpandedY:ValueExpandedY(Int32Value);return;
            }
        }
        //Checked イベント
        private void Checked_Changed(TDCheckedControl Sender,Boolean Checked)
        {
            // Routes a checkbox change by its Index to the handler that updates the item flag and
            // the dependent controls.
            switch (Sender.Index)
            {
                case Checked_Round:CheckedRound(Checked);return;
                case Checked_Border:CheckedBorder(Checked);return;
                case Checked_Background:CheckedBackground(Checked);return;
                case Checked_BackgroundStyle:CheckedBackgroundStyle(Checked);return;
                case Checked_Shadow:CheckedShadow(Checked);return;
            }
        }
        
        //#########
        //クラスメソッド
        //#########
        //ShowDialog
        public static Boolean ShowDialog(MiveTixDirectorySettingArgs Args)
        {
            // Null arguments return false without creating or showing the window.
            if (Args == null) return false;
            if (MySettingWindow != null)
            {
                // Reusing the window switches it to manual start position, so the window's
                // existing location is used instead of a default placement.
                MySettingWindow.MyWindow.StartPosition = FormStartPosition.Manual;
                MySettingWindow.Install(Args);
            }
            else
            {
                MySettingWindow = new MiveTixDirectorySettingWindow();
                // KeepAlive is set on the first creation, so the same instance can be shown again
                // on later calls.
                MySettingWindow.MyWindow.KeepAlive = true;
                MySettingWindow.Install(Args);
            }
            // Only an OK result from the dialog returns true; any other result returns false.
            if (MySettingWindow.MyWindow.ShowDialog() != DialogResult.OK) return false;
            return true;
        }
    }
}
